/*
 * Stores one grid column's visibility, width and display order and round-trips them through XML as
 * a single element named after the class, with three attributes. WriteXml writes each property as
 * an attribute string. ReadXml expects the reader to be on that element and requires all three
 * attributes. It parses them and throws an exception carrying an ExceptionMessages text at the
 * first failed check. After loading, it moves the reader past the element and skips whitespace
 * with SkipWhitespaceNodes.
 */
namespace BCF_Manager;

using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ReaderErrors;

/// <summary>
/// DataGrid column layout state
/// Used to save / restore column widths, column visibility, column display order
/// </summary>
public class DataGridColumnState : IXmlSerializable
{
    // XML attributes
    private static readonly string XML_ATTR_VISIBLE = "Visible";
    private static readonly string XML_ATTR_WIDTH = "Width";
    private static readonly string XML_ATTR_DISPLAYINDEX = "DisplayIndex";

    private bool mVisible;
    private int mWidth;
    private int mDisplayIndex;

    // Properties
    public bool Visible { get => mVisible; set => mVisible = value; }
    public int Width { get => mWidth; set => mWidth = value; }
    public int DisplayIndex { get => mDisplayIndex; set => mDisplayIndex = value; }

    /// <summary>
    /// No schema is supplied, which IXmlSerializable permits by returning null.
    /// </summary>
    public XmlSchema GetSchema() => null;

    public void ReadXml(XmlReader reader)
    {
        try
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                // The element name must equal the runtime class name, matching what WriteXml
                // writes, so a subclass reads and writes under its own name.
                if (reader.Name.Equals(GetType().Name))
                {
                    if (reader.HasAttributes)
                    {
                        object xDisplayIndex = reader.GetAttribute(XML_ATTR_DISPLAYINDEX);
                        string xVisible = (string)reader.GetAttribute(XML_ATTR_VISIBLE);
                        string xWidth = (string)reader.GetAttribute(XML_ATTR_WIDTH);

                        // Each attribute is checked separately, and a missing one throws the same
                        // message as an element with no attributes at all.
                        if (xDisplayIndex == null)
                        {
                            throw new Exception(ExceptionMessages.EX_HAS_NO_ATTRIBUTES);
                        }

                        if (xVisible == null)
                        {
                            throw new Exception(ExceptionMessages.EX_HAS_NO_ATTRIBUTES);
                        }

                        if (xWidth == null)
                        {
                            throw new Exception(ExceptionMessages.EX_HAS_NO_ATTRIBUTES);
                        }

                        // Convert attributes values
                        int xWidthVal = -1;
                        int xDisplayIndexVal = -1;

                        // Parsing is nested: Visible first, then Width, then DisplayIndex. Any
                        // failure throws the conversion message, and the properties stay unchanged
                        // because nothing is assigned until all three parse. For example,
                        // Visible="yes" fails bool.TryParse.
                        if (bool.TryParse(xVisible, out bool xVisibleVal))
                        {
                            if (int.TryParse((string)xWidth, out xWidthVal))
                            {
                                if (int.TryParse((string)xDisplayIndex, out xDisplayIndexVal))
                                {
                                    // Load values
                                    Visible = xVisibleVal;
                                    // Negative values are clamped to zero, so Width="-5" loads as
                                    // 0, while DisplayIndex="3" stays 3.
                                    Width = Math.Max(xWidthVal, 0);
                                    DisplayIndex = Math.Max(xDisplayIndexVal, 0);
                                }
                                else
                                {
                                    throw new Exception(ExceptionMessages.EX_VALUE_CONVERSION_ERROR);
                                }
                            }
                            else
                            {
                                throw new Exception(ExceptionMessages.EX_VALUE_CONVERSION_ERROR);
                            }
                        }
                        else
                        {
                            throw new Exception(ExceptionMessages.EX_VALUE_CONVERSION_ERROR);
                        }
                    }
                    else
                    {
                        throw new Exception(ExceptionMessages.EX_HAS_NO_ATTRIBUTES);
                    }
                }
                else
                {
                    throw new Exception(ExceptionMessages.EX_WRONG_ELEMENT_NAME);
                }
            }
            else
            {
                throw new Exception(ExceptionMessages.EX_WRONG_NODE_TYPE);
            }
            // Read moves past the start element; if it returns false because input has ended, an
            // exception is thrown instead.
            if (reader.Read())
            {
                reader.SkipWhitespaceNodes();
            }
            else
            {
                throw new Exception(ExceptionMessages.EX_READ_ERROR);
            }
        }
        catch (Exception e)
        {
            throw e;
        }
    }

    public void WriteXml(XmlWriter writer)
    {
        writer.WriteStartElement(GetType().Name);

        // bool.ToString writes "True" or "False", which bool.TryParse in ReadXml accepts.
        writer.WriteAttributeString(XML_ATTR_VISIBLE, Visible.ToString());
        writer.WriteAttributeString(XML_ATTR_WIDTH, Width.ToString());
        writer.WriteAttributeString(XML_ATTR_DISPLAYINDEX, DisplayIndex.ToString());

        writer.WriteEndElement();
    }
}
