/*
 * Keeps named settings groups for one user and project in an XML file and moves them to and from
 * disk with XmlSerializer, which calls this class's own ReadXml and WriteXml. Get only builds an
 * instance with its file path; nothing is read until Load runs. Load clears the groups,
 * deserializes a separate instance from the file and takes over its dictionary. Save makes sure
 * the folder and file exist and then overwrites the file with every group. Callers reach groups
 * through the indexer or CreateColumnSettingsGroup.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.Text;
using System.Security.Cryptography;

namespace BCF_Manager
{
	public sealed partial class PersistentSettingsStorage : IXmlSerializable
    {
		public static readonly string OFFLINE_PROJECT_UUID;

		public static readonly string ISSUE_COLUMNS_STATE_GROUP;

		/// <summary>
		/// Group lookup by name. Load replaces this whole dictionary with the deserialized one.
		/// </summary>
		private Dictionary<string, SettingsGroup> mSettingGroups;

		private static readonly string XML_ROOT_ELEMENT_NAME;

        private string mStorageFilename;

		public string StorageFilename
		{
			private set
			{
                mStorageFilename = value;
			}
			get
			{
				return mStorageFilename;
			}
		}

		public delegate void HandleExceptionDelegate(Exception ex);

		static PersistentSettingsStorage()
		{
			// These three values come from resource lookups when the type is initialized, so every
			// instance shares the same root element name and ids.
			OFFLINE_PROJECT_UUID = Guid.Empty.ToString((string)ResourceHost.ResourceLookup.GetString(41924));
			XML_ROOT_ELEMENT_NAME = (string)ResourceHost.ResourceLookup.GetString(23276);
		    ISSUE_COLUMNS_STATE_GROUP = (string)ResourceHost.ResourceLookup.GetString(85428);
		}

		private PersistentSettingsStorage()
		{
			// Names are compared case-insensitively under the current culture, so "Issues" and
			// "issues" refer to the same group.
			mSettingGroups = new Dictionary<string, SettingsGroup>(StringComparer.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// The email is lowercased before hashing, so differently cased addresses give the same id.
		/// Each of the 20 SHA-1 bytes is formatted with a resource format string, and the pieces
		/// are joined with no separator. A null email throws at ToLower.
		/// </summary>
		public static string GeneratePersistUserId(string email)
		{
			byte[] array = default(byte[]);
			using (SHA1CryptoServiceProvider sHA1CryptoServiceProvider = new SHA1CryptoServiceProvider())
			{
				byte[] bytes = Encoding.UTF8.GetBytes(email.ToLower());
				array = sHA1CryptoServiceProvider.ComputeHash(bytes);
			}
			return string.Join("", Enumerable.Select((IEnumerable<byte>)array, (Func<byte, string>)((byte c) => c.ToString((string)ResourceHost.ResourceLookup.GetString(89908)))));
		}

		public static PersistentSettingsStorage Get(string settingsRoot, string userGuid, string projectGuid)
		{
			string path = Path.Combine(Path.Combine(settingsRoot, userGuid), Path.ChangeExtension(projectGuid, (string)ResourceHost.ResourceLookup.GetString(85300)));
			PersistentSettingsStorage persistentSettingsStorage = new PersistentSettingsStorage();
			persistentSettingsStorage.StorageFilename = path;
			return persistentSettingsStorage;
		}

		public DataGridColumnStateGroup CreateColumnSettingsGroup(string name)
		{
			SettingsGroup value = default(SettingsGroup);
			// An existing group is reused only if it is already a column group. A plain group with
			// the same name is replaced by a new, empty column group.
			if (mSettingGroups.TryGetValue(name, out value) && value is DataGridColumnStateGroup)
			{
				return (DataGridColumnStateGroup)value;
			}
			value = new DataGridColumnStateGroup(name);
			mSettingGroups[name] = value;
			return (DataGridColumnStateGroup)value;
		}

		public SettingsGroup this[string groupName]
		{
			get
			{
				SettingsGroup value = default(SettingsGroup);
				// Unknown names give null. The setter adds a group or replaces one.
				if (mSettingGroups.TryGetValue(groupName, out value))
				{
					return value;
				}
				return null;
			}
			set
			{
				mSettingGroups[groupName] = value;
			}
		}

		public bool Save(HandleExceptionDelegate exceptionHandler)
		{
			XmlRootAttribute root = default(XmlRootAttribute);
			XmlAttributeOverrides xmlAttributeOverrides = default(XmlAttributeOverrides);
			ICollection<Type> collection = default(ICollection<Type>);
			bool result = default(bool);
			// If the folder or stub file cannot be created, Save returns false without calling the
			// handler.
			if (!EnsureStorageFileExists())
			{
				return false;
			}
			root = new XmlRootAttribute(XML_ROOT_ELEMENT_NAME);
			xmlAttributeOverrides = new XmlAttributeOverrides();
			collection = new List<Type>
			{
				typeof(DataGridColumnStateGroup),
				typeof(SettingsGroup),
				typeof(DataGridColumnState)
			};
			try
			{
				// The extra types tell the serializer about the group subclasses. The root
				// attribute names the top element, and the default namespace is empty.
				XmlSerializer xmlSerializer = new XmlSerializer((GetType()), xmlAttributeOverrides, (Enumerable.ToArray<Type>((IEnumerable<Type>)collection)), root, "");
				using (TextWriter textWriter = new StreamWriter(StorageFilename))
				{
					xmlSerializer.Serialize(textWriter, this);
				}
				result = true;
			}
			catch (Exception obj)
			{
				// Exceptions are swallowed here. The handler is optional, and the result stays
				// false.
				if (exceptionHandler != null)
				{
					exceptionHandler(obj);
				}
			}
			return result;
		}

		public bool Load(HandleExceptionDelegate exceptionHandler)
		{
			XmlRootAttribute root = default(XmlRootAttribute);
			XmlAttributeOverrides xmlAttributeOverrides = default(XmlAttributeOverrides);
			ICollection<Type> collection = default(ICollection<Type>);
			bool result = default(bool);
			// With no file, the groups are left untouched. Once past this check they are cleared
			// first, so a failed read leaves them empty.
			if (!File.Exists(StorageFilename))
			{
				return false;
			}
			mSettingGroups.Clear();
			root = new XmlRootAttribute(XML_ROOT_ELEMENT_NAME);
			xmlAttributeOverrides = new XmlAttributeOverrides();
			collection = new List<Type>
			{
				typeof(DataGridColumnStateGroup),
				typeof(SettingsGroup),
				typeof(DataGridColumnState)
			};
			try
			{
				XmlSerializer xmlSerializer = new XmlSerializer((GetType()), xmlAttributeOverrides, (Enumerable.ToArray<Type>((IEnumerable<Type>)collection)), root, "");
				using (XmlTextReader xmlTextReader = new XmlTextReader(StorageFilename))
				{
					// Files that contain a DTD are rejected rather than processed.
					xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                    PersistentSettingsStorage persistentSettingsStorage = xmlSerializer.Deserialize(xmlTextReader) as PersistentSettingsStorage;
					mSettingGroups = persistentSettingsStorage.mSettingGroups;
				}
				result = true;
			}
			catch (Exception obj)
			{
				if (exceptionHandler != null)
				{
					exceptionHandler(obj);
				}
			}
			return result;
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			SettingsGroup settingsGroup = default(SettingsGroup);
			try
			{
				// The reader must start on the root element with the configured name.
				if (reader.NodeType != XmlNodeType.Element)
				{
					throw new Exception(ReaderErrors.ExceptionMessages.EX_WRONG_NODE_TYPE);
				}
				if (!((string)reader.Name).Equals(XML_ROOT_ELEMENT_NAME))
				{
					throw new Exception(ReaderErrors.ExceptionMessages.EX_WRONG_ELEMENT_NAME);
				}
				// An empty root, such as the stub that EnsureStorageFileExists writes, yields no
				// groups, but nothing may follow it in the document.
				bool rootIsEmpty = reader.IsEmptyElement;
				reader.ReadStartElement(XML_ROOT_ELEMENT_NAME);
				if (rootIsEmpty)
				{
					if (reader.NodeType != XmlNodeType.None)
					{
						throw new Exception(ReaderErrors.ExceptionMessages.EX_WRONG_NODE_TYPE);
					}
					return;
				}
				ReaderErrors.ExceptionMessages.SkipWhitespaceNodes(reader);
				if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
				{
					throw new Exception(ReaderErrors.ExceptionMessages.EX_WRONG_NODE_TYPE);
				}
				// The two recognized element names create a plain group or a column group. Each
				// must carry attributes, and the group's ReadXml consumes the element. A later
				// group with a duplicate name overwrites an earlier one. Any other element is
				// skipped along with the whitespace after it.
				while (reader.NodeType == XmlNodeType.Element)
				{
					if (reader.Name.Equals((string)ResourceHost.ResourceLookup.GetString(85312)) || reader.Name.Equals((string)ResourceHost.ResourceLookup.GetString(85342)))
					{
						if (!reader.HasAttributes)
						{
							throw new Exception(ReaderErrors.ExceptionMessages.EX_HAS_NO_ATTRIBUTES);
						}
						if (reader.Name.Equals((string)ResourceHost.ResourceLookup.GetString(85312)))
						{
							settingsGroup = new SettingsGroup("");
						}
						else
						{
							settingsGroup = new DataGridColumnStateGroup("");
						}
						settingsGroup.ReadXml(reader);
						mSettingGroups[settingsGroup.Name] = settingsGroup;
					}
					else
					{
						reader.Skip();
						ReaderErrors.ExceptionMessages.SkipWhitespaceNodes(reader);
					}
				}
				// After the children, the reader must be on the root's end tag, and the document
				// must end right after it.
				if (reader.NodeType != XmlNodeType.EndElement)
				{
					throw new Exception(ReaderErrors.ExceptionMessages.EX_WRONG_NODE_TYPE);
				}
				if (!reader.Name.Equals(XML_ROOT_ELEMENT_NAME))
				{
					throw new Exception(ReaderErrors.ExceptionMessages.EX_WRONG_ELEMENT_NAME);
				}
				reader.Read();
				if (reader.NodeType != XmlNodeType.None)
				{
					throw new Exception(ReaderErrors.ExceptionMessages.EX_WRONG_NODE_TYPE);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public void WriteXml(XmlWriter writer)
		{
			// Only the groups are written here; the serializer writes the root element around
			// them.
			foreach (KeyValuePair<string, SettingsGroup> mSettingGroup in mSettingGroups)
			{
				mSettingGroup.Value.WriteXml(writer);
			}
		}

		/// <summary>
		/// A missing file is created as a minimal document holding a declaration and an empty root
		/// element, after creating its folder. Any failure returns false. An existing file is not
		/// inspected.
		/// </summary>
		private bool EnsureStorageFileExists()
		{
			string directoryName = default(string);
			if (!File.Exists(StorageFilename))
			{
				directoryName = Path.GetDirectoryName(StorageFilename);
				try
				{
					Directory.CreateDirectory(directoryName);
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.AppendChild((XmlNode)xmlDocument.CreateXmlDeclaration((string)ResourceHost.ResourceLookup.GetString(85394), (string)ResourceHost.ResourceLookup.GetString(85404), (string)ResourceHost.ResourceLookup.GetString(85418)));
					xmlDocument.AppendChild((XmlNode)xmlDocument.CreateElement(XML_ROOT_ELEMENT_NAME));
					xmlDocument.Save(StorageFilename);
                    return true; 
				}
				catch
				{
					return false;
				}
			}
            return true; 
		}
	}
}
