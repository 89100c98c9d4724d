// Stands in for the core library's viewpoint (AttachmentLibrary.Viewpoint2): camera, components by
// IFC GUID with visibility, selection and colour, clipping planes, lines, snapshot image.
using System;
using System.Collections.Generic;
using System.Linq;
using CoreLibrary;
using Media2;
using Interop.Wrappers;

namespace AttachmentLibrary
{
    public class Viewpoint2
    {
        public string Guid = System.Guid.NewGuid().ToString();
        public CommentModel.Comment2 Comment;
        public IssueModel.Issue Issue;
        // camera: 0 none, 1 orthogonal, 2 perspective; Scale is the view-to-world scale or the field of view
        public uint CameraType;
        public double[] Position = new double[3], Direction = { 0, 0, -1 }, Up = { 0, 1, 0 };
        public double Scale;
        public readonly List<NativeHandle> Components = new List<NativeHandle>();
        public readonly List<double[]> Planes = new List<double[]>();   // location xyz, direction xyz
        public readonly List<double[]> Lines = new List<double[]>();    // start xyz, end xyz
        public ByteBuffer Snapshot;
        public uint Counter;
        public bool ManualColors;
        int cursor;

        public BcfModel.DataModel GetDataModel() => (Comment?.Issue ?? Issue)?.Project ?? new BcfModel.DataModel();
        public string GetGuid() => Guid;
        public string GetTargetName() => "";
        public void SetCamera(uint type, double[] position, double[] direction, double[] up, double scale)
        {
            CameraType = type; Position = position; Direction = direction; Up = up; Scale = scale;
        }
        public uint GetCameraType() => CameraType;
        public uint gxWPVHSEw1() => CameraType;
        public uint GetStateValue() => CameraType;
        public BcfModel.DataModel IJKPF8xs1J() => GetDataModel();
        public object Jq8P9ZrDGO() => Bridge.Point(Position);
        public object le8P3nNQLC() => Bridge.Point(Position);
        public object uEXPN0P9Dq() => Bridge.Point(Direction);
        public object EfjPm79FkL() => Bridge.Point(Direction);
        public object CtWPcj6dqm() => Bridge.Point(Up);
        public object oSRP11pFrU() => Bridge.Point(Up);
        public double BTxPK5WvX8() => Scale;
        public double nJAPEDtkXd() => Scale;
        public string GetFirstInfoValue() => string.Join(" ", Position);
        public string GetSecondInfoValue() => string.Join(" ", Direction);

        // clipping planes and lines (points are the plug-in's point proxies or double[3])
        public object k9SdPh6q5a(object direction, object location) { Planes.Add(Bridge.Xyz(location).Concat(Bridge.Xyz(direction)).ToArray()); return Planes.Count; }
        public uint GetClippingPlaneCount() => (uint)Planes.Count;
        public uint GetNativeIndex() => GetClippingPlaneCount();
        public void SetNativeIndex(uint i) { if (i < Planes.Count) Planes.RemoveAt((int)i); }
        public APf4Vy3fC3aypaw4E1.NativeTree qVtdeQfp1C(uint i) => i < Planes.Count ? new APf4Vy3fC3aypaw4E1.NativeTree(Planes[(int)i]) : null;
        public void AddLine(object start, object end) => Lines.Add(Bridge.Xyz(start).Concat(Bridge.Xyz(end)).ToArray());
        public uint GetLineCount() => (uint)Lines.Count;

        // components
        public void PrepareComponents(uint count) => Components.Capacity = Math.Max(Components.Capacity, (int)count);
        public void AddComponent(string ifcGuid, string color, bool selected, bool visible)
        {
            var c = Components.FirstOrDefault(x => x.IfcGuid == ifcGuid);
            if (c == null) Components.Add(c = new NativeHandle { IfcGuid = ifcGuid });
            c.Color = color ?? ""; c.Selected |= selected; c.Visible = visible;
        }
        public bool ContainsComponent(string ifcGuid) => Components.Any(x => x.IfcGuid == ifcGuid);
        public uint GetComponentCount() => (uint)Components.Count;
        public bool IsComponentSelected() => Components.Any(x => x.Selected);
        public bool HasSelection() => IsComponentSelected();
        public void ClearSelection() { foreach (var c in Components) c.Selected = false; }
        public string GetSelectedValue() => Guid;
        public void SetManualColors() => ManualColors = Components.Any(x => x.Color.Length > 0);
        public void SetComponentFlag(uint count) => Counter = count;
        // walking the components: reset, current, next
        public void ResetComponents() => cursor = 0;
        public void HCPPbFrVaJ() => cursor = 0;
        public NativeHandle GetCurrentComponent() => cursor < Components.Count ? Components[cursor] : null;
        public NativeHandle GetValue() => GetCurrentComponent();
        public bool MoveToNextComponent() => ++cursor < Components.Count;
        public bool IsActive() => MoveToNextComponent();
        public ByteBuffer GetCurrentItem() => Snapshot;
        // all components are held locally, so every requested count is reached at once
        public uint GetCounterValue() => GetComponentCount();
        public uint GetCounterCurrent() => GetComponentCount();
        public bool IsCounterReached() => true;
        public void SetCounterValue(uint n) => Counter = n;
        public void FlushState() { Components.Clear(); cursor = 0; }
        public bool IsValid() => CameraType != 0 || Components.Count > 0 || HasSnapshot();
        public bool HasResultSet() => Components.Count > 0;
        public List<NativeHandle> GetResultSet() => Components;
        public ByteBuffer n3vP5a6mhy() => GetSnapshotBuffer();
        public CommentModel.Comment2 GetIssueSource() => Comment;

        // snapshot
        public bool HasSnapshot() => Snapshot != null && Snapshot.HasData();
        public bool HasImage() => HasSnapshot();
        public ByteBuffer GetSnapshot() => Snapshot;
        public ByteBuffer GetSnapshotBuffer() => Snapshot ?? (Snapshot = new ByteBuffer());
        public void SetSnapshot(byte[] png) => Snapshot = new ByteBuffer(png);
    }
}

namespace APf4Vy3fC3aypaw4E1
{
    // A clipping plane of a viewpoint: location and direction as the plug-in's point proxies.
    public class NativeTree
    {
        readonly double[] plane;
        public NativeTree(double[] p) { plane = p; }
        public object ASYR2mW8Dw() => Bridge.Point(plane.Take(3).ToArray());
        public object A0hRyulNV0() => Bridge.Point(plane.Skip(3).ToArray());
    }
}
