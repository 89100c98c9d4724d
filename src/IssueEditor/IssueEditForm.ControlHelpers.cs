namespace IssueEditor
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ComboBoxStyling;
    using BcfManagerResources;
    using BCF_Manager;

    internal partial class IssueEditForm : Form
    {
        static internal Point GetControlLocation(object c)
        {
            return ((Control)c).Location;
        }

        static internal object GetControlText(object c)
        {
            return ((Control)c).Text;
        }

        static internal object GetControlFont(object c)
        {
            return ((Control)c).Font;
        }

        static internal Size MeasureTextSize(object c, object e)
        {
            return TextRenderer.MeasureText((string)c, (Font)e);
        }

        static internal int GetControlWidth(object c)
        {
            return ((Control)c).Width;
        }

        static internal ContentAlignment GetLabelTextAlign(object c)
        {
            return ((Label)c).TextAlign;
        }

        static internal void SetControlLocation(object c, Point e)
        {
            ((Control)c).Location = e;
        }

        static internal bool ReturnTrue()
        {
            return true;
        }

        static internal bool ReturnFalse()
        {
            return false;
        }

        static internal object CreateObjectFromIndex(int c)
        {
            return Resources2.StringTable.GetString(c);
        }

        static internal object LocalizeText(object c)
        {
            return PRIVIVEX.Localization.GetText((string)c);
        }

        static internal object ConcatStrings(object c, object e)
        {
            return string.Concat((string)c, (string)e);
        }

        static internal void SetControlText(object c, object e)
        {
            ((Control)c).Text = (string)e;
        }

        static internal object GetComboItems(object c)
        {
            return ((ComboBox)c).Items;
        }

        static internal void ClearComboItems2(object c)
        {
            ((ComboBox.ObjectCollection)c).Clear();
        }

        static internal int AddComboItem2(object c, object e)
        {
            return ((ComboBox.ObjectCollection)c).Add(e);
        }

        static internal void SetControlToolTip(object c, object e, object g)
        {
            ((ToolTip)c).SetToolTip((Control)e, (string)g);
        }

        static internal void RunStartupSetup()
        {
            App.Startup.StartupHelper.WarmUp();
        }

        static internal Color MakeColor(int c, int e, int g)
        {
            return Color.FromArgb(c, e, g);
        }

        static internal void AddShownHandler(object c, object e)
        {
            ((Form)c).Shown += (EventHandler)e;
        }

        static internal void ApplyControlStyle(object c)
        {
            IconResources.IconHelper.ApplyButtonImages(c);
        }

        static internal void DisposeObject(object c)
        {
            ((IDisposable)c).Dispose();
        }

        static internal void DisposeImage(object c)
        {
            ((Image)c).Dispose();
        }

        static internal void DisposeForm(object c, bool e)
        {
            ((IssueEditForm)c).Dispose(e);
        }

        static internal object GetCreateParams(object c)
        {
            return ((IssueEditForm)c).CreateParams;
        }

        static internal int GetExStyle(object c)
        {
            return ((CreateParams)c).ExStyle;
        }

        static internal void SetExStyle(object c, int e)
        {
            ((CreateParams)c).ExStyle = e;
        }

        static internal float GetScaleFactor()
        {
            return IconResources.IconHelper.GetDpiScale();
        }

        static internal void SetComboDrawMode(object c, DrawMode e)
        {
            ((ComboBox)c).DrawMode = e;
        }

        static internal void SetDropDownStyle(object c, ComboBoxStyle e)
        {
            ((ComboBox)c).DropDownStyle = e;
        }

        static internal void SetFormattingEnabled(object c, bool e)
        {
            ((ListControl)c).FormattingEnabled = e;
        }

        static internal void SetComboItemHeight(object c, int e)
        {
            ((ComboBox)c).ItemHeight = e;
        }

        static internal void SetMaxDropDownItems(object c, int e)
        {
            ((ComboBox)c).MaxDropDownItems = e;
        }

        static internal void SetControlName(object c, object e)
        {
            ((Control)c).Name = (string)e;
        }

        static internal void SetControlSize(object c, Size e)
        {
            ((Control)c).Size = e;
        }

        static internal void SetTabIndex(object c, int e)
        {
            ((Control)c).TabIndex = e;
        }

        static internal void SetTabStop(object c, bool e)
        {
            ((Control)c).TabStop = e;
        }

        static internal void AddSelectedIndexChangedHandler(object c, object e)
        {
            ((ComboBox)c).SelectedIndexChanged += (EventHandler)e;
        }

        static internal void AddKeyUpHandler(object c, object e)
        {
            ((Control)c).KeyUp += (KeyEventHandler)e;
        }

        static internal void AddMouseDownHandler(object c, object e)
        {
            ((Control)c).MouseDown += (MouseEventHandler)e;
        }

        static internal object CreateImagedControlsInstance(object c)
        {
            return ((ImagedComboBox)c).CreateControlsInstancePublic();
        }

        static internal int GetControlHeight(object c)
        {
            return ((Control)c).Height;
        }

        static internal void SetAccessibleName(object c, object e)
        {
            ((Control)c).AccessibleName = (string)e;
        }

        static internal void SetButtonFlatStyle(object c, FlatStyle e)
        {
            ((ButtonBase)c).FlatStyle = e;
        }

        static internal object GetDeleteIcon()
        {
            return Resources.Icon_Delete_16;
        }

        static internal void SetButtonImage(object c, object e)
        {
            ((ButtonBase)c).Image = (Image)e;
        }

        static internal void SetControlMargin(object c, Padding e)
        {
            ((Control)c).Margin = e;
        }

        static internal void SetUseVisualStyleBackColor(object c, bool e)
        {
            ((ButtonBase)c).UseVisualStyleBackColor = e;
        }

        static internal void AddClickHandler(object c, object e)
        {
            ((Control)c).Click += (EventHandler)e;
        }

        static internal object GetControlCollection2(object c)
        {
            return ((Control)c).Controls;
        }

        static internal void AddControl(object c, object e)
        {
            ((Control.ControlCollection)c).Add((Control)e);
        }

        static internal void SetBorderColor(object c, Color e)
        {
            ((FlatComboBox)c).BorderColor = e;
        }

        static internal void SetDropDownWidth(object c, int e)
        {
            ((ComboBox)c).DropDownWidth = e;
        }

        static internal void SetFocusColor(object c, Color e)
        {
            ((FlatComboBox)c).FocusColor = e;
        }

        static internal void AddComboItemRange(object c, object e)
        {
            ((ComboBox.ObjectCollection)c).AddRange((object[])e);
        }

        static internal void SetControlAnchor(object c, AnchorStyles e)
        {
            ((Control)c).Anchor = e;
        }

        static internal object GetFlatAppearance(object c)
        {
            return ((ButtonBase)c).FlatAppearance;
        }

        static internal Color GetBlackColor()
        {
            return Color.Black;
        }

        static internal void SetFlatButtonBorderColor(object c, Color e)
        {
            ((FlatButtonAppearance)c).BorderColor = e;
        }

        static internal object GetCameraIcon()
        {
            return Resources.Icon_Camera_16;
        }

        static internal object GetOpenImageIcon()
        {
            return Resources.Icon_OpenImage_16;
        }

        static internal object GetPasteIcon()
        {
            return Resources.Icon_Paste_16;
        }

        static internal object GetEditIcon()
        {
            return Resources.Icon_Edit_16;
        }

        static internal bool IsTextEmpty(object c)
        {
            return string.IsNullOrEmpty((string)c);
        }

        static internal DialogResult ShowMessageBox(object c, object e, MessageBoxButtons g, MessageBoxIcon o)
        {
            return MessageBox.Show((string)c, (string)e, g, o);
        }

        static internal bool FocusControl(object c)
        {
            return ((Control)c).Focus();
        }

        static internal void AddTextChangedHandler(object c, object e)
        {
            ((Control)c).TextChanged += (EventHandler)e;
        }

        static internal Size GetControlSize(object c)
        {
            return ((Control)c).Size;
        }

        static internal int GetComboItemHeight(object c)
        {
            return ((ComboBox)c).ItemHeight;
        }

        static internal void SetImagedItemHeight(object c, int height)
        {
            ((ImagedComboBox)c).SetItemheight(height);
        }

        static internal object GetEntryByKey(object c, FieldIds.FieldId e)
        {
            return ((BcfModel.DataModel)c).GetEntry(e);
        }

        static internal uint GetUnsignedTotal(object c)
        {
            return ((FieldValues.CustomSelectField)c).GetTotal();
        }

        static internal bool GetIssueFlag(object c)
        {
            return ((IssueModel.Issue)c).GetFlag();
        }

        static internal object GetEntryValue(object c)
        {
            return ((IssueModel.Issue)c).GetEntryValue();
        }
 

        static internal int GetListCount(object c)
        {
            return ((List<IssueModel.Issue>)c).Count;
        }

        static internal uint GetUnsignedIndex(object c)
        {
            return ((FieldValues.CustomSelectField)c).GetIndex();
        }

        static internal uint GetSecondaryUnsigned(object c)
        {
            return ((IssueModel.Issue)c).GetSecondaryValue();
        }

        static internal bool HasPendingItems(object c)
        {
            return ((FieldValues.CustomSelectField)c).HasPendingItems();
        }

        static internal object GetItemAt(object c, uint e)
        {
            return ((FieldValues.CustomSelectField)c).GetItemAt(e);
        }

        static internal object GetNextItem(object c)
        {
            return ((Markup.MarkupElement)c).GetNext();
        }

        static internal bool IsLastItem(object c)
        {
            return ((Markup.MarkupElement)c).IsLast();
        }

        static internal void SetComboDataSource(object c, object e)
        {
            ((ComboBox)c).DataSource = e;
        }

        static internal void SetDisplayMember(object c, object value)
        {
            ((ListControl)c).DisplayMember = (string)value;
        }

        static internal void SetValueMember(object c, object e)
        {
            ((ListControl)c).ValueMember = (string)e;
        }

        static internal void SetSelectedIndex2(object c, int e)
        {
            ((ListControl)c).SelectedIndex = e;
        }

        static internal uint GetSelectedKey(object c)
        {
            return ((BcfModel.DataModel)c).GetSelectedKey();
        }

        static internal object GetValueAt(object c, uint e)
        {
            return ((BcfModel.DataModel)c).GetValueAt(e);
        }

        static internal uint GetMaximumValue(object c)
        {
            return ((BcfModel.DataModel)c).GetMaximum();
        }

        static internal uint GetMinimumValue(object c)
        {
            return ((IssueModel.Issue)c).GetMinimum();
        }

        static internal uint GetTotalCount(object c)
        {
            return ((BcfModel.DataModel)c).GetTotalCount();
        }

        static internal uint GetOffsetValue(object c)
        {
            return ((IssueModel.Issue)c).GetOffset();
        }

        static internal object GetValueByIndex(object c, uint e)
        {
            return ((BcfModel.DataModel)c).GetValueByIndex(e);
        }

        static internal bool IsIndexValid2(object c, uint e)
        {
            return ((BcfModel.DataModel)c).IsIndexValid2(e);
        }

        static internal object ToEntryArray(object c)
        {
            return ((List<IssueLists.LabeledEntry>)c).ToArray();
        }

        static internal int GetEntryCount(object c)
        {
            return ((List<IssueLists.LabeledEntry>)c).Count;
        }

        static internal void CopyArray(object c, object e, int g)
        {
            ((Array)c).CopyTo((Array)e, g);
        }

        static internal object GetItemEnumerator(object c)
        {
            return ((ComboBox.ObjectCollection)c).GetEnumerator();
        }

        static internal object GetCurrentItem(object c)
        {
            return ((IEnumerator)c).Current;
        }
 
        static internal uint GetEntryIndex(object c)
        {
            return ((IssueLists.LabeledEntry)c).Index;
        }

        static internal void ReleaseObject(object c)
        {
            App.Configuration.AppConfiguration.ResetState(c);
        }

        static internal bool MoveToNextItem(object c)
        {
            return ((IEnumerator)c).MoveNext();
        }
    }
}
