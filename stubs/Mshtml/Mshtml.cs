// Stands in for the HTML document object model interop (Microsoft.mshtml, namespace mshtml): only the
// document, element and event members that the IDS palette calls; the browser supplies the objects.
namespace mshtml
{
    public interface HTMLDocument
    {
        IHTMLElement getElementById(string v);
    }

    public interface IHTMLElement
    {
        string innerText { get; set; }
        string id { get; }
        string tagName { get; }
        IHTMLElement parentElement { get; }
        void scrollIntoView();
    }

    public interface IHTMLEventObj
    {
        IHTMLElement srcElement { get; }
    }

    public delegate bool HTMLDocumentEvents2_onclickEventHandler(IHTMLEventObj pEvtObj);

    public interface HTMLDocumentEvents2_Event
    {
        event HTMLDocumentEvents2_onclickEventHandler onclick;
    }
}
