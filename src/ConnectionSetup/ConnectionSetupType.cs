/*
 * Setup types; connectionSetupTypeUnknown is 0 and therefore the default.
 */
namespace ConnectionSetup
{
    internal enum ConnectionSetupType
    {
        connectionSetupTypeActive = 2,
        connectionSetupTypeNotSupported = 3,
        connectionSetupTypePassive = 1,
        connectionSetupTypeUnknown = 0
    }
}
