// Stands in for the plug-in's obfuscator run-time helpers that the linked module proxies call
// (string table lookups, start-up warm-up, instance registration), in their plainest form.
namespace Resources2
{
    internal static class StringTable
    {
        internal static string GetString(int id) => id.ToString();
        internal static string vA9XjEQSm35(int id) => GetString(id);
    }
}

namespace App.Startup
{
    internal static class StartupHelper
    {
        internal static void WarmUp() { }
    }
}
