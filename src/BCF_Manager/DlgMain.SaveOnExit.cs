using System;
using System.Windows.Forms;
using App.Configuration;
using PRIVIVEX;

namespace BCF_Manager
{
    public partial class DlgMain
    {
        /// <summary>
        /// Called before the project is closed or replaced. A changed offline project may be saved
        /// to a BCF file first (Yes), dropped (No) or kept open (Cancel, or a cancelled file
        /// dialog); an online project is not saved here: the user confirms losing the changes.
        /// Returns false when the project stays open. The layout and the settings are written when
        /// the window holding the panel closes (OnFormClosing2).
        /// </summary>
        internal bool SaveOnExit(bool showCancelButton = true)
        {
            BcfModel.DataModel model = AppConfiguration.mDataModel;
            if (AppConfiguration.IsDirty(model))
            {
                string text = Localization.GetText(AppConfiguration.TEXT_SAVE_CHANGES_LOST);
                string caption = Localization.GetText(AppConfiguration.GUI_SAVE_CHANGES);
                if (AppConfiguration.mWS_Params.IsEnabled)
                {
                    text += Environment.NewLine + Localization.GetText(AppConfiguration.TEXT_SAVE_CHANGES_ONLINE)
                        + Environment.NewLine + Localization.GetText(AppConfiguration.TEXT_QUESTION_CONTINUE);
                    if (MessageBox.Show(text, caption, showCancelButton ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        return false;
                }
                else
                {
                    DialogResult answer = MessageBox.Show(text, caption, showCancelButton ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (answer == DialogResult.Cancel)
                        return false;
                    if (answer == DialogResult.Yes && !TrySaveFile(model, out bool cancelled) && showCancelButton)
                        return false;
                }
            }
            AppConfiguration.SetModified(false);
            return true;
        }
    }
}
