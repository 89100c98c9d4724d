// The obfuscator's run-time helpers that the code calls: hidden-string tables and start-up hooks.
// The hidden strings are not decoded: each id gives a neutral token (the id as text), the same
// token for the same id. Every table name below calls Resources2.StringTable.GetString.
using System;
using System.Globalization;

namespace Resources2
{
    internal static class StringTable
    {
        internal static string GetString(int id) => id.ToString(CultureInfo.InvariantCulture);
        internal static string Get(int id) => GetString(id);
        internal static object GetValueByIndex(int id) => GetString(id);
    }
}

namespace ResourceHost
{
    internal static class ResourceLookup
    {
        internal static string GetString(int id) => Resources2.StringTable.GetString(id);
    }
}

namespace ResourceLookup
{
    internal static class ResourceLookup
    {
        internal static string Lookup(int id) => Resources2.StringTable.GetString(id);
    }

    internal static class ResourceStrings
    {
        internal static string GetString(int id) => Resources2.StringTable.GetString(id);
    }
}

internal static class ResourceStrings
{
    internal static class ResourceProvider
    {
        internal static string GetString(int id) => Resources2.StringTable.GetString(id);
    }
}

// Start-up hooks the obfuscator put at the head of methods: nothing is left for them to do.
namespace App.Startup
{
    internal static class StartupHelper
    {
        internal static void WarmUp() { }
    }
}

namespace InitializerHost
{
    internal static class Bootstrapper
    {
        internal static void Initialize() => App.Startup.StartupHelper.WarmUp();
        internal static void RunStartupWarmUp() => App.Startup.StartupHelper.WarmUp();
    }
}

namespace Bootstrap
{
    internal static class Bootstrap
    {
        internal static void Initialize() => App.Startup.StartupHelper.WarmUp();
    }
}

namespace ErrorHandling
{
    internal static class ErrorHandler
    {
        internal static void RunStartupHook() => App.Startup.StartupHelper.WarmUp();
    }
}

// Type lookups by the original build's metadata tokens. Those tokens name no type of this build;
// the callers use the type as a lock object, so one fixed type serves every token.
namespace App.Metadata
{
    internal static class MetadataTokenResolver
    {
        internal static RuntimeTypeHandle GetTypeHandle(int token) => typeof(MetadataTokenResolver).TypeHandle;
    }
}

namespace TypeHandles
{
    internal static class HandleResolver
    {
        internal static RuntimeTypeHandle ResolveTypeHandle(int token) => App.Metadata.MetadataTokenResolver.GetTypeHandle(token);
    }
}

namespace TokenHost
{
    internal static class TokenResolver
    {
        internal static RuntimeTypeHandle ResolveTypeHandleByToken(int token) => App.Metadata.MetadataTokenResolver.GetTypeHandle(token);
    }
}
