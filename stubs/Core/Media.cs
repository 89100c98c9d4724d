// Stands in for the core library's byte buffer (snapshot image bytes, with an optional thumbnail),
// its list of clash GUIDs and the component handle of a viewpoint; managed replacement.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Media2
{
    public class ByteBuffer
    {
        internal byte[] Data = new byte[0];
        internal byte[] Thumbnail;
        public ByteBuffer() { }
        public ByteBuffer(byte[] data) { Data = data ?? new byte[0]; }

        public uint GetSize() => (uint)Data.Length;
        public bool HasData() => Data.Length > 0;
        public void SetData(byte[] bytes, uint size) { Data = new byte[size]; Array.Copy(bytes, Data, size); }
        public void Append(byte[] bytes, uint size)
        {
            var d = new byte[Data.Length + size];
            Data.CopyTo(d, 0); Array.Copy(bytes, 0, d, Data.Length, size); Data = d;
        }
        public void GetBytes(byte[] bytes, uint size) => Array.Copy(Data, bytes, Math.Min(size, (uint)Data.Length));
        public bool IsJpeg() => Data.Length > 2 && Data[0] == 0xFF && Data[1] == 0xD8;
        public bool IsPng() => Data.Length > 3 && Data[0] == 0x89 && Data[1] == (byte)'P' && Data[2] == (byte)'N' && Data[3] == (byte)'G';
        public bool hasThumbnail() => Thumbnail != null && Thumbnail.Length > 0;
        public uint getThumbnailSize() => (uint)(Thumbnail?.Length ?? 0);
        public void readThumbnail(byte[] bytes, uint size) => Array.Copy(Thumbnail, bytes, Math.Min(size, getThumbnailSize()));

        public static uint GetAttachedSize(ByteBuffer b) => b?.GetSize() ?? 0;
        public static bool HasAttachedData(ByteBuffer b) => b != null && b.HasData();
        public static void CopyAttachedData(ByteBuffer b, byte[] bytes, uint size) => b.GetBytes(bytes, size);
        public static void CopyData(ByteBuffer b, byte[] bytes, uint size) => b.GetBytes(bytes, size);
        public static uint GetSize(ByteBuffer b) => GetAttachedSize(b);
        public static bool HasData(ByteBuffer b) => HasAttachedData(b);

        public uint GetNumberOfBytes() => GetSize();
        public uint GetLength() => GetSize();
        public uint GetCapacity() => GetSize();
        public uint GetPosition() => GetSize();
        public uint getSnapshotSize() => GetSize();
        public bool hasSnapshot() => HasData();
        public bool CanLoad() => HasData();
        public bool IsLoaded() => HasData();
        public bool IsComplete() => HasData();
        public bool IsFull() => HasData();
        public bool IsEmpty() => !HasData();
        public void readSnapshot(byte[] bytes, uint size) => GetBytes(bytes, size);
        public void CopyTo(byte[] bytes, uint size) => GetBytes(bytes, size);
        // Write and WriteBlock copy the bytes out into the caller's array (as their callers read them)
        public void Write(byte[] bytes, uint size) => GetBytes(bytes, size);
        public void WriteBlock(byte[] bytes, uint size) => GetBytes(bytes, size);
        public void WriteChunk(byte[] bytes, uint size) => Append(bytes, size);
        public void ztjuowqRX6(byte[] bytes, uint size) => SetData(bytes, size);
    }
}

namespace GuidData
{
    public class ClashGuidCollection : IEnumerable<string>
    {
        internal readonly List<string> Items = new List<string>();
        public void Add(string guid) => Items.Add(guid);
        public void Clear() => Items.Clear();
        public int Count => Items.Count;
        public ClashGuidEnumerator GetEnumerator() => new ClashGuidEnumerator(Items);
        IEnumerator<string> IEnumerable<string>.GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();

        public class ClashGuidEnumerator
        {
            readonly List<string> items; int pos = -1;
            internal ClashGuidEnumerator(List<string> l) { items = l; }
            public string Current => items[pos];
            public bool MoveNext() => ++pos < items.Count;
        }
    }
}

namespace Interop.Wrappers
{
    // One component of a viewpoint: IFC GUID, colour, selected and visible flags.
    public class NativeHandle
    {
        public string IfcGuid, Color = "";
        public bool Selected, Visible = true;
        public string GetLabel() => IfcGuid;
        public string GetTitle() => Color;
        public bool IsEnabled() => Selected;
        public bool IsActive() => Visible;
    }
}
