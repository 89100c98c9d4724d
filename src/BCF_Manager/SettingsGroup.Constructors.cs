namespace BCF_Manager
{
    public partial class SettingsGroup
    {
        /// <summary>
        /// The empty name is a placeholder. ReadXml sets the real Name from the name attribute.
        /// </summary>
        protected SettingsGroup() : base("") { }
        internal SettingsGroup(string name) : base(name) { }

        public bool ContainsKey(string key) => Contains(key);
    }
}
