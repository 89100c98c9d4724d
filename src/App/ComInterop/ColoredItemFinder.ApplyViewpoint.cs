/*
 * Moves camera, clipping and color data from an incoming object into the active Navisworks
 * document. ApplyViewpoint reads position, direction and up vectors through one of two accessor
 * sets, chosen by projection type. It then builds the camera on copies of the current viewpoint,
 * applies each copy back, and scales positions by ReadDefaultDouble. ApplyClippingPlanes rewrites
 * the view's clipping planes through the COM state inside one begin/end edit pair.
 * ApplyColorOverrides groups IFC GUIDs by hex color string and gives the matching model items
 * temporary colors and transparency.
 */
using App.Configuration;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop.ComApi;
using BCF_Manager.Navisworks.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace App.ComInterop {
    internal partial class ColoredItemFinder {
		/// <summary>
		/// Returns true only when the configuration keeps the current projection and it differs
		/// from the incoming one; every other path returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ApplyViewpoint(object c) {
			bool result = false;
			SetCurrentCursor(GetWaitCursor());

			double positionX = 0d;
			double positionY = 0d;
			double positionZ = 0d;
			double directionX = 0d;
			double directionY = 0d;
			double directionZ = 0d;
			double upX = 0d;
			double upY = 0d;
			double upZ = 0d;
			bool isPerspective = false;
			double fieldOfView = 60d;
			double viewToWorldScale = 10d;
			double scale = ReadDefaultDouble();

			uint index = GetIdentifier(c);
			// A match with the localized string selects the orthographic branch, which reads its
			// extent from GetNumericValue; the other branch is perspective and reads a field of
			// view in degrees.
			if (StringEquals(GetElementAt(GetRawResult(c), index), GetLocalizedStringById(17028))) {
				isPerspective = false;
				positionX = GetScalarA(GetNextItem(c)) * scale;
				positionY = GetScalarB(GetNextItem(c)) * scale;
				positionZ = GetScalarC(GetNextItem(c)) * scale;
				directionX = GetScalarA(GetSubItem(c));
				directionY = GetScalarB(GetSubItem(c));
				directionZ = GetScalarC(GetSubItem(c));
				upX = GetScalarA(GetAttributeValue(c));
				upY = GetScalarB(GetAttributeValue(c));
				upZ = GetScalarC(GetAttributeValue(c));
				viewToWorldScale = GetNumericValue(c);
			}
			else {
				isPerspective = true;
				positionX = GetScalarA(GetNodeName(c)) * scale;
				positionY = GetScalarB(GetNodeName(c)) * scale;
				positionZ = GetScalarC(GetNodeName(c)) * scale;
				directionX = GetScalarA(GetNodeDirection(c));
				directionY = GetScalarB(GetNodeDirection(c));
				directionZ = GetScalarC(GetNodeDirection(c));
				upX = GetScalarA(GetNodeValue(c));
				upY = GetScalarB(GetNodeValue(c));
				upZ = GetScalarC(GetNodeValue(c));
				fieldOfView = GetNodeWeight(c);
			}

			// The current viewpoint is first moved to the origin and applied, so each later copy
			// starts from that applied camera.
			Viewpoint viewpoint = (Viewpoint)CreateViewpointCopy(GetCurrentViewpoint(GetActiveDocument()));
			SetViewpointPosition(viewpoint, new Point3D(0d, 0d, 0d));
			CopyViewpointFrom(GetCurrentViewpoint(GetActiveDocument()), viewpoint);

			viewpoint = (Viewpoint)CreateViewpointCopy(GetCurrentViewpoint(GetActiveDocument()));
			SetViewpointPosition(viewpoint, new Point3D(positionX, positionY, positionZ));
			// The target lies 1000 direction-lengths ahead of the position. For example, position
			// (2,3,4) with direction (0,1,0) gives target (2,1003,4); the direction is not
			// normalized, so its length scales that distance.
			Point3D target = new Point3D(
				GetPointX(GetViewpointPosition(viewpoint)) + directionX * 1000d,
				GetPointY(GetViewpointPosition(viewpoint)) + directionY * 1000d,
				GetPointZ(GetViewpointPosition(viewpoint)) + directionZ * 1000d);
			PointViewpointAt(viewpoint, target);
			AlignViewpointUp(viewpoint, new Vector3D(upX, upY, upZ));
			// A viewpoint without a focal distance gets 1000, matching the distance used for the
			// target.
			if (!HasViewpointFocalDistance(viewpoint)) {
				SetFocalDistance(viewpoint, 1000d);
			}

			ViewpointProjection projection = GetProjection(viewpoint);
			// True when the incoming projection type is the opposite of the current viewpoint's
			// projection.
			bool projectionDiffers = isPerspective
				? projection == ViewpointProjection.Orthographic
				: projection == ViewpointProjection.Perspective;

			// Here the current projection is kept and only its size is adjusted. Incoming
			// perspective on an orthographic view gets a fixed width of 10 * scale * 2, so scale 1
			// gives 20. Incoming orthographic on a perspective view gets a 60 degree height field,
			// which is pi/3 radians.
			if (AppConfiguration.bKeepProjectionMode && projectionDiffers) {
				if (isPerspective) {
					try {
						double width = 10d * scale * 2d;
						double height = width / GetAspectRatio(viewpoint);
						SetFocalExtents(viewpoint, width, height);
					}
					catch (Exception ex) {
						ReleaseHandle(ex);
					}
				}
				else {
					try {
						SetHeightField(viewpoint, 1.0471975511965976);
					}
					catch (Exception ex) {
						ReleaseHandle(ex);
					}
				}

				object message = isPerspective
					? GetLocalizedText(AppConfiguration.TEXT_SWITCH_PERS_TO_ORTHO)
					: GetLocalizedText(AppConfiguration.TEXT_SWITCH_ORTHO_TO_PERS);
				// The projection-switch message is queued under its configured order key.
				ApplyIndex(message, AppConfiguration.ZOOMMESSAGE_ORDER_PROJECTION_SWITCH);
				result = true;
			}
			else if (isPerspective) {
				SetProjection(viewpoint, ViewpointProjection.Perspective);
				try {
					// Degrees are converted to radians, so a field of view of 60 becomes about
					// 1.0472.
					SetHeightField(viewpoint, fieldOfView / 180d * Math.PI);
				}
				catch (Exception ex) {
					ReleaseHandle(ex);
				}
			}
			else {
				SetProjection(viewpoint, ViewpointProjection.Orthographic);
				try {
					// The width spans twice the view-to-world scale. For example, 10 * 1 * 2 = 20,
					// and an aspect ratio of 1.6 gives a height of 12.5.
					double width = viewToWorldScale * scale * 2d;
					double height = width / GetAspectRatio(viewpoint);
					SetFocalExtents(viewpoint, width, height);
				}
				catch (Exception ex) {
					ReleaseHandle(ex);
				}
			}

			// After the projection settings are applied, a fresh copy has the incoming position
			// set again and is applied, so the last camera written holds that position.
			CopyViewpointFrom(GetCurrentViewpoint(GetActiveDocument()), viewpoint);
			viewpoint = (Viewpoint)CreateViewpointCopy(GetCurrentViewpoint(GetActiveDocument()));
			SetViewpointPosition(viewpoint, new Point3D(positionX, positionY, positionZ));
			CopyViewpointFrom(GetCurrentViewpoint(GetActiveDocument()), viewpoint);

			SetCurrentCursor(GetDefaultCursor());
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ApplyClippingPlanes(object c) {
			bool result = false;
			InwOpState10 oS = null;
			bool editBegun = false;
			try {
				oS = (InwOpState10)GetComApiState();
				// Every plane change below happens inside this named edit, which the finally block
				// closes.
				oS.BeginEdit((string)GetLocalizedText(AppConfiguration.NW_TEXT_SET_CLIPPINGPLANES));
				editBegun = true;

				uint clippingPlaneCount = GetNativeIndex(c);
				// At most six incoming planes are applied; any further planes are ignored.
				if (clippingPlaneCount > 6u) {
					clippingPlaneCount = 6u;
				}

				InwClippingPlaneColl2 cp = (InwClippingPlaneColl2)(object)oS.CurrentView.ClippingPlanes();
				CreateClippingPlane(cp, 6);

				// The COM collection is 1-based. All existing planes are disabled first, so only
				// the planes set below stay active.
				for (uint i = 1u; i <= GetPlaneCount(cp); i++) {
					((InwOaClipPlane)cp[i]).Enabled = false;
				}

				for (uint i = 0u; i < clippingPlaneCount; i++) {
					object plane = GetItemAt(c, i);
					object location = GetNativeChildren(plane);
					double locationX = GetScalarA(location);
					double locationY = GetScalarB(location);
					double locationZ = GetScalarC(location);
					object direction = GetNativeParent(plane);
					double normalX = GetScalarA(direction);
					double normalY = GetScalarB(direction);
					double normalZ = GetScalarC(direction);
					// The incoming normal is negated before use.
					normalX *= -1d;
					normalY *= -1d;
					normalZ *= -1d;

					// The offset is the projection of the location onto the unit normal, scaled
					// like camera positions. For example, location (0,0,5) with direction (0,0,1)
					// gives normal (0,0,-1) and offset -5 * scale.
					double offset = normalX * locationX + normalY * locationY + normalZ * locationZ;
					double divIsNotZeroDenominator = ComputeSquareRoot(normalX * normalX + normalY * normalY + normalZ * normalZ);
					double divIsNotZero = offset / divIsNotZeroDenominator;
					divIsNotZero *= ReadDefaultDouble();

					// Incoming plane i maps to COM slot i + 1 because of the 1-based indexing.
					InwOaClipPlane cp_i = (InwOaClipPlane)oS.CurrentView.ClippingPlanes()[i + 1u];
					InwLUnitVec3f normalVector = (InwLUnitVec3f)oS.ObjectFactory(nwEObjectType.eObjectType_nwLUnitVec3f, null, null);
					normalVector.SetValue(normalX, normalY, normalZ);
					InwLPlane3f planeValue = (InwLPlane3f)oS.ObjectFactory(nwEObjectType.eObjectType_nwLPlane3f, null, null);
					planeValue.SetValue(normalVector, divIsNotZero);
					cp_i.Plane = planeValue;
					cp_i.Alignment = nwEClipPlaneAlignment.eAlignment_NONE;
					cp_i.Enabled = true;
				}
			}
			catch (Exception exception) {
				// Any failure stops the loop, and planes after the failing one keep the disabled
				// state set above.
				ReleaseHandle(exception);
			}
			finally {
				// Once begun, the edit is closed on every path; a failing close is handled as before.
				if (editBegun) {
					try {
						EndStateEdit(oS);
					}
					catch (Exception exception) {
						ReleaseHandle(exception);
					}
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ApplyColorOverrides(List<ColoredBcfItem> colorItemsTemp)
		{

			// The lookup maps each color string to all IFC GUIDs that share it, so each color is
			// applied once per group.
			ILookup<string, string> settings = colorItemsTemp.ToLookup((x => x.Color), (x => x.IfcGuid));

			long totalItems = 0;

			foreach (IGrouping<string, string> setting in settings)
			{
				List<string> setting2 = setting.ToList();
				string key = setting.Key;

				Color setColor;
				var i = 0;
				var j = 0;
				var k = 0;
				double transparency = 0;
				bool hasTransparency = false;
				// An eight-character key is AARRGGBB. For example, "80FF0000" gives alpha 128/255
				// ≈ 0.502, transparency ≈ 0.498, and the remaining "FF0000" becomes red (1,0,0).
				if (key.Length == 8)
				{
					var alphaStr = key.Substring(0, 2);
					var alphaValue = short.Parse(alphaStr, NumberStyles.HexNumber) / 255f;
					transparency = 1 - alphaValue;
					hasTransparency = true;
					key = key.Substring(2, 6);
				}
				// Keys whose length is not six after the alpha is stripped are skipped. Characters
				// that are not hex make short.Parse throw, and that exception is not caught here.
				if (key.Length == 6)
				{
					i = short.Parse(key.Substring(0, 2),
						NumberStyles.HexNumber);
					j = short.Parse(key.Substring(2, 2),
						NumberStyles.HexNumber);
					k = short.Parse(key.Substring(4, 2),
						NumberStyles.HexNumber);

					setColor = new Color(i / 255f, j / 255f, k / 255f);
					bool hasError;
					// totalItems accumulates across all color groups.
					var modelItems = FindItemsByIfcGuids(setting2, mceList, ref totalItems, out hasError);
					Application.ActiveDocument.Models.OverrideTemporaryColor(modelItems, setColor);
					if (hasTransparency)
					{
						Application.ActiveDocument.Models.OverrideTemporaryTransparency(modelItems, transparency);
					}
				}

			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ClearOverrides()
		{
			// The selection is replaced by an empty list.
			SetSelection(new List<ModelItem>());
		}
	}
}
