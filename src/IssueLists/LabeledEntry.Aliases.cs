namespace IssueLists
{
    partial class LabeledEntry
    {
        public uint Id => Index;
        public uint Value => Index;
        public uint iValue => Index;
        public uint Uid => Index;
        public string Key => Label;
        public string Text => Label;
        public string Name => GUID;
        public string DisplayName => GUID;
        public static explicit operator uint(LabeledEntry entry) { return entry.Index; }
    }
}
