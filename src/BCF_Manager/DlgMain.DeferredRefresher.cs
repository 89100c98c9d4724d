/*
 * Wraps a DlgMain as an IRunnable so that Run calls the dialog's panel_main_Scroll handler. The
 * dialog reference is fixed at construction.
 */
using Autodesk.Navisworks.Api.DocumentParts;

using Execution;

namespace BCF_Manager;

public partial class DlgMain
{

  internal class DeferredRefresher : IRunnable
  {
    readonly DlgMain _dlgMain;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public DeferredRefresher( DlgMain dlgMain ) => _dlgMain = dlgMain;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Run() => _dlgMain.panel_main_Scroll();
  } // DeferredRefresher
}
