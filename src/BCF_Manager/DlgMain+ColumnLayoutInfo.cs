/*
 * Holds sizing data for one issue column.
 */
using System;

using Autodesk.Navisworks.Api.Clash;

namespace BCF_Manager;

public partial class DlgMain
{
  private class ColumnLayoutInfo
  {
    public uint HeaderOptimalWidth;
    public uint CellOptimalWidth;
    public uint CellOptimalChars;
    public bool Growable;


    /// <summary>
    /// The wider of header and cell, never below MIN_ISSUE_COLUMN_WIDTH_PX; for example, header 40
    /// and cell 120 give 120.
    /// </summary>
    public uint OptimalWidth => Math.Max( DlgMain.MIN_ISSUE_COLUMN_WIDTH_PX, Math.Max( HeaderOptimalWidth, CellOptimalWidth ) );


    public ColumnLayoutInfo()
    {
    }
  }
} // DlgMain
