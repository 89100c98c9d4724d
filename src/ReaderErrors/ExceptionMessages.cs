namespace ReaderErrors;

using System.Xml;

/// <summary>
/// XmlReader extension methods.
/// </summary>
static class ExceptionMessages
{
    /// <summary>
    /// Strings
    /// </summary>
    public static readonly string EX_WRONG_NODE_TYPE = (string)Resources2.StringTable.GetString(85578);
    public static readonly string EX_WRONG_ELEMENT_NAME = (string)Resources2.StringTable.GetString(85642);
    public static readonly string EX_HAS_NO_ATTRIBUTES = (string)Resources2.StringTable.GetString(85706);
    public static readonly string EX_READ_ERROR = (string)Resources2.StringTable.GetString(85786);
    public static readonly string EX_VALUE_CONVERSION_ERROR = (string)Resources2.StringTable.GetString(85842);

    /// <summary>
    /// Skips white-space nodes, then reads once more if no node is current.
    /// </summary>
    /// <param name="reader">XmlReader instance.</param>
    public static void SkipWhitespaceNodes(this XmlReader reader)
    {
        // Skip on a whitespace node moves to the next sibling, so this stops at the first
        // non-whitespace node.
        while (reader.NodeType == XmlNodeType.Whitespace)
        {
            reader.Skip();
        }
        // NodeType is None when nothing is current, for example before the first read; one more
        // Read moves the reader forward.
        if (reader.NodeType == XmlNodeType.None)
        {
            reader.Read();
        }
    }
}
