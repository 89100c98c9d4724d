/*
 * Stores named settings of mixed types under string keys and converts them to and from XML through
 * IXmlSerializable. WriteXml emits an element named after the runtime class, with a name attribute
 * and one Setting child per non-null value, and ReadXml expects that same shape as it refills the
 * dictionary it has just cleared. Primitive values are written as a short type name plus a value
 * string, while DataGridColumnState values are nested elements handled by their own ReadXml and
 * WriteXml. DataGridColumnStateGroup narrows the indexer so that every lookup yields a column
 * state, creating one when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ReaderErrors;

namespace BCF_Manager
{
    public abstract class SettingsGroupBase
    {
        public string Name { get; protected set; }

        protected SettingsGroupBase(string name)
        {
            Name = name;
        }
    }

    public partial class SettingsGroup : SettingsGroupBase, IXmlSerializable
    {
        /// <summary>
        /// Shared by the indexer, Contains, ReadXml and WriteXml; keys use the default string
        /// comparer, so they are case-sensitive.
        /// </summary>
        protected Dictionary<string, object> storage = new Dictionary<string, object>();

        public object this[string key]
        {
            get
            {
                object result;
                // A missing key reads as null rather than throwing, so a caller cannot tell an
                // absent key from a stored null without calling Contains.
                return storage.TryGetValue(key, out result) ? result : null;
            }
            set
            {
                // Adds or replaces; a null value keeps its key here, but WriteXml leaves it out.
                storage[key] = value;
            }
        }

        public bool Contains(string key) => storage.ContainsKey(key);

        public System.Xml.Schema.XmlSchema GetSchema() => null;

        // Reading the XML property values
        public void ReadXml(XmlReader reader)
        {
            // Storage is cleared first and filled as each setting is read, so an exception partway
            // through leaves the settings read before the failure in place.
            storage.Clear();

            try
            {
                // Read the XML node of Settings Group
                if (reader.NodeType != XmlNodeType.Element)
                    throw new Exception(ExceptionMessages.EX_WRONG_NODE_TYPE);
                // The expected name is the runtime class name, matching WriteXml, so a
                // DataGridColumnStateGroup must be read from a DataGridColumnStateGroup element.
                if (!reader.Name.Equals(GetType().Name))
                    throw new Exception(ExceptionMessages.EX_WRONG_ELEMENT_NAME);

                if (reader.HasAttributes)
                    Name = reader.GetAttribute(XML_ATTR_NAME);
                else
                    throw new Exception(ExceptionMessages.EX_HAS_NO_ATTRIBUTES);

                // GetAttribute returns null when the element has other attributes but no name.
                if (Name == null) throw new Exception(ExceptionMessages.EX_HAS_NO_ATTRIBUTES);

                // A self-closing group is consumed together with any following whitespace, so the
                // caller's reader ends on the next sibling and the group has no settings.
                if (reader.IsEmptyElement)
                {
                    if (!reader.Read()) throw new Exception(ExceptionMessages.EX_READ_ERROR);
                    ExceptionMessages.SkipWhitespaceNodes(reader);
                    return;
                }

                reader.ReadStartElement();
                ExceptionMessages.SkipWhitespaceNodes(reader);

                // A group written with no settings is an empty element and is loaded as empty above.
                // Otherwise the group must hold at least one Setting element.
                if (reader.NodeType != XmlNodeType.Element)
                    throw new Exception(ExceptionMessages.EX_WRONG_NODE_TYPE);

                // Each pass consumes one whole Setting element, including its end tag and trailing
                // whitespace, so the loop stops when the reader reaches the group's end tag.
                do
                {
                    if (reader.Name.Equals(XML_ELEMENT_SETTING))
                    {
                        if (reader.HasAttributes)
                        {
                            string key = (string)reader.GetAttribute(XML_ATTR_NAME);
                            object type = reader.GetAttribute(XML_ATTR_TYPE);

                            if (key == null) throw new Exception(ExceptionMessages.EX_HAS_NO_ATTRIBUTES);
                            if (type == null) throw new Exception(ExceptionMessages.EX_HAS_NO_ATTRIBUTES);

                            // DataGridColumnState.ReadXml must leave the reader on the Setting end
                            // tag, because the check below requires it.
                            if (type.Equals(typeof(DataGridColumnState).Name))
                            {
                                reader.ReadStartElement();
                                ExceptionMessages.SkipWhitespaceNodes(reader);

                                if (!reader.Name.Equals(typeof(DataGridColumnState).Name))
                                    throw new Exception(ExceptionMessages.EX_WRONG_ELEMENT_NAME);

                                DataGridColumnState value = new DataGridColumnState();
                                value.ReadXml(reader);

                                storage[key] = value;
                            }
                            else if (reader.GetAttribute(XML_ATTR_VALUE) != null)
                            {
                                // The type attribute holds the short name that WriteXml wrote, so
                                // prefixing "System." restores it: type="Int32" with value="42"
                                // resolves to System.Int32 and stores a boxed int 42.
                                storage[key] = Convert.ChangeType(reader.GetAttribute(XML_ATTR_VALUE), Type.GetType("System." + type));
                                // A self-closing Setting has no end tag; continue goes straight to
                                // the while test, which repeats only if the next node is another
                                // element.
                                if (reader.IsEmptyElement)
                                {
                                    if (!reader.Read()) throw new Exception(ExceptionMessages.EX_READ_ERROR);
                                    ExceptionMessages.SkipWhitespaceNodes(reader);
                                    continue;
                                }
                                reader.ReadStartElement();
                                ExceptionMessages.SkipWhitespaceNodes(reader);
                            }

                            // DataGridColumnState and primitive settings pass this check. For any
                            // other type the reader is still on the Setting start element, so the
                            // read fails here.
                            if (reader.NodeType != XmlNodeType.EndElement)
                                throw new Exception(ExceptionMessages.EX_WRONG_NODE_TYPE);
                            if (!reader.Name.Equals(XML_ELEMENT_SETTING))
                                throw new Exception(ExceptionMessages.EX_WRONG_ELEMENT_NAME);

                            // Moves past the Setting end tag to the next Setting or to the group's
                            // end tag.
                            if (!reader.Read()) throw new Exception(ExceptionMessages.EX_READ_ERROR);
                            ExceptionMessages.SkipWhitespaceNodes(reader);
                        }
                        else
                            throw new Exception(ExceptionMessages.EX_HAS_NO_ATTRIBUTES);
                    }
                    else
                    {
                        throw new Exception(ExceptionMessages.EX_WRONG_ELEMENT_NAME);
                    }
                }
                while (reader.NodeType == XmlNodeType.Element);

                if (reader.NodeType != XmlNodeType.EndElement)
                    throw new Exception(ExceptionMessages.EX_WRONG_NODE_TYPE);
                if (!reader.Name.Equals(GetType().Name))
                    throw new Exception(ExceptionMessages.EX_WRONG_ELEMENT_NAME);

                // Leaves the reader on the node after the group, as the empty-group branch does.
                if (!reader.Read()) throw new Exception(ExceptionMessages.EX_READ_ERROR);
                ExceptionMessages.SkipWhitespaceNodes(reader);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(GetType().Name);

            writer.WriteAttributeString(XML_ATTR_NAME, Name);
            
            // Null values are skipped, so after a round trip they become absent keys, which the
            // indexer also reports as null.
            foreach (KeyValuePair<string, object> setting in storage.Where(pair => pair.Value != null))
            {
                writer.WriteStartElement(XML_ELEMENT_SETTING);

                writer.WriteAttributeString(XML_ATTR_NAME, setting.Key);
                // Only the short name is written, such as "Int32", and ReadXml adds "System." to
                // it.
                writer.WriteAttributeString(XML_ATTR_TYPE, setting.Value.GetType().Name);

                if (setting.Value.GetType().IsPrimitive)
                {
                    // For example, a bool true is written as value="True", which
                    // Convert.ChangeType parses back into a bool when read.
                    writer.WriteAttributeString(XML_ATTR_VALUE, setting.Value.ToString());
                }
                else if (setting.Value is IXmlSerializable)
                {
                    ((IXmlSerializable)setting.Value).WriteXml(writer);
                }

                // Nested serializable content is written inside the Setting element, before this
                // call closes it.
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private static readonly string XML_ELEMENT_SETTING = "Setting";
        private static readonly string XML_ATTR_NAME = "name";
        private static readonly string XML_ATTR_TYPE = "type";
        private static readonly string XML_ATTR_VALUE = "value";
    }

    public class DataGridColumnStateGroup : SettingsGroup
    {
        /// <summary>
        /// Passes an empty name; ReadXml then sets Name from the name attribute.
        /// </summary>
        protected DataGridColumnStateGroup() : base("") { }
        internal DataGridColumnStateGroup(string name) : base(name) { }

        public new DataGridColumnState this[string columnName]
        {
            get
            {
                // The getter has a side effect: a missing key, a stored null or a value of another
                // type is replaced by a new DataGridColumnState, which is stored and returned.
                // Reading an unknown column on an empty group therefore adds an entry that
                // WriteXml will write.
                object result = base[columnName];
                if (result is DataGridColumnState) return (DataGridColumnState)result;
                else { base[columnName] = new DataGridColumnState(); return (DataGridColumnState)base[columnName]; }
            }
            set
            {
                // A null can be stored here, but the next get replaces it with a new column state.
                base[columnName] = value;
            }
        }
    }
}
