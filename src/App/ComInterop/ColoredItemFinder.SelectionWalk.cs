/*
 * Walks a model-item tree depth-first and collects a ColoredBcfItem for each visible item that has
 * geometry, keyed by a GUID read from the item or from its nearest ancestor that yields one, while
 * advancing a progress value and checking for cancellation at each step. Visibility rolls up the
 * tree: a parent with children counts as visible when at least one child does. Walk state is held
 * in static fields that the static constructor resets, so every instance shares one walk's
 * visibility, GUID, counters and cancel flag. The file also holds helpers for colour hex strings,
 * rotation products, the progress bar and label, and thin casting wrappers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.ComApi;
using AttachmentLibrary;
using BCF_Manager;
using BCF_Manager.Navisworks.Utils;
using DataModels;
using Resources2;
using Application = Autodesk.Navisworks.Api.Application;
using View = Autodesk.Navisworks.Api.View;

namespace App.ComInterop
{
	internal partial class ColoredItemFinder
	{
		/// <summary>
		/// Runs once per type and puts every shared walk field in its starting state; counters
		/// start at zero and the GUID at an empty string.
		/// </summary>
		static ColoredItemFinder()
		{
			InitializeNavisworksBridge();
			isModelCollectionChanged = true;
			mceList = new List<ModelCacheEntry>();
			vpWithTopNameCollection = new List<Tuple<SavedViewpoint, string>>();
			_importingFromClashDetective = false;
			_importingFromSavedViewpoints = false;
			_itemGuid = "";
			_itemToGetGuidFrom = null;
			_isItemVisible = false;
			_optimize = false;
			_amountOfTimesRecursiveCalled = 0;
			_itemsFoundCount = 0u;
			IsCanceledForOptimization = false;
		}

		public ColoredItemFinder()
		{
			InitializeNavisworksBridge();
		}

		/// <summary>
		/// Returns false only on cancellation; otherwise returns true and reports through isVisible
		/// whether this subtree counted as visible. progressValue and ifcGuidLookupsLeft are shared
		/// by reference across the whole recursion.
		/// </summary>
		private static bool CollectColoredItems(ref HashSet<ColoredBcfItem> coloredItems, ref Progress progress, ref ModelItem item, ref double progressValue, double progressStep, ref long ifcGuidLookupsLeft, ref bool isVisible, bool includeDisplayName)
		{
			_amountOfTimesRecursiveCalled++;
			bool ifcGuidFound = false;
			if (IsProgressCanceled(progress) || IsCanceledForOptimization)
			{
				return false;
			}
			// _isItemVisible is static and is overwritten by each recursive call, which is why it
			// is recomputed after the child loop rather than kept from the assignment below.
			_isItemVisible = false;
			try
			{
				if (!IsItemHidden(item))
				{
					_isItemVisible = true;
					int childCount = 0;
					if (Enumerable.Any((IEnumerable<ModelItem>)GetChildItems(item)))
					{
						ProcessPendingEvents();
						uint hiddenChildCount = 0u;
						IEnumerator<ModelItem> enumerator = ((ModelItemEnumerableCollection)GetChildItems(item)).GetEnumerator();
						ModelItem child = null;
						// Splits this item's progress share evenly among its children: a step of
						// 10 with 4 children gives each child 2.5, so the leaves under this item
						// add 10 in total.
						double childStep = progressStep / Enumerable.Count((IEnumerable<ModelItem>)GetChildItems(item));
						while (MoveNextItem(enumerator))
						{
							ProcessPendingEvents();
							child = enumerator.Current;
							childCount++;
							if (IsProgressCanceled(progress) || IsCanceledForOptimization)
							{
								return false;
							}
							// A hidden child counts as hidden, and so does a false return, which
							// comes from cancellation.
							if (!CollectColoredItems(ref coloredItems, ref progress, ref child, ref progressValue, childStep, ref ifcGuidLookupsLeft, ref isVisible, includeDisplayName) || !isVisible)
							{
								hiddenChildCount++;
							}
						}
						if (enumerator != null)
						{
							DisposeEnumerator(enumerator);
						}
						if (NativeHandleNotEquals(child, null))
						{
							DisposeNativeHandle(child);
						}
						// With 3 children of which 2 are hidden, 2 != 3 makes the item visible; it
						// is hidden only when every child was hidden or cancelled.
						_isItemVisible = hiddenChildCount != childCount;
					}
					else
					{
						// Leaves add their whole share, so progress grows only at leaf level.
						progressValue = progressValue + progressStep;
						SetDoubleProperty(progress, progressValue);
					}
					if (_isItemVisible && HasItemGeometry(item))
					{
						_itemToGetGuidFrom = item;
						_itemGuid = string.Empty;
						// Climbs parent by parent until some item yields a non-empty GUID, or
						// there is no parent left, in which case nothing is added for this item.
						while (IsEmptyString(_itemGuid) && NativeHandleNotEquals(_itemToGetGuidFrom, null))
						{
							ProcessPendingEvents();
							_itemGuid = (string)PassThroughObject(_itemToGetGuidFrom);
							if (IsEmptyString(_itemGuid))
							{
								_itemToGetGuidFrom = (ModelItem)GetParentItem(_itemToGetGuidFrom);
								continue;
							}
							// ifcGuidLookupsLeft is a shared budget that is spent only by failed
							// IFC lookups; once it reaches zero, further items keep the first GUID
							// unless an IFC lookup already succeeded within this call.
							if (ifcGuidFound || ifcGuidLookupsLeft > 0L)
							{
								if (TryGetIfcGuid(_itemToGetGuidFrom, ref _itemGuid))
								{
									ifcGuidFound = true;
								}
								else
								{
									ifcGuidLookupsLeft = ifcGuidLookupsLeft - 1L;
								}
							}
							string displayName = includeDisplayName ? (string)PassThroughValue(item) : string.Empty;
							// The set ignores duplicates, so the found counter only counts items
							// that are new to the set.
							if (coloredItems.Add(new ColoredBcfItem(_itemGuid, displayName)))
							{
								_itemsFoundCount++;
								ReleaseHandle(_itemsFoundCount);
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				// A failure on one item is passed on and swallowed, and the walk goes on: the
				// method still returns true, with isVisible set to whatever visibility had been
				// reached.
				ReleaseHandle(exception);
			}
			ProcessPendingEvents();
			isVisible = _isItemVisible;
			return true;
		}

		/// <summary>
		/// Returns an empty string when the active colour matches the original one, meaning the
		/// item has not been recoloured. Otherwise it joins alpha, red, green and blue in that
		/// order, each formatted with a format string from the string table.
		/// </summary>
		private static string ToHexColor(object item)
		{
			string hex = string.Empty;
			ModelGeometry geometry = (ModelGeometry)GetFirstGeometry(item);
			if (!NativeHandleNotEquals(GetActiveColor(geometry), GetOriginalColor(geometry)))
			{
				return hex;
			}
			object color = GetActiveColor(geometry);
			double transparency = GetActiveTransparency(geometry);
			// Alpha is the inverse of transparency: a transparency of 0.2 gives round(0.8 × 255) =
			// 204.
			int alpha = RoundToInt((1d - transparency) * 255d);
			int red = RoundToInt(GetColorRed(color) * 255d);
			int green = RoundToInt(GetColorGreen(color) * 255d);
			int blue = RoundToInt(GetColorBlue(color) * 255d);
			hex = (string)ConcatStrings(hex, alpha.ToString((string)GetLocalizedStringById(89908)));
			hex = (string)ConcatStrings(hex, red.ToString((string)GetLocalizedStringById(89908)));
			hex = (string)ConcatStrings(hex, green.ToString((string)GetLocalizedStringById(89908)));
			hex = (string)ConcatStrings(hex, blue.ToString((string)GetLocalizedStringById(89908)));
			return hex;
		}

		/// <summary>
		/// Hamilton product of two quaternions, with A, B and C as the vector part and D as the
		/// scalar part, so the result applies second first and then first.
		/// </summary>
		private static Rotation3D MultiplyRotations(object first, object second)
		{
			double firstA = GetRotationA(first);
			double firstB = GetRotationB(first);
			double firstC = GetRotationC(first);
			double firstD = GetRotationD(first);
			double secondA = GetRotationA(second);
			double secondB = GetRotationB(second);
			double secondC = GetRotationC(second);
			double secondD = GetRotationD(second);
			Rotation3D result = new Rotation3D(
				firstD * secondA + firstA * secondD + firstB * secondC - firstC * secondB,
				firstD * secondB + firstB * secondD + firstC * secondA - firstA * secondC,
				firstD * secondC + firstC * secondD + firstA * secondB - firstB * secondA,
				firstD * secondD - firstA * secondA - firstB * secondB - firstC * secondC);
			// Renormalising keeps the product a unit rotation despite floating-point drift when
			// products are chained.
			NormalizeRotation(result);
			return result;
		}

		/// <summary>
		/// Resets the bar to a 0–100 range at zero and raises both controls above the others so
		/// they are not drawn underneath.
		/// </summary>
		private static void ShowProgress(string text = "")
		{
			SetProgressMinimum(App_Interface.pbVisibleComponents, 0);
			SetProgressMaximum(App_Interface.pbVisibleComponents, 100);
			SetProgressValue(App_Interface.pbVisibleComponents, 0);
			SetControlVisible(App_Interface.pbVisibleComponents, true);
			BringControlToFront(App_Interface.pbVisibleComponents);
			SetControlText(App_Interface.lblProgress, text);
			SetControlVisible(App_Interface.lblProgress, true);
			BringControlToFront(App_Interface.lblProgress);
		}

		private static void HideProgress()
		{
			SetControlVisible(App_Interface.pbVisibleComponents, false);
			SetControlVisible(App_Interface.lblProgress, false);
			SetControlText(App_Interface.lblProgress, string.Empty);
		}

		/// <summary>
		/// value should lie in the 0–100 range that ShowProgress sets.
		/// </summary>
		private static void UpdateProgress(int value, string text = "")
		{
			SetProgressValue(App_Interface.pbVisibleComponents, value);
			SetControlText(App_Interface.lblProgress, text);
		}

		/// <summary>
		/// The wrappers below cast their object arguments to the expected type, so a wrong type
		/// raises InvalidCastException. String comparison here uses C# == on strings, which is
		/// ordinal.
		/// </summary>
		internal static bool StringEquals(object c, object e)
		{
			return (string)c == (string)e;
		}

		internal static uint GetHandleValue(object c)
		{
			return ((DataModel)c).GetHandleValue();
		}

		internal static object GetLocalizedText(object c)
		{
			return PRIVIVEX.Localization.GetText((string)c);
		}

		internal static object GetLocalizedStringById(int c)
		{
			return StringTable.GetString(c);
		}

		internal static DialogResult ShowMessageBox(object c, object e, MessageBoxButtons g, MessageBoxIcon o)
		{
			return MessageBox.Show((string)c, (string)e, g, o);
		}

		internal static uint GetItemCount(object c)
		{
			return ((DataModel)c).GetItemCount();
		}

		internal static void FlushState(object c)
		{
			((Viewpoint2)c).FlushState();
		}

		internal static bool StringNotEquals(object c, object e)
		{
			return (string)c != (string)e;
		}

		internal static object GetActiveDocument()
		{
			return Application.ActiveDocument;
		}

		internal static object GetDocumentModels(object c)
		{
			return ((Document)c).Models;
		}

		internal static object GetPropertyCategories(object c)
		{
			return ((ModelItem)c).PropertyCategories;
		}

		internal static object FindPropertyByDisplayName2(object c, object e, object g)
		{
			return ((PropertyCategoryCollection)c).FindPropertyByDisplayName((string)e, (string)g);
		}

		/// <summary>
		/// Compares through NativeHandle's own inequality operator, which CollectColoredItems also
		/// uses with null to test whether a model item is present.
		/// </summary>
		internal static bool NativeHandleNotEquals(object c, object e)
		{
			return (NativeHandle)c != (NativeHandle)e;
		}

		internal static object GetDataPropertyValue(object c)
		{
			return ((DataProperty)c).Value;
		}

		internal static int GetStringLength(object c)
		{
			return ((string)c).Length;
		}

		internal static object SubstringFrom(object c, int e)
		{
			return ((string)c).Substring(e);
		}

		internal static object ConcatenateObjects(object c, object e)
		{
			return ToVector3D(c, e);
		}

		internal static object GetActiveView(object c)
		{
			return ((Document)c).ActiveView;
		}

		internal static object GetClippingPlanes2(object c)
		{
			return ((View)c).GetClippingPlanes();
		}

		internal static bool IsClipPlanesEnabled(object c)
		{
			return ((ClipPlanesRootObject)c).Enabled;
		}

		/// <summary>
		/// Returns whatever ImportClipPlanesFromJson returns, with no further logic.
		/// </summary>
		internal static bool IsOptimizeEnabled()
		{
			return ImportClipPlanesFromJson();
		}

		internal static uint GetNativeIndex(object c)
		{
			return ((Viewpoint2)c).GetNativeIndex();
		}

		internal static void SetNativeIndex(object c, uint e)
		{
			((Viewpoint2)c).SetNativeIndex(e);
		}

		/// <summary>
		/// Exposes the COM bridge state from the Navisworks COM API for callers that work through
		/// COM.
		/// </summary>
		internal static object GetComApiState()
		{
			return ComApiBridge.State;
		}
	}
}
