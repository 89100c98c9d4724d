/*
 * Static one-line wrappers on the UcValidation partial class. Most take their receiver as object,
 * cast it to a concrete type and perform a single property read, property write or call on it. The
 * types include WinForms controls and grids, ADO.NET tables, Navisworks documents, progress, clash
 * results and saved items, and the issue and GUID collections. A value of the wrong type fails at
 * the cast with InvalidCastException, before the wrapped member runs. The wrappers keep no state,
 * so call order comes only from the wrapped APIs. Progress must begin before sub-steps and end
 * afterwards, and an enumerator must advance before its current item is read.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.ComApi;
using Autodesk.Navisworks.Api.DocumentParts;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Microsoft.CSharp.RuntimeBinder;
using App.Configuration;
using App.ComInterop;
using App.Startup;
using App.Metadata;
using IconResources;
using ClashAssignments;
using ClashImport;

namespace BCF_Manager
{
  public partial class UcValidation : UserControl
  {
    /// <summary>
    /// The argument is cast to string before lookup, so a non-string value throws instead of being
    /// converted.
    /// </summary>
    internal static string GetLocalizedText(object c) => PRIVIVEX.Localization.GetText((string)c);

    internal static void SetControlText(object c, object e) => ((Control)c).Text = (string)e;

    internal static object GetGridColumns(object c) => ((DataGridView)c).Columns;

    /// <summary>
    /// The table's result is cast to string, so a non-string entry for the id throws
    /// InvalidCastException.
    /// </summary>
    internal static string LookupById(int c) => (string)Resources2.StringTable.GetString(c);

    /// <summary>
    /// The column collection's name indexer returns null when no column has that name, so callers
    /// should check before using the result.
    /// </summary>
    internal static object GetColumnByName(object c, object e) => ((DataGridViewColumnCollection)c)[(string)e];

    internal static void SetColumnHeaderText(object c, object e) => ((DataGridViewColumn)c).HeaderText = (string)e;

    internal static bool AlwaysTrue() => true;

    internal static bool AlwaysFalse() => false;

    internal static void ExecuteStartupStep() => StartupHelper.WarmUp();

    internal static float GetFloatValue() => IconHelper.GetDpiScale();

    /// <summary>
    /// Rows added later copy the template's settings, so a height set on the template applies to
    /// new rows, not existing ones.
    /// </summary>
    internal static object GetRowTemplate(object c) => ((DataGridView)c).RowTemplate;

    internal static int GetRowHeight(object c) => ((DataGridViewRow)c).Height;

    internal static void SetRowHeight(object c, int e) => ((DataGridViewRow)c).Height = e;

    internal static int GetColumnHeadersHeight(object c) => ((DataGridView)c).ColumnHeadersHeight;

    internal static void SetColumnHeadersHeight(object c, int e) => ((DataGridView)c).ColumnHeadersHeight = e;

    /// <summary>
    /// The returned enumerator starts before the first item: call AdvanceEnumerator and read
    /// GetCurrentItem only after it returns true.
    /// </summary>
    internal static object GetBaseEnumerator(object c) => ((BaseCollection)c).GetEnumerator();

    internal static object GetCurrentItem(object c) => ((System.Collections.IEnumerator)c).Current;

    internal static int GetColumnWidth(object c) => ((DataGridViewColumn)c).Width;

    internal static void SetColumnWidth(object c, int e) => ((DataGridViewColumn)c).Width = e;

    internal static bool AdvanceEnumerator(object c) => ((System.Collections.IEnumerator)c).MoveNext();

    /// <summary>
    /// Ends the enumeration or other disposable resource; the object should not be used after this
    /// call.
    /// </summary>
    internal static void DisposeResource(object c) => ((IDisposable)c).Dispose();

    /// <summary>
    /// Delegate.Combine returns a new delegate rather than changing either argument, so the caller
    /// must store the result back into its handler field.
    /// </summary>
    internal static object CombineHandlers(object c, object e) => Delegate.Combine((Delegate)c, (Delegate)e);

    /// <summary>
    /// Returns a new delegate, or null once the last handler is removed, and the caller must store
    /// it back.
    /// </summary>
    internal static object RemoveHandler(object c, object e) => Delegate.Remove((Delegate)c, (Delegate)e);

    internal static bool IsControlVisible(object c) => ((Control)c).Visible;

    internal static object GetGridRows(object c) => ((DataGridView)c).Rows;

    internal static object GetItemsEnumerator(object c) => ((System.Collections.IEnumerable)c).GetEnumerator();

    internal static object GetRowCells(object c) => ((DataGridViewRow)c).Cells;

    /// <summary>
    /// The cell collection's name indexer throws ArgumentException when the grid has no column of
    /// that name.
    /// </summary>
    internal static object GetCellByName(object c, object e) => ((DataGridViewCellCollection)c)[(string)e];

    internal static object GetCellValue(object c) => ((DataGridViewCell)c).Value;

    /// <summary>
    /// Returns the value the cell treats as checked, not the cell's current state; compare
    /// GetCellValue's result with it.
    /// </summary>
    internal static object GetCheckedValue(object c) => ((DataGridViewCheckBoxCell)c).TrueValue;

    internal static object GetTableRows(object c) => ((DataTable)c).Rows;

    internal static object GetCollectionEnumerator(object c) => ((System.Data.InternalDataCollectionBase)c).GetEnumerator();

    /// <summary>
    /// The row's name indexer throws ArgumentException for an unknown column and yields
    /// DBNull.Value, not null, for an empty field.
    /// </summary>
    internal static object GetDataRowField(object c, object e) => ((DataRow)c)[(string)e];

    /// <summary>
    /// Token resolution runs in three steps: this wrapper gets a handle, ConvertHandleToType turns
    /// it into a Type, and AreSameType compares two Types with ==.
    /// </summary>
    internal static RuntimeTypeHandle ResolveTypeHandle(int token) => MetadataTokenResolver.GetTypeHandle(token);

    internal static Type ConvertHandleToType(RuntimeTypeHandle c) => Type.GetTypeFromHandle(c);

    internal static bool AreSameType(Type c, Type e) => c == e;

    internal static bool CheckCondition(object c) => ((DataModels.DataModel)c).Check();

    internal static DialogResult ShowMessageDialog(object c, object e, MessageBoxButtons g, MessageBoxIcon o) => MessageBox.Show((string)c, (string)e, g, o);

    /// <summary>
    /// Starts a progress report that must be closed with EndProgressReport; the returned object is
    /// the one passed to the sub-progress and cancel wrappers.
    /// </summary>
    internal static object BeginProgressReport(object c) => Autodesk.Navisworks.Api.Application.BeginProgress((string)c);

    internal static void BeginSubProgress(object c, double e, object g) => ((Progress)c).BeginSubOperation(e, (string)g);

    internal static void ReportProgressValue(object c, double e) => ColoredItemFinder.ReportProgress(c, e);

    internal static void EndSubProgress(object c) => ((Progress)c).EndSubOperation();

    internal static object GetActiveDocument() => Autodesk.Navisworks.Api.Application.ActiveDocument;

    internal static object GetDocumentModels(object c) => ((Document)c).Models;

    internal static void ResetTemporaryMaterials(object c) => ((DocumentModels)c).ResetAllTemporaryMaterials();

    /// <summary>
    /// Polled between work steps so a cancelled run can stop before EndProgressReport.
    /// </summary>
    internal static bool IsProgressCanceled(object c) => ((Progress)c).IsCanceled;

    internal static bool AreHandlesDifferent(object c, object e) => (NativeHandle)c != (NativeHandle)e;

    internal static bool IsHandleDisposed(object c) => ((NativeHandle)c).IsDisposed;

    internal static void EndProgressReport() => Autodesk.Navisworks.Api.Application.EndProgress();

    internal static void ForwardIssuesEndEvent(object c, object e) => ((UcValidation)c).OnCreatingIssuesEnd((EventArgs)e);

    internal static void ClearCachedState(object c) => AppConfiguration.ResetState(c);

    /// <summary>
    /// Invokes the handler directly; a null handler throws NullReferenceException here.
    /// </summary>
    internal static void InvokeEventHandler(object c, object e, object g) => ((EventHandler)c)(e, (EventArgs)g);

    internal static object GetGroupChildren(object c) => ((GroupItem)c).Children;

    internal static bool IsSavedItemGroup(object c) => ((SavedItem)c).IsGroup;

    internal static object GetSavedItemName(object c) => ((SavedItem)c).DisplayName;

    internal static object GetComApiState() => ComApiBridge.State;

    internal static void RemoveLastSavedView(object c) => ((InwSavedViewsColl)c).RemoveLast();

    /// <summary>
    /// Builds a runtime binder for a dynamic conversion to the given type; the binder is returned
    /// as object for use in a call site.
    /// </summary>
    internal static object CreateConvertAction(CSharpBinderFlags c, Type e, Type g) => Microsoft.CSharp.RuntimeBinder.Binder.Convert(c, e, g);

    /// <summary>
    /// The new row has the table's columns but is not in the table until AddDataRow adds it.
    /// </summary>
    internal static object CreateNewTableRow(object c) => ((DataTable)c).NewRow();

    internal static object GetClashResultName(object c) => ((IClashResult)c).DisplayName;

    internal static void SetDataRowField(object c, object e, object g) => ((DataRow)c)[(string)e] = g;

    internal static object GetFirstCompositeSelection(object c) => ((IClashResult)c).CompositeItemSelection1;

    internal static int GetModelItemCount(object c) => ((ModelItemCollection)c).Count;

    internal static object GetSecondCompositeSelection(object c) => ((IClashResult)c).CompositeItemSelection2;

    internal static ClashResultStatus GetClashResultStatus(object c) => ((IClashResult)c).Status;

    internal static Guid GetSavedItemGuid(object c) => ((SavedItem)c).Guid;

    internal static object GetClashAssignee(object c) => ((IClashResult)c).AssignedTo;

    internal static void AddDataRow(object c, object e) => ((DataRowCollection)c).Add((DataRow)e);

    internal static int GetSavedItemCount(object c) => ((SavedItemCollection)c).Count;

    internal static bool IsCheckBoxChecked(object c) => ((CheckBox)c).Checked;

    /// <summary>
    /// String concatenation treats null as empty, so "a", null, "b" gives "ab".
    /// </summary>
    internal static object ConcatThreeStrings(object c, object e, object g) => (string)c + (string)e + (string)g;

    internal static object GetClashResultCenter(object c) => ((IClashResult)c).Center;

    /// <summary>
    /// Whitespace-only text counts as blank here but not as empty in IsEmptyText: "  " is blank,
    /// not empty.
    /// </summary>
    internal static bool IsBlankText(object c) => string.IsNullOrWhiteSpace((string)c);

    /// <summary>
    /// Trim and ToLower throw NullReferenceException on null input, unlike the null-tolerant checks
    /// around them.
    /// </summary>
    internal static object TrimText(object c) => ((string)c).Trim();

    internal static bool IsEmptyText(object c) => string.IsNullOrEmpty((string)c);

    internal static object ConcatStrings(object c, object e) => (string)c + (string)e;

    internal static bool AreHandlesEqual(object c, object e) => (NativeHandle)c == (NativeHandle)e;

    internal static uint ReadHandleId(object c) => ((IssueModel.Issue)c).GetHandleId();

    /// <summary>
    /// ToLower uses the current culture, so results can differ between machines with different
    /// culture settings.
    /// </summary>
    internal static object ToLowerText(object c) => ((string)c).ToLower();

    /// <summary>
    /// String == compares ordinally and is case-sensitive; two nulls are equal.
    /// </summary>
    internal static bool AreStringsEqual(object c, object e) => (string)c == (string)e;

    internal static bool HasEntryAt(object c, IssueOperationCatalog.IssueOperation e, uint g) => ((IssueModel.Issue)c).HasEntry(e, g);

    internal static void RemoveEntryAt(object c, uint e) => ((IssueModel.Issue)c).RemoveEntry(e);

    internal static bool ContainsEntry(object c, IssueOperationCatalog.IssueOperation e) => ((IssueModel.Issue)c).Contains(e);

    internal static uint GetEntryCount(object c) => ((IssueModel.Issue)c).GetCount();

    internal static object FindEntryByName(object c, object e) => ((ClashAssigneeIndex)c).GetOwner((string)e);

    internal static void SetIssueOwner(object c, uint e) => ((IssueModel.Issue)c).SelectEntry(e);

    internal static void SetEntryFlag(object c, bool e) => ((IssueModel.Issue)c).SetFlag(e);

    internal static void ReleaseEntries(object c) => ((IssueModel.Issue)c).Release();

    internal static object GetComboItems(object c) => ((ComboBox)c).Items;

    /// <summary>
    /// SelectedIndex is -1 when nothing is selected, and passing -1 to GetComboItemAt throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal static int GetSelectedIndex(object c) => ((ListControl)c).SelectedIndex;

    internal static object GetComboItemAt(object c, int e) => ((ComboBox.ObjectCollection)c)[e];

    internal static void InvokeEnableFetch(object c, bool allTests, bool alreadyFetched) => ((UcValidation.EnableFetchDelegate)c)(allTests, alreadyFetched);

    /// <summary>
    /// IndexOf returns -1 when the text is absent; for "abc:def" and ":" it returns 3.
    /// </summary>
    internal static int FindTextIndex(object c, object e) => ((string)c).IndexOf((string)e);

    /// <summary>
    /// For "abc:def", SubstringFrom(s, 4) gives "def", while a start of -1 from a failed search
    /// throws.
    /// </summary>
    internal static object SubstringFrom(object c, int e) => ((string)c).Substring(e);

    /// <summary>
    /// For "abc:def", SubstringRange(s, 0, 3) gives "abc"; the start plus the length must not pass
    /// the end of the string.
    /// </summary>
    internal static object SubstringRange(object c, int e, int g) => ((string)c).Substring(e, g);

    internal static void ClearStringList(object c) => ((GuidData.ClashGuidCollection)c).Clear();

    /// <summary>
    /// DataGridViewBand is the base of both rows and columns, so this reads the Tag of either.
    /// </summary>
    internal static object GetBandTag(object c) => ((DataGridViewBand)c).Tag;

    internal static void AddStringItem(object c, object e) => ((GuidData.ClashGuidCollection)c).Add((string)e);

    internal static void AssignStringList(object c, object e) => ((BcfModel.DataModel)c).AssignGuids((GuidData.ClashGuidCollection)e);

    /// <summary>
    /// The typed enumerator follows the same protocol: advance with AdvanceNestedEnumerator before
    /// reading GetNestedCurrent.
    /// </summary>
    internal static object GetStringListItems(object c) => ((GuidData.ClashGuidCollection)c).GetEnumerator();

    internal static object GetNestedCurrent(object c) => ((GuidData.ClashGuidCollection.ClashGuidEnumerator)c).Current;

    internal static bool AdvanceNestedEnumerator(object c) => ((GuidData.ClashGuidCollection.ClashGuidEnumerator)c).MoveNext();

    /// <summary>
    /// Like ForwardIssuesEndEvent, this raises the control's issue-creation notification on the
    /// given instance.
    /// </summary>
    internal static void ForwardIssuesStartEvent(object c, object e) => ((UcValidation)c).OnCreatingIssuesStart((EventArgs)e);

    internal static void ResetLocalState() => ColoredItemFinder.BeginClashDetectiveImport();

    internal static void FinishRunStep() => ClashOverlayPlugin.EnableOverlay();
  }
}
