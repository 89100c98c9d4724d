/*
 * Connection modes; connectModeUnknown is 0 and the default, the auto modes are 1 to 3 and the
 * versioned ones 4 to 6.
 */
namespace ConnectModes
{
    internal enum ConnectMode
    {
        connectModeBcfApi10Basic = 4,
        connectModeBcfApi21Basic = 5,
        connectModeBcfApi21Extended = 6,
        connectModeBcfApiAuto = 1,
        connectModeBcfApiAutoBasic = 2,
        connectModeBcfApiAutoExtended = 3,
        connectModeUnknown = 0
    }
}
