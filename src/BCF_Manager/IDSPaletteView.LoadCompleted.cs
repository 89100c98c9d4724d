namespace BCF_Manager
{
    using mshtml;
    using System.Windows.Navigation;

    public partial class IDSPaletteView
    {
        /// <summary>
        /// Each newly loaded page gets the click handler once, the zoom, and the current selection
        /// and filter styles (the style elements exist only now). Loads raised while this runs are
        /// ignored.
        /// </summary>
        private void IDSBrowser_OnLoadCompleted(object sender, NavigationEventArgs e)
        {
            if (this._IDSBrowser_OnLoadCompleted_Suspended)
            {
                return;
            }
            this._IDSBrowser_OnLoadCompleted_Suspended = true;
            try
            {
                HTMLDocument document = this.IDSDocument;
                if (document != null && !this._onClickDocuments.Contains(document))
                {
                    ((HTMLDocumentEvents2_Event)document).onclick += new HTMLDocumentEvents2_onclickEventHandler(this.OnIDSDocumentClick);
                    this._onClickDocuments.Add(document);
                }
                this.ApplyZoomLevel();
                this.UpdateSelectionStyle();
                this.ApplyFilter();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                this._IDSBrowser_OnLoadCompleted_Suspended = false;
            }
        }
    }
}
