/*
 * Static helpers for IssueApprovalTask that cast the given object to DlgMain, then read the
 * selected issue index or refresh the issue view.
 */
using System.Windows.Forms;

using Execution;

namespace BCF_Manager;

public partial class DlgMain
{
  internal partial class IssueApprovalTask : IRunnable
  {

    /// <summary>
    /// Passing anything but a DlgMain throws InvalidCastException at the cast.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static uint GetCurrentIndex( object dlgMain )
    {
      return ((DlgMain)dlgMain).GetSelectedIssueIndex();
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void ResetCurrent( object dlgMain )
    {
      ((DlgMain)dlgMain).RefreshIssueView3();
    }
  } // IssueApprovalTask
}
