namespace BCF_Manager {
    using System;
    using Autodesk.Navisworks.Api;
    using App.ComInterop;
    using App.Configuration;
    
    public partial class App_Interface {
        /// <summary>
        /// Zooms to an issue viewpoint in full (components, camera and clipping planes); the
        /// animation flag is not used.
        /// </summary>
        public static bool ZoomToViewpoint(object viewpoint, bool animate, bool resetView, object ifcGuidCollection) {
            ApplyComponentsView(viewpoint, ifcGuidCollection, true, resetView);
            return viewpoint != null;
        }
        
        public static void UpdateInitVariables() {
            ColoredItemFinder.RefreshModelCollection();
        }
        
        /// <summary>
        /// Writes the given host view (the current one when null) into the issue viewpoint: the
        /// camera in metres (orthogonal: half the view width; perspective: the field of view in
        /// degrees), the clipping planes and, unless only those are asked for, the components.
        /// The inverse of ColoredItemFinder.ApplyViewpoint.
        /// </summary>
        public static bool CaptureViewpoint(AttachmentLibrary.Viewpoint2 viewpoint, bool overwrite, bool cameraAndSectionPlaneOnly, Viewpoint source) {
            if (viewpoint == null) {
                return false;
            }
            Viewpoint v = source ?? Autodesk.Navisworks.Api.Application.ActiveDocument.CurrentViewpoint.CreateCopy();
            double scale = ColoredItemFinder.GetDocumentUnitScale();
            bool ortho = v.Projection == ViewpointProjection.Orthographic;
            viewpoint.SetCamera(ortho ? 1u : 2u, new[] { v.Position.X / scale, v.Position.Y / scale, v.Position.Z / scale }, Rotate(v.Rotation, 0, 0, -1), Rotate(v.Rotation, 0, 1, 0),
                ortho ? v.HeightField * v.AspectRatio / 2 / scale : v.HeightField * 180 / Math.PI);
            ColoredItemFinder.ApplyClippingPlane(ref viewpoint);
            return cameraAndSectionPlaneOnly || ColoredItemFinder.CollectComponentsForViewpoint(ref viewpoint, AppConfiguration.optimizeViewpoint, false);
        }
        
        public static bool qPNvKDh2N6(AttachmentLibrary.Viewpoint2 viewpoint, bool overwrite, bool cameraAndSectionPlaneOnly, Viewpoint source) => CaptureViewpoint(viewpoint, overwrite, cameraAndSectionPlaneOnly, source);
        
        // The camera axis (x, y, z) turned by the rotation (a unit quaternion A, B, C, D).
        private static double[] Rotate(Rotation3D r, double x, double y, double z) {
            double tx = 2 * (r.B * z - r.C * y), ty = 2 * (r.C * x - r.A * z), tz = 2 * (r.A * y - r.B * x);
            return new[] { x + r.D * tx + r.B * tz - r.C * ty, y + r.D * ty + r.C * tx - r.A * tz, z + r.D * tz + r.A * ty - r.B * tx };
        }
    }
}
