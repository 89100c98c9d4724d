/*
 * Limit kinds: on/off or numeric, with unknown as 0.
 */
namespace FeatureLimits
{
    internal enum FeatureLimitType
    {
        featureLimitTypeNumber = 2,
        featureLimitTypeOnOff = 1,
        featureLimitTypeUnknown = 0
    }
}
