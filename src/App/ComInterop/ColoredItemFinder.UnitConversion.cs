/*
 * Converts lengths between Navisworks Units values and performs actions on the active document
 * through the Navisworks .NET and COM APIs: reading display units, showing or hiding model items,
 * tracking changes to the model collection, and exporting a snapshot of the active view.
 * ConvertUnits is a pure lookup that touches no shared state. OnModelCollectionChanged and
 * RefreshModelCollection share the static isModelCollectionChanged flag. The handler only marks
 * work as pending, and a later refresh does the caching and clears the flag when it succeeds.
 * ExportSnapshot first fills an IO plugin's option vector from the current view size, then drives
 * that same plugin to write the snapshot file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.DocumentParts;
using Autodesk.Navisworks.Api.Interop.ComApi;
using App.Configuration;

namespace App.ComInterop
{
    internal partial class ColoredItemFinder
    {
        /// <summary>
        /// Converts g from unit c to unit e with a nested switch, first on the source unit and then
        /// on the target. Each case either multiplies by the number of target units per source unit
        /// or divides by the number of source units per target unit. The factors are rounded
        /// constants, so converting a value there and back may not give exactly the starting value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ConvertUnits(Units c, Units e, double g)
        {
            // Equal units return g untouched, before any factor is applied, so the identity case
            // has no rounding loss and needs no case in the inner switches.
            if (c == e)
                return g;

            switch (c)
            {
                // Worked example: 10 inches to centimeters is 10 / 0.3937 ≈ 25.4, dividing by the
                // inches-per-centimeter factor.
                case Units.Inches:
                    switch (e)
                    {
                        case Units.Centimeters:
                            return g / 0.3937;
                        case Units.Feet:
                            return g * 0.083333;
                        case Units.Kilometers:
                            return g / 39370.0;
                        case Units.Meters:
                            return g / 39.37;
                        case Units.Microinches:
                            return g * 1000000.0;
                        case Units.Micrometers:
                            return g / 3.937E-05;
                        case Units.Miles:
                            return g * 1.5783E-05;
                        case Units.Millimeters:
                            return g / 0.03937;
                        case Units.Mils:
                            return g * 1000.0;
                        case Units.Yards:
                            return g * 0.027778;
                    }
                    // The break is reached only when e is not one of the listed targets, which
                    // drops control to the final return 0.0.
                    break;
                case Units.Millimeters:
                    switch (e)
                    {
                        case Units.Centimeters:
                            return g / 10.0;
                        case Units.Feet:
                            return g * 0.0032808;
                        case Units.Inches:
                            return g * 0.03937;
                        case Units.Kilometers:
                            return g / 1000000.0;
                        case Units.Meters:
                            return g / 1000.0;
                        case Units.Microinches:
                            return g * 39370.0;
                        case Units.Micrometers:
                            return g / 0.001;
                        case Units.Miles:
                            return g * 6.2137E-07;
                        case Units.Mils:
                            return g * 39.3700787;
                        case Units.Yards:
                            return g * 0.0010936;
                    }
                    break;
                // Worked example: 2 meters to feet is 2 * 3.2808 = 6.5616.
                case Units.Meters:
                    switch (e)
                    {
                        case Units.Centimeters:
                            return g / 0.01;
                        case Units.Feet:
                            return g * 3.2808;
                        case Units.Inches:
                            return g * 39.37;
                        case Units.Kilometers:
                            return g / 1000.0;
                        case Units.Microinches:
                            return g * 39370000.0;
                        case Units.Micrometers:
                            return g / 1E-06;
                        case Units.Miles:
                            return g * 0.00062137;
                        case Units.Millimeters:
                            return g / 0.001;
                        case Units.Mils:
                            return g * 39370.078740157;
                        case Units.Yards:
                            return g * 1.0936;
                    }
                    break;
                // Every microinch factor is a millionth of the matching inch factor; for example,
                // 1000000 microinches to inches is 1000000 * 1E-06 = 1.
                case Units.Microinches:
                    switch (e)
                    {
                        case Units.Centimeters:
                            return g / 393700.0;
                        case Units.Feet:
                            return g * 8.3333E-08;
                        case Units.Inches:
                            return g * 1E-06;
                        case Units.Kilometers:
                            return g / 39370000000.0;
                        case Units.Meters:
                            return g / 39370000.0;
                        case Units.Micrometers:
                            return g / 39.37;
                        case Units.Miles:
                            return g * 1.5783E-11;
                        case Units.Millimeters:
                            return g / 39370.0;
                        case Units.Mils:
                            return g * 0.001;
                        case Units.Yards:
                            return g * 2.7778E-08;
                    }
                    break;
                case Units.Centimeters:
                    switch (e)
                    {
                        case Units.Feet:
                            return g * 0.032808;
                        case Units.Inches:
                            return g * 0.3937;
                        case Units.Kilometers:
                            return g / 100000.0;
                        case Units.Meters:
                            return g / 100.0;
                        case Units.Microinches:
                            return g * 393700.0;
                        case Units.Micrometers:
                            return g / 0.0001;
                        case Units.Miles:
                            return g * 6.2137E-06;
                        case Units.Millimeters:
                            return g / 0.1;
                        case Units.Mils:
                            return g * 393.7007874016;
                        case Units.Yards:
                            return g * 0.010936;
                    }
                    break;
                // The Feet branch reuses the meter-to-feet factor as a divisor, so 10 feet to
                // meters is 10 / 3.2808 ≈ 3.048.
                case Units.Feet:
                    switch (e)
                    {
                        case Units.Meters:
                            return g / 3.2808;
                        case Units.Centimeters:
                            return g / 0.032808;
                        case Units.Millimeters:
                            return g / 0.0032808;
                        case Units.Inches:
                            return g * 12.0;
                        case Units.Yards:
                            return g * 0.33333;
                        case Units.Kilometers:
                            return g / 3280.8;
                        case Units.Miles:
                            return g * 0.00018939;
                        case Units.Micrometers:
                            return g / 3.2808E-06;
                        case Units.Mils:
                            return g * 12000.0;
                        case Units.Microinches:
                            return g * 12000000.0;
                    }
                    break;
                // The Mils branch uses only multiplication; for example, 2 mils to micrometers is
                // 2 * 25.4 = 50.8.
                case Units.Mils:
                    switch (e)
                    {
                        case Units.Centimeters:
                            return g * 0.00254;
                        case Units.Feet:
                            return g * 8.333333333E-05;
                        case Units.Inches:
                            return g * 0.001;
                        case Units.Kilometers:
                            return g * 2.54E-08;
                        case Units.Meters:
                            return g * 2.54E-05;
                        case Units.Microinches:
                            return g * 1000.0;
                        case Units.Micrometers:
                            return g * 25.4;
                        case Units.Miles:
                            return g * 1.57E-08;
                        case Units.Millimeters:
                            return g * 0.0254;
                        case Units.Yards:
                            return g * 2.777E-05;
                    }
                    break;
                case Units.Micrometers:
                    switch (e)
                    {
                        case Units.Centimeters:
                            return g / 10000.0;
                        case Units.Feet:
                            return g * 3.2808E-06;
                        case Units.Inches:
                            return g * 3.937E-05;
                        case Units.Kilometers:
                            return g / 1000000000.0;
                        case Units.Meters:
                            return g / 1000000.0;
                        case Units.Microinches:
                            return g * 39.37;
                        case Units.Miles:
                            return g * 6.2137E-10;
                        case Units.Millimeters:
                            return g / 1000.0;
                        case Units.Mils:
                            return g * 0.03937007874;
                        case Units.Yards:
                            return g * 1.0936E-06;
                    }
                    break;
                case Units.Yards:
                    switch (e)
                    {
                        case Units.Centimeters:
                            return g / 0.010936;
                        case Units.Feet:
                            return g * 3.0;
                        case Units.Inches:
                            return g * 36.0;
                        case Units.Kilometers:
                            return g / 1093.6;
                        case Units.Meters:
                            return g / 1.0936;
                        case Units.Microinches:
                            return g * 36000000.0;
                        case Units.Micrometers:
                            return g / 1.0936E-06;
                        case Units.Miles:
                            return g * 0.00056818;
                        case Units.Millimeters:
                            return g / 0.0010936;
                        case Units.Mils:
                            return g * 36000.0;
                    }
                    break;
                // Worked example: 1 mile to kilometers is 1 / 0.62137 ≈ 1.609.
                case Units.Miles:
                    switch (e)
                    {
                        case Units.Meters:
                            return g / 0.00062137;
                        case Units.Centimeters:
                            return g / 6.2137E-06;
                        case Units.Millimeters:
                            return g / 6.2137E-07;
                        case Units.Feet:
                            return g * 5280.0;
                        case Units.Inches:
                            return g * 63360.0;
                        case Units.Yards:
                            return g * 1760.0;
                        case Units.Kilometers:
                            return g / 0.62137;
                        case Units.Micrometers:
                            return g / 6.2137E-10;
                        case Units.Mils:
                            return g * 63360000.0;
                        case Units.Microinches:
                            return g * 63360000000.0;
                    }
                    break;
                // Metric targets are reached by dividing by their size in kilometers; for example,
                // 3 km to meters is 3 / 0.001 = 3000.
                case Units.Kilometers:
                    switch (e)
                    {
                        case Units.Meters:
                            return g / 0.001;
                        case Units.Centimeters:
                            return g / 1E-05;
                        case Units.Millimeters:
                            return g / 1E-06;
                        case Units.Feet:
                            return g * 3280.8;
                        case Units.Inches:
                            return g * 39370.0;
                        case Units.Yards:
                            return g * 1093.6;
                        case Units.Miles:
                            return g * 0.62137;
                        case Units.Micrometers:
                            return g / 1E-09;
                        case Units.Mils:
                            return g * 39370078.7402;
                        case Units.Microinches:
                            return g * 39370000000.0;
                    }
                    break;
            }
            // Reached when c is not one of the eleven handled units or when the inner switch
            // breaks. The method returns 0.0 rather than g, and a real input of zero also converts
            // to 0.0, so callers cannot tell the two cases apart from the result.
            return 0.0;
        }

        /// <summary>
        /// Overwrites the caller's variable with whatever GetDisplayUnitSettings returns; the
        /// incoming value of c is never read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReadDocumentUnits(ref Units c)
        {
            c = GetDisplayUnitSettings();
        }

        /// <summary>
        /// Unhides every item in every model of the active document. The current selection is
        /// cleared first, and the enumerator is disposed even if an unhide call throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowAllModelItems()
        {
            Document c = (Document)GetActiveDocument();
            DocumentModels documentModels = (DocumentModels)GetDocumentModels(c);
            // The selection is cleared before any visibility change, so no items stay selected
            // once the whole scene is shown again.
            ClearSelection(GetCurrentSelection(c));
            IEnumerator<Model> enumerator = documentModels.GetEnumerator();
            try
            {
                while (MoveNextItem(enumerator))
                {
                    // Starting from each model's root item, GetDescendantsAndSelf covers that
                    // model's entire tree, root included, and SetHidden(false) makes all of it
                    // visible again.
                    ModelItemEnumerableCollection showableItems = (ModelItemEnumerableCollection)GetDescendantsAndSelf(GetRootItem(enumerator.Current));
                    ((DocumentModels)GetDocumentModels(c)).SetHidden(showableItems, false);
                }
            }
            finally
            {
                // The finally block disposes the model enumerator even when an exception leaves
                // the loop early.
                if (enumerator != null)
                {
                    DisposeEnumerator(enumerator);
                }
            }
        }

        /// <summary>
        /// The first parameter is cast to IEnumerable&lt;ModelItem&gt;. Any other object type
        /// throws InvalidCastException before anything is hidden. The items are hidden through the
        /// active document's model collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HideModelItems(object c, bool e)
        {
            ((DocumentModels)GetDocumentModels(GetActiveDocument())).SetHidden((IEnumerable<ModelItem>)c, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetModelsVisibility(bool c)
        {
            // Chains the active document, its current selection and the selected items through
            // ResolveWrapped, and passes the result with c to SetFlag.
            SetFlag(ResolveWrapped(GetSelectedItems(GetCurrentSelection(GetActiveDocument()))), c);
        }

        /// <summary>
        /// Has the (sender, args) shape of an event handler. It only raises the flag, so the
        /// handler stays cheap and the caching work is left to RefreshModelCollection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OnModelCollectionChanged(object c, object e)
        {
            isModelCollectionChanged = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RefreshModelCollection()
        {
            // Returns at once when nothing has changed, so the cursor is not touched and no
            // caching runs.
            if (!isModelCollectionChanged)
                return;

            // The wait cursor is shown only while CacheModelEntries processes the GUIDs returned
            // by GetChangedModelGuids.
            SetCurrentCursor(GetWaitCursor());
            // The flag is cleared only when CacheModelEntries reports success. Otherwise it stays
            // true, and the next call retries the caching.
            if (CacheModelEntries(GetChangedModelGuids()))
            {
                isModelCollectionChanged = false;
            }
            // The default cursor is restored whether caching succeeded or not.
            SetCurrentCursor(GetDefaultCursor());
        }

        /// <summary>
        /// c is combined with AppConfiguration.FILE_SNAPSHOT to form the output path. The plugin's
        /// options are set before the file is written, and failures are handed to ReleaseHandle
        /// rather than thrown to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExportSnapshot(object c)
        {
            object document = GetActiveDocument();
            // The COM state is cast to InwOpState10 for its IO plugin methods. The same string,
            // looked up by id 17604, names the plugin here and in DriveIOPlugin, so the options
            // edited below belong to the plugin that is driven.
            InwOpState10 inwOpState = (InwOpState10)GetComApiState();
            InwOaPropertyVec ioPluginOptions = inwOpState.GetIOPluginOptions((string)GetLocalizedStringById(17604));
            // Width and height are read once from the active view before the loop, so the exported
            // size matches the view at the time of the call.
            int width = GetViewWidth(GetActiveView(document));
            int height = GetViewHeight(GetActiveView(document));

            // The loop edits the plugin's property vector in place. That vector is later passed to
            // DriveIOPlugin, so these edits take effect only because it is the same object.
            IEnumerator enumerator = ioPluginOptions.Properties().GetEnumerator();
            try
            {
                while (MoveNextItem(enumerator))
                {
                    InwOaProperty val = (InwOaProperty)GetEnumeratorCurrent(enumerator);
                    // Properties are matched by name against localized strings. Each property gets
                    // at most one of the three assignments, and any property that matches none
                    // keeps its default value.
                    if (StringEquals(val.name, GetLocalizedStringById(17628)))
                    {
                        val.value = GetLocalizedStringById(17670);
                    }
                    else if (StringEquals(val.name, GetLocalizedStringById(17694)))
                    {
                        val.value = width;
                    }
                    else if (StringEquals(val.name, GetLocalizedStringById(17734)))
                    {
                        val.value = height;
                    }
                }
            }
            finally
            {
                // A non-generic IEnumerator need not implement IDisposable, so it is disposed only
                // when the as-cast succeeds.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    DisposeEnumerator(disposable);
                }
            }

            string snapshotPath = (string)CombinePath(c, AppConfiguration.FILE_SNAPSHOT);
            // Any existing file at the path is deleted first. A failed delete is passed to
            // ReleaseHandle and not rethrown, so the export is still attempted.
            if (FileExists(snapshotPath))
            {
                try
                {
                    DeleteFile(snapshotPath);
                }
                catch (Exception ex2)
                {
                    ReleaseHandle(ex2);
                }
            }

            try
            {
                // Runs the plugin with the configured options to write to snapshotPath. An
                // exception is passed to ReleaseHandle and not rethrown, so the caller gets no
                // signal that the export failed.
                inwOpState.DriveIOPlugin((string)GetLocalizedStringById(17604), snapshotPath, ioPluginOptions);
            }
            catch (Exception ex)
            {
                ReleaseHandle(ex);
            }
        }
    }
}
