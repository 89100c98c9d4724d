using System;

namespace BCF_Manager;

public partial class DlgMain
{
  /// <summary>
  /// <para/> Event args that carry an enabled state.
  /// </summary>
  internal class EnabledChangedArgs : EventArgs
  {
    public bool Enabled
    {
      get;
      // The value is set once in the constructor and read-only to handlers.
      private set;
    }

    public EnabledChangedArgs( bool enabled ) => Enabled = enabled;

  } // EnabledChangedArgs
} // DlgMain
