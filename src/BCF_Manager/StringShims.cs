// Per-class helpers the pieces call: hidden strings by id (a token, see ObfuscatorRuntime.cs)
// and texts of the language file by key.
namespace BCF_Manager
{
    partial class IssueFilterView
    {
        internal static string FetchConfigValue(int id) => Resources2.StringTable.GetString(id);
        internal static string GetLocalizedText(object key) => PRIVIVEX.Localization.GetText((string)key);
    }

    partial class UcFromSavedViewpoint
    {
        internal static string GetResourceString(int id) => Resources2.StringTable.GetString(id);
        internal static string GetLocalizedText(object key) => PRIVIVEX.Localization.GetText((string)key);
    }
}

namespace Dialogs
{
    partial class ProjectConnectForm
    {
        internal static string DecodeString(int id) => Resources2.StringTable.GetString(id);
    }
}

namespace IssueEditor
{
    partial class IssueEditForm
    {
        internal static string GetResourceString(int id) => Resources2.StringTable.GetString(id);
        internal static string EncodedString(int id) => Resources2.StringTable.GetString(id);
        internal static string GetLocalizedText(object key) => PRIVIVEX.Localization.GetText((string)key);
    }
}
