/*
 * Gives callers one static entry point to a native analytics layer, and every method forwards its
 * arguments to AnalyticsInterop. The methods that pass strings or a project value then check
 * AnalyticsInterop.PendingExceptionState and throw the exception it holds, so an error left
 * pending by the native call reaches the caller as a managed exception. Start, Stop, OptOut and
 * IsEnabled make no such check.
 */
using System.Runtime.CompilerServices;
using BimCollab.Analytics2;

public class Analytics
{
    [method: MethodImpl(MethodImplOptions.NoInlining)]
    public static void CreateConfig(AnalyticsProject project, string settingsPath)
    {
        // The enum crosses as its int value, so renumbering AnalyticsProject members changes what
        // is sent.
        AnalyticsInterop.CreateConfig((int) project, settingsPath);
        if (AnalyticsInterop.PendingExceptionState.Pending)
            throw AnalyticsInterop.PendingExceptionState.Retrieve();
    }

    [method: MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetProductData(
      string language,
      string productName,
      string version,
      string buildNumber)
    {
        AnalyticsInterop.SetProductData(language, productName, version, buildNumber);
        if (AnalyticsInterop.PendingExceptionState.Pending)
            throw AnalyticsInterop.PendingExceptionState.Retrieve();
    }

    [method: MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetProductEdition(string productName)
    {
        AnalyticsInterop.SetProductEdition(productName);
        if (AnalyticsInterop.PendingExceptionState.Pending)
            throw AnalyticsInterop.PendingExceptionState.Retrieve();
    }

    [method: MethodImpl(MethodImplOptions.NoInlining)]
    public static void Start() => AnalyticsInterop.Start();

    [method: MethodImpl(MethodImplOptions.NoInlining)]
    public static void Stop() => AnalyticsInterop.Stop();

    [method: MethodImpl(MethodImplOptions.NoInlining)]
    public static void OptOut() => AnalyticsInterop.OptOut();

    [method: MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsEnabled() => AnalyticsInterop.IsEnabled();

    [method: MethodImpl(MethodImplOptions.NoInlining)]
    public static void TrackEvent(string category, string eventName)
    {
        AnalyticsInterop.TrackEvent(category, eventName);
        if (AnalyticsInterop.PendingExceptionState.Pending)
            throw AnalyticsInterop.PendingExceptionState.Retrieve();
    }
}
