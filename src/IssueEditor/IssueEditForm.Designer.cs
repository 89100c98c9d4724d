#pragma warning disable CS8019 // Unnecessary using directive
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
namespace IssueEditor
{
    internal partial class IssueEditForm : global::System.Windows.Forms.Form
    {
        private BCF_Manager.ImagedComboBox cmbLabels;
        private FlatComboControls.FlatComboBox cmbApprovers;
        private FlatButtonControls.FlatButton btnClearDeadline;
        private FlatComboControls.FlatComboBox cmbNotification;
        private FlatButtonControls.FlatButton btnTakeSnapshot;
        private FlatButtonControls.FlatButton btnChangeSnapshot;
        private FlatButtonControls.FlatButton btnPasteSnapshot;
        private FlatButtonControls.FlatButton btnEditSnapshot;
        private FlatButtonControls.FlatButton btnDeleteSnapshot;
        private global::System.Windows.Forms.PictureBox pictPreview;
        private global::System.Windows.Forms.Panel grpIssueTop;
        private global::System.Windows.Forms.Panel grpCommentSnapshot;
        private global::System.Windows.Forms.DateTimePicker dtpDeadline;
        private global::System.Windows.Forms.TextBox txtNotification;
        private global::System.Windows.Forms.TextBox txtApprovers;
        private global::System.Windows.Forms.Panel pnlLabels;
        private global::System.Windows.Forms.Panel grpIssueBottom;
    }
}
