using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using App.Configuration;

namespace BCF_Manager
{
    public partial class DlgImportIssueProperties : Form
    {
        private sealed class LanguageUtils
        {
            internal static readonly LanguageUtils Instance = new LanguageUtils();
            internal string GetMessage(string key) => PRIVIVEX.Localization.GetText(key);
        }

        public int UpdateOwnerIndex => GetUpdateOwnerIndex();
        public bool EnableUpdateOwner => GetUpdateOwnerEnabled();
        private const string NW_GUI_CAPT_DLG_ERROR = nameof(NW_GUI_CAPT_DLG_ERROR);
        private uint ToApproverId(int c) => GetSelectedApproverIndex(c);

        private void OnDeadlineValueClick(object sender, EventArgs e) { OnDeadlineClick(sender, e); }
        private void OnClearDeadlineClick(object sender, EventArgs e) { btnClearDeadline_Click(sender, e); }
        private void OnDeadlinePickerValueChanged(object sender, EventArgs e) { OnValueChanged(sender, e); }
        private void OnAssignedToSelectedIndexChanged(object sender, EventArgs e) { OnFieldsChanged(sender, e); }
        private void OnLabelsSelectedIndexChanged(object sender, EventArgs e) { cmbLabels_SelectedIndexChanged(sender, e); }
        private void OnHelpClick(object sender, EventArgs e) { GoToCommonInformationOnline(sender, e); }
        private void fillViewpointOptimizationCombobox(BcfModel.DataModel model) { InitViewpointOptimization(); }
        private void UpdateDeadlineControls(System.Collections.Generic.List<IssueModel.Issue> issueList) { UpdateUI(issueList); }
        private uint GetOwnerIndex() => GetAssignedToId();
        private string GetDisabledDateText() => string.Format(Resources2.StringTable.GetString(37130), dtpDeadline.MinDate);
        private static string GetHelpLanguage() => AppConfiguration.sLanguage;
        private static Icon GetIcon() => BcfManagerResources.Resources.Icon;
        private static void LoadSettings() => AppConfiguration.LoadSettings();
        private static void SaveSettings() => AppConfiguration.SaveSettings();

        internal static object ResolveDataModel(object c) => ((DataModels.DataModel)c).GetCurrentSession();
        internal static bool HasAssignableUsers(object c) => ((BcfModel.DataModel)c).Users.Any(u => u.IsAssignable);
        internal static void SetPanelState(object c, bool e) => ((Control)c).Enabled = e;
        internal static bool HasField(object c, Enum e) => ((BcfModel.DataModel)c).HasFieldId(e);
        internal static object GetFieldState(object c, Enum e) => ((BcfModel.DataModel)c).IsFieldEnabled(e);
        internal static bool ToBoolean(object c) => Convert.ToBoolean(c);
    }
}
