namespace PRIVIVEX
{
    public static partial class Localization
    {
        // Logged when an assignee list is asked for while the web service is off.
        public const string ERR_Auth_Result = "Not signed in: the web service is off";
    }
}
