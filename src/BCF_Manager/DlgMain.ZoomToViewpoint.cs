/*
 * Drives the toolbar state and the "zoom to viewpoint" action of the main BCF manager control.
 * UpdateToolbarState reads the open project from the configured data model and sets the Filter,
 * Publish and Save buttons. The ZoomTo overloads turn an issue index into an issue and pick either
 * its default viewpoint or the one tied to a comment. They check the viewpoint's type through the
 * project, may ask before fetching many components, and then hand off to
 * App_Interface.ApplyComponentsView. Every return from the three-argument ZoomTo restores the
 * default cursor and the zoom-message button visibility. TryOpenViewpoint is a separate path that
 * zooms straight through App_Interface.ZoomToViewpoint.
 */
using System;
using System.Windows.Forms;

using App.Configuration;
using IconResources;

namespace BCF_Manager
{
    public partial class DlgMain : UserControl
    {
        /// <summary>
        /// Any exception while reading the model or setting state disables all three buttons in the
        /// inner catch. The outer catch only logs an exception thrown by that fallback itself.
        /// </summary>
        private void UpdateToolbarState()
        {
            try
            {
                try
                {
                    BcfModel.DataModel dataModel = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);
                    // True when the open project holds at least one issue; Save can only be
                    // enabled in that case.
                    bool mMarkupLoaded = ((GetProjectIssueCount(dataModel) != 0u) ? true : false);

                    /////
                    // Filter
                    /////
                    SetItemEnabled(tsDropDownButton_Filter, /*Enabled*/AppConfiguration.mWS_Params.IsEnabled);

                    /////
                    // Publish
                    /////
                    SetItemEnabled(tsSplitButton_Publish, /*Enabled*/AppConfiguration.mWS_Params.IsEnabled);
                    // When Publish is enabled, IsPageModified picks the "changes" icon or the "all
                    // issues" icon. When Publish is disabled, the "all issues" icon is always
                    // shown.
                    if (IsItemEnabled(tsSplitButton_Publish))
                    {
                        SetItemImage(tsSplitButton_Publish, (IsPageModified(dataModel)) ? IconHelper.LoadBitmap("Publish Changes to BCF Server") : IconHelper.LoadBitmap("Publish All Issues to BCF Server"));
                    }
                    else
                    {
                        SetItemImage(tsSplitButton_Publish, IconHelper.LoadBitmap("Publish All Issues to BCF Server"));
                    }

                    /////
                    // Save
                    /////
                    SetItemEnabled(tsButton_Save, /*Enabled*/mMarkupLoaded && !TryRemoveEntry(dataModel, IssueOperationCatalog.IssueOperation.operationProjectActionSave));
                }
                catch (Exception)
                {
                    /////
                    // Filter
                    /////
                    SetItemEnabled(tsDropDownButton_Filter, false);
                    /////
                    // Publish
                    /////
                    SetItemEnabled(tsSplitButton_Publish, false);
                    /////
                    // Save
                    /////
                    SetItemEnabled(tsButton_Save, false);
                }
            }
            catch (Exception e)
            {
                /////
                // Notifiy
                /////
                LogMessage(e);
            }
        }
        #region Viewpoints
        /// <summary>
        /// Returns the issue's first item only when TestStoredFlag holds for it. A null issue, a
        /// false flag or an exception from GetFirstItem or the cast all give null.
        /// </summary>
        private AttachmentLibrary.Viewpoint2 FindViewpoint(IssueModel.Issue issue)
        {
            AttachmentLibrary.Viewpoint2 vpDefault = null;

            ////////////
            if (issue != null)
            {
                if (TestStoredFlag(issue))
                {
                    try
                    {
                        vpDefault = (AttachmentLibrary.Viewpoint2)GetFirstItem(issue);
                    }
                    catch (Exception) { }
                }
            }
            ////////////

            return vpDefault;
        }

        /// <summary>
        /// The index must be below the project's issue count. With 3 issues, index 3 or
        /// uint.MaxValue leaves the issue null, and the method returns null. Unlike FindViewpoint
        /// it skips TestStoredFlag, and any exception, including a failed cast, yields null.
        /// </summary>
        private AttachmentLibrary.Viewpoint2 FindViewpointByIndex(uint issueIndex)
        {
            IssueModel.Issue issue = null;
            AttachmentLibrary.Viewpoint2 vpDefault = null;

            try
            {
                BcfModel.DataModel dataModel = (BcfModel.DataModel)GetOpenProject(AppConfiguration.mDataModel);
                uint numIssues = GetProjectIssueCount(dataModel);

                if (numIssues > 0u)
                {
                    if (issueIndex < numIssues)
                    {
                        /////
                        // Issue
                        /////
                        issue = (IssueModel.Issue)GetEntryAt(dataModel, issueIndex);
                    }
                }
                ////////////
                if (issue != null)
                {
                    vpDefault = (AttachmentLibrary.Viewpoint2)GetFirstItem(issue);
                }
                ////////////
            }
            catch (Exception) { }

            return vpDefault;
        }

        /// <summary>
        /// uint.MaxValue means no issue is selected, so the call does nothing: no cursor change and
        /// no message.
        /// </summary>
        private void ZoomTo(uint issueIndex, uint commentIndex)
        {
            if (issueIndex != uint.MaxValue)
            {
                IssueModel.Issue issue = GetIssueAt(issueIndex);
                ZoomTo(issue, commentIndex);
            }
        }

        ////////////////
        // Issue
        ////////////////
        private void ZoomTo(IssueModel.Issue issue, uint commentIndex)
        {
            /////
            // Default: animateZoomTo
            /////
            ZoomTo(issue, commentIndex, true);
        }

        /// <summary>
        /// A commentIndex of uint.MaxValue selects the issue's default viewpoint; any other value
        /// selects the viewpoint for that comment.
        /// </summary>
        private void ZoomTo(IssueModel.Issue issue, uint commentIndex, bool animateZoomTo)
        {
            AttachmentLibrary.Viewpoint2 vp = null;
            bool bDefaultViewpoint = false;
            bool bControlPressed = false;
            bool bZoom = false;
            bool bFullZoom = false;
            DialogResult msgBoxResult;

            UpdateZoomMessageButton();

            /////
            // No comment given: use the default viewpoint
            /////
            if (commentIndex == uint.MaxValue)
                bDefaultViewpoint = true;
            // The Control key state is read once here and passed as the last argument to
            // ApplyComponentsView.
            if ((GetModifierKeys() & Keys.Control) == Keys.Control)
                bControlPressed = true;

            // The wait cursor is set before any message box is shown, so each exit below must
            // reset it.
            SetCurrentCursor(GetWaitCursor());
            ////////////////
            if (issue == null)
            {
                ////////////
                // Msg
                ////////////
                ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_NO_VIEWPOINT), "Zoom to...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (GetItemCount(issue) <= 0u)
            {
                ////////////
                // Msg
                ////////////
                ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_NO_VIEWPOINT), "Zoom to...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // FindViewpoint already swallows GetFirstItem failures, so this catch covers
                // TestStoredFlag, the cast and ApplyDataModelItem. Such a failure is logged,
                // reported as a missing default viewpoint, and ends the call early.
                if (bDefaultViewpoint)
                {
                    try
                    {
                        vp = FindViewpoint(issue);
                        ApplyDataModelItem(issue);
                    }
                    catch (Exception e)
                    {
                        /////
                        // Notifiy
                        /////
                        LogMessage(e);

                        //////
                        // Msg
                        //////
                        ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_NO_DEFAULT_VIEWPOINT), "Zoom to...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        SetCurrentCursor(GetDefaultCursor());
                        SetToolStripItemVisible(tsButton_VPZoomMessage, bZoomMessageVisible);
                        return;
                    }
                }
                else
                {
                    // The comment's own viewpoint is tried first. If there is none, the issue's
                    // default viewpoint is used, and that one is still subject to TestStoredFlag.
                    vp = ResolveRecord(issue, commentIndex);
                    if (vp == null)
                        vp = FindViewpoint(issue);
                }

                // Reached with null when neither the comment nor the default lookup produced a
                // viewpoint.
                if (vp == null)
                {
                    ////////////
                    // Msg
                    ////////////
                    ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_NO_VIEWPOINT), "Zoom to...", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // The early returns restore the cursor and button state as the end does.
                    SetCurrentCursor(GetDefaultCursor());
                    SetToolStripItemVisible(tsButton_VPZoomMessage, bZoomMessageVisible);
                    return;
                }

                /////
                // Check the viewpoint type
                /////
                string type = (string)GetEntryByIndex(GetOpenProject(AppConfiguration.mDataModel), GetStateValue(vp));
                // The type string comes from the open project, looked up by the viewpoint's state
                // value. "error" disposes the viewpoint and ends silently. Only "Clash" and
                // "JobTitle" lead to a zoom, and any other type shows the wrong-view-data message.
                if (AreStringsEqual(type, "error"))
                {
                    DisposeAppObject(vp);
                }
                else if (AreStringsEqual(type, "Clash") ||
                         AreStringsEqual(type, "JobTitle"))
                {
                    bZoom = true;
                    // The component question can only appear in FullZoom mode; otherwise
                    // ApplyComponentsView gets bFullZoom false.
                    bFullZoom = AppConfiguration.zoomToMode == ZoomToMode.FullZoom;
                    if (bFullZoom && ShouldAskForComponents(vp))
                    {
                        ////////////
                        // Msg
                        ////////////
                        msgBoxResult = ShowMessageBox(ConcatThreeStrings(PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_DOWNLOAD_ALL_COMPONENTS, new object[] { /*attachements*/GetCounterValue(vp) }), "Zoom to...", PRIVIVEX.Localization.GetText(AppConfiguration.TEXT_DOWNLOAD_ALL_COMPONENTS_CHOOSE_NO, new object[] { GetLocalizedText(AppConfiguration.GUI_NO) })), "Zoom to...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        // Cancel drops the zoom. No sets the viewpoint's counter to 0 before
                        // zooming. Yes keeps the counter as ShouldAskForComponents left it.
                        if (msgBoxResult == DialogResult.Cancel)
                        {
                            bZoom = false;
                        }
                        else if (msgBoxResult == DialogResult.No)
                        {
                            try
                            {
                                SetCounterValue(vp, 0u);
                            }
                            catch (Exception e)
                            {
                                /////
                                // Notifiy
                                /////
                                LogMessage(e);
                            }
                        }
                    }
                    ////////////
                    if (bZoom)
                    {
                        /*catched in App*/ App_Interface.ApplyComponentsView(vp, issue, bFullZoom, bControlPressed);
                    }
                }
                else
                {
                    ////////////
                    // Msg
                    ////////////
                    ShowMessageBox(GetLocalizedText(AppConfiguration.TEXT_WRONG_VIEW_DATA), "Zoom to...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            ////////////
            SetCurrentCursor(GetDefaultCursor());
            SetToolStripItemVisible(tsButton_VPZoomMessage, bZoomMessageVisible);
        }

        /// <summary>
        /// Returns true only when the web service is enabled, the current count is below the
        /// counter value, IsCounterReached is false, and the value exceeds the configured
        /// threshold. Example: threshold 50, current 0, value 30 stores 30 silently and returns
        /// false, while value 80 returns true. The method may change vp.
        /// </summary>
        private bool ShouldAskForComponents(AttachmentLibrary.Viewpoint2 vp)
        {
            bool bRet = false;
            uint numComponents = 0;

            if (AppConfiguration.mWS_Params.IsEnabled)
            {
                numComponents = GetCounterValue(vp);
                /////
                // Check for max components
                /////
                if (GetCounterCurrent(vp) < numComponents)
                {
                    if (!IsCounterReached(vp))
                    {
                        if (numComponents <= AppConfiguration.uiNrComponentsToZoomToAskQuestion)
                        {
                            // Small counts are accepted without asking by writing the full count
                            // back to the viewpoint.
                            SetCounterValue(vp, numComponents);
                        }
                        else
                        {
                            bRet = true;
                        }
                    }
                }
            }
            ////////////
            return bRet;
        }

        /// <summary>
        /// Only creates the directory at sUnzipPath. A failure is logged and not rethrown, so
        /// callers cannot tell whether the path exists.
        /// </summary>
        private void UnzipArchive()
        {
            try
            {
                CreateDirectoryPath(AppConfiguration.sUnzipPath);
            }
            catch (Exception e)
            {
                /////
                // Notifiy
                /////
                LogMessage(e);
            }
        }
        #endregion

        /// <summary>
        /// A null viewpoint gives false. With bShowAttachmentComponents false, the viewpoint is
        /// closed and true is returned without zooming.
        /// </summary>
        private bool TryOpenViewpoint(bool bShowAttachmentComponents, AttachmentLibrary.Viewpoint2 vp, bool animateZoomTo)
        {
            bool bRet = false;

            ////////////////
            if (vp != null)
            {
                if (bShowAttachmentComponents)
                {
                    // The whole control is disabled during the zoom. Because the catch handles
                    // every exception, the cursor and the enabled state are always restored after
                    // ZoomToViewpoint returns or throws.
                    SetControlEnabled(this, false);
                    SetCurrentCursor(GetWaitCursor());
                    try
                    {
                        // The result mirrors ZoomToViewpoint's return; a thrown exception is
                        // logged and counts as false.
                        if (App_Interface.ZoomToViewpoint(vp, animateZoomTo, false, null))
                            bRet = true;
                        else
                            bRet = false;
                    }
                    catch (Exception e)
                    {
                        /////
                        // Notifiy
                        /////
                        LogMessage(e);

                        bRet = false;
                    }
                    SetCurrentCursor(GetDefaultCursor());
                    /////
                    // Set flag
                    /////
                    SetControlEnabled(this, true);
                }
                else
                {
                    CloseAppObject(vp);
                    bRet = true;
                }
            }
            ////////////////
            return bRet;
        }
    }
}
