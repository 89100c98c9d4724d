/*
 * Connection test outcomes; Undefined is -1, so default(TestConnectionResult) is
 * testConnectionResultOk, not undefined.
 */
namespace ConnectionTesting
{
    internal enum TestConnectionResult
    {
        testConnectionResultOk = 0,
        testConnectionResultProxyAuthorizationFailed = 2,
        testConnectionResultProxyConnectFailed = 1,
        testConnectionResultServerConnectFailed = 3,
        testConnectionResultUndefined = -1,
        testConnectionResultUnknownError = 4
    }
}
