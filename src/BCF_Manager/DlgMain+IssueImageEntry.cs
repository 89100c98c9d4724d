/*
 * Pairs an issue index with a cached image index and a deletion flag, which the constructor starts
 * as false.
 */
namespace BCF_Manager
{
  public partial class DlgMain
  {
    private struct IssueImageEntry
    {
      public uint IssueIndex;

      public int CachedImageIndex;

      public bool IsDeleted;

      public IssueImageEntry( uint issueIndex, int cachedImageIndex )
      {
        IssueIndex = issueIndex;
        CachedImageIndex = cachedImageIndex;
        IsDeleted = false;
      }
    }
  } // DlgMain
} // BCF_Manager
