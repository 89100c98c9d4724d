using System;

namespace BCF_Manager;

public partial class DlgMain
{
  /// <summary>
  /// <para/> Event args to relay a splitter distance.
  /// </summary>
  internal class CommandEventArgs : EventArgs
  {
    public int SplitterDistance
    {
      get;
      private set;
    }

    /// <summary>
    /// The sender is not stored; only the distance is carried to handlers.
    /// </summary>
    public CommandEventArgs( object sender, int distance ) => SplitterDistance = distance;
  } // CommandEventArgs
} // DlgMain
