/*
 * Lists the BCF versions in ascending order, with 0 meaning no BCF.
 */
namespace Versioning
{
    internal enum BcfVersion
    {
        bcfVersion_no_bcf,          // (0)
        bcfVersion_1_0,             // (1)
        bcfVersion_1_1,             // (2)
        bcfVersion_2_0,             // (3)
        bcfVersion_2_1,             // (4)
    }
}
