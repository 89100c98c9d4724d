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
            // the camera looks along its -Z axis, up along its +Y axis
            Vector3D z = ColoredItemFinder.ReadZAxisVector(v), y = ColoredItemFinder.ReadYAxisVector(v);
            viewpoint.SetCamera(ortho ? 1u : 2u, new[] { v.Position.X / scale, v.Position.Y / scale, v.Position.Z / scale }, new[] { -z.X, -z.Y, -z.Z }, new[] { y.X, y.Y, y.Z },
                ortho ? v.HeightField * v.AspectRatio / 2 / scale : v.HeightField * 180 / Math.PI);
            ColoredItemFinder.ApplyClippingPlane(ref viewpoint);
            return cameraAndSectionPlaneOnly || ColoredItemFinder.CollectComponentsForViewpoint(ref viewpoint, AppConfiguration.optimizeViewpoint, false);
        }
    }
}
