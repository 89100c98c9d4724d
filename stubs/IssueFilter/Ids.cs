// Stands in for the IDS part of the module (Core_IDS): the palette model and controller, the query
// system, the localisation map and the HTML generator. The open project's IDS documents (IDS XML texts)
// come from IDSPaletteController.Documents, which the plug-in or core sets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using Interop2;

public class LocalizationMap
{
    private HandleRef swigCPtr;
    internal readonly List<KeyValuePair<string, string>> Entries = new List<KeyValuePair<string, string>>();

    public LocalizationMap() { swigCPtr = new HandleRef(this, Handles.New(this)); }

    internal static HandleRef GetCPtr(object obj) => obj == null ? new HandleRef(null, IntPtr.Zero) : ((LocalizationMap)obj).swigCPtr;

    public void Add(string key, string value) => Entries.Add(new KeyValuePair<string, string>(key, value));

    /// <summary>Text of the n-th entry; the palette adds the labels in the order description, applicability, requirements, all elements.</summary>
    internal string At(int n) => n < Entries.Count ? Entries[n].Value : string.Empty;
}

/// <summary>A model whose property changes reach a bound PropertyChangedCallback.</summary>
public class BindableModel
{
    private PropertyChangedCallback _callback;

    public void Bind(PropertyChangedCallback callback) => _callback = callback;

    protected void Notify(string propertyName) =>
        _callback?.OnModelPropertyChanged(new PropertyChangedArgs(propertyName));
}

internal class IDSSpecification
{
    public long Id;
    public string Name, Description;
    public List<string> Classes = new List<string>(), Applicability = new List<string>(), Requirements = new List<string>();
}

internal class IDSSet
{
    public long Id;
    public string Name, Description;
    public List<IDSSpecification> Specifications = new List<IDSSpecification>();

    /// <summary>Reads one IDS document (buildingSMART IDS XML; namespaces ignored).</summary>
    internal static IDSSet Parse(string xml, long id)
    {
        XElement root = XDocument.Parse(xml).Root;
        XElement info = Child(root, "info");
        IDSSet set = new IDSSet { Id = id, Name = Value(Child(info, "title")), Description = Value(Child(info, "description")) };
        foreach (XElement spec in root.Descendants().Where(e => e.Name.LocalName == "specification"))
        {
            IDSSpecification s = new IDSSpecification
            {
                Id = set.Specifications.Count + 1,
                Name = (string)spec.Attribute("name") ?? string.Empty,
                Description = (string)spec.Attribute("description") ?? (string)spec.Attribute("instructions") ?? string.Empty
            };
            foreach (XElement facet in Facets(Child(spec, "applicability")))
            {
                s.Applicability.Add(FacetText(facet));
                if (facet.Name.LocalName == "entity") s.Classes.AddRange(Value(Child(facet, "name")).Split('|').Select(c => c.Trim().ToUpperInvariant()));
            }
            s.Requirements.AddRange(Facets(Child(spec, "requirements")).Select(FacetText));
            set.Specifications.Add(s);
        }
        return set;
    }

    static XElement Child(XElement e, string name) => e?.Elements().FirstOrDefault(c => c.Name.LocalName == name);
    static IEnumerable<XElement> Facets(XElement e) => e?.Elements() ?? Enumerable.Empty<XElement>();

    /// <summary>A value: simpleValue text, or the enumeration values of a restriction joined by '|', or its pattern.</summary>
    static string Value(XElement e)
    {
        if (e == null) return string.Empty;
        XElement simple = Child(e, "simpleValue");
        if (simple != null) return simple.Value.Trim();
        List<string> options = e.Descendants().Where(d => d.Name.LocalName == "enumeration" || d.Name.LocalName == "pattern")
            .Select(d => (string)d.Attribute("value")).ToList();
        return options.Count > 0 ? string.Join("|", options) : e.Value.Trim();
    }

    static string FacetText(XElement facet)
    {
        IEnumerable<string> parts = facet.Elements().Select(Value).Where(v => v.Length > 0);
        return facet.Name.LocalName + ": " + string.Join(" / ", parts);
    }

    internal bool Matches(IDSSpecification s, IDSQueryParameter q)
    {
        if (q.IfcClassNames.Count > 0 && !s.Classes.Intersect(q.IfcClassNames.Select(c => c.ToUpperInvariant())).Any()) return false;
        if (string.IsNullOrEmpty(q.SearchText)) return true;
        return new[] { s.Name, s.Description }.Concat(s.Applicability).Concat(s.Requirements)
            .Any(t => t != null && t.IndexOf(q.SearchText, StringComparison.OrdinalIgnoreCase) >= 0);
    }
}

/// <summary>The palette's HTML: one block per specification, with its applicability and requirements.</summary>
internal class IDSHtml
{
    internal const string FilterStylesId = "ids-filter-styles", SelectionStylesId = "ids-selection-styles";
    internal const string SelectionBgColor = "#dbe9f9", SelectionTextColor = "#1a1a1a", ApplicabilityColor = "#2f6fb5", RequirementColor = "#b5632f";
    internal const string ApplicabilityClass = "ids-applicability", RequirementClass = "ids-requirement";
    private readonly LocalizationMap _labels;

    internal IDSHtml(LocalizationMap labels) { _labels = labels; }

    internal static string ElementId(int setIndex, long specificationId) => "ids-" + setIndex + "-" + specificationId;
    internal static string ClassName(int setIndex, long specificationId) => "ids-spec-" + setIndex + "-" + specificationId;

    static string Enc(string s) => WebUtility.HtmlEncode(s ?? string.Empty);

    StringBuilder Page() => new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><style>body{font-family:sans-serif;font-size:9pt}.ids-spec{margin:6px 0;padding:4px}</style>")
        .Append("<style id=\"").Append(FilterStylesId).Append("\"></style><style id=\"").Append(SelectionStylesId).Append("\"></style></head><body>");

    internal string SimpleMessage(string message) => Page().Append("<p>").Append(Enc(message)).Append("</p></body></html>").ToString();

    internal string Generate(IDSSet set, int setIndex)
    {
        StringBuilder html = Page().Append("<h1>").Append(Enc(set.Name)).Append("</h1><p>").Append(Enc(set.Description)).Append("</p>");
        foreach (IDSSpecification s in set.Specifications)
        {
            html.Append("<div id=\"").Append(ElementId(setIndex, s.Id)).Append("\" class=\"ids-spec ").Append(ClassName(setIndex, s.Id)).Append("\"><h2>")
                .Append(Enc(s.Name)).Append("</h2><p><b>").Append(Enc(_labels.At(0))).Append("</b> ").Append(Enc(s.Description)).Append("</p>");
            List(html, ApplicabilityClass, _labels.At(1), s.Applicability.Count > 0 ? s.Applicability : new List<string> { _labels.At(3) });
            List(html, RequirementClass, _labels.At(2), s.Requirements);
            html.Append("</div>");
        }
        return html.Append("</body></html>").ToString();
    }

    static void List(StringBuilder html, string cls, string label, List<string> items)
    {
        html.Append("<div class=\"").Append(cls).Append("\"><b>").Append(Enc(label)).Append("</b><ul>");
        foreach (string item in items) html.Append("<li>").Append(Enc(item)).Append("</li>");
        html.Append("</ul></div>");
    }
}

public class IDSPaletteModel : BindableModel
{
    internal readonly IDSHtml Html;
    internal List<IDSSet> Sets = new List<IDSSet>();
    private bool _connected;
    private long _selectedSetId = -1;
    private string _html = string.Empty;

    public IDSPaletteModel(LocalizationMap localization) { Html = new IDSHtml(localization); }

    public bool IsConnected() => _connected;
    public string GeneratedHTML() => _html;
    public long SelectedIDSSpecificationSetId() => _selectedSetId;
    public uint GetSpecificationSetCount() => (uint)Sets.Count;

    public void GetSpecificationSetAt(uint index, IDSSpecificationSet set)
    {
        IDSSet s = Sets[(int)index];
        NativeMethods.FillSpecificationSet(IDSSpecificationSet.GetCPtr(set), s.Id, s.Name, s.Description);
    }

    public void SetGeneratedHTML(string html)
    {
        if (_html == html) return;
        _html = html;
        Notify("GeneratedHTML");
    }

    public void SetSelectedIDSSpecificationSetId(long id)
    {
        if (_selectedSetId == id) return;
        _selectedSetId = id;
        Notify("SelectedIDSSpecificationSetId");
    }

    internal void SetConnected(bool connected)
    {
        _connected = connected;
        Notify("IsConnected");
    }
}

public class IDSQueryParameter
{
    public List<string> IfcClassNames { get; } = new List<string>();
    public string SearchText { get; set; } = string.Empty;
    public uint SetIdx { get; set; }
    public bool IsEmpty() => IfcClassNames.Count == 0 && string.IsNullOrEmpty(SearchText);
}

public class IDSQuerySystem
{
    static IDSSet SetAt(IDSPaletteModel model, uint setIdx) => setIdx < model.Sets.Count ? model.Sets[(int)setIdx] : null;

    public uint GetSpecificationCountOf(IDSPaletteModel model, uint setIdx) => (uint)(SetAt(model, setIdx)?.Specifications.Count ?? 0);

    /// <summary>The specifications of the chosen set that do not match the text and the IFC classes.</summary>
    public IDSModelIndices NotMatches(IDSPaletteModel model, IDSQueryParameter query)
    {
        IDSModelIndices result = new IDSModelIndices();
        IDSSet set = SetAt(model, query.SetIdx);
        foreach (IDSSpecification s in set?.Specifications.Where(s => !set.Matches(s, query)) ?? Enumerable.Empty<IDSSpecification>())
        {
            using (IDSModelIndex index = new IDSModelIndex((int)query.SetIdx, s.Id))
                result.Add(index);
        }
        return result;
    }
}

public class IDSPaletteController
{
    /// <summary>The IDS documents (XML texts) of the open project; set by the plug-in or core.</summary>
    public static Func<IEnumerable<string>> Documents;
    private readonly IDSPaletteModel _model;
    private readonly string _disconnectedText;
    private readonly IDSQuerySystem _query = new IDSQuerySystem();

    public IDSPaletteController(IDSPaletteModel model, string disconnectedText)
    {
        _model = model;
        _disconnectedText = disconnectedText;
        _model.SetGeneratedHTML(_model.Html.SimpleMessage(disconnectedText));
    }

    public IDSQuerySystem GetQuerySystem() => _query;

    public void ConnectedToProject(bool connected)
    {
        _model.Sets = connected ? Load() : new List<IDSSet>();
        _model.SetConnected(connected);
        IDSSpecificationSetSelected();
    }

    public void Synchronize() => ConnectedToProject(_model.IsConnected());

    public void IDSSpecificationSetSelected()
    {
        int index = _model.Sets.FindIndex(s => s.Id == _model.SelectedIDSSpecificationSetId());
        _model.SetGeneratedHTML(!_model.IsConnected() ? _model.Html.SimpleMessage(_disconnectedText)
            : index < 0 ? _model.Html.SimpleMessage(string.Empty) : _model.Html.Generate(_model.Sets[index], index));
    }

    static List<IDSSet> Load()
    {
        List<IDSSet> sets = new List<IDSSet>();
        foreach (string xml in Documents?.Invoke() ?? Enumerable.Empty<string>())
        {
            try { sets.Add(IDSSet.Parse(xml, sets.Count + 1)); }
            catch (System.Xml.XmlException) { }
        }
        return sets;
    }
}
