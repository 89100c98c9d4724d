namespace AppMetadata {
  using System;
  using ReaderErrors;

  /// <summary>
  /// About manager.
  /// </summary>
  class VersionInfo {
    /// <summary>
    /// Gets version string.
    /// </summary>
    public static String sDisplayVersion = (String)Resources2.StringTable.GetString(85914);

    /// <summary>
    /// Gets copyrights string.
    /// </summary>
    public static String sDisplayCopyRight = (String)Resources2.StringTable.GetString(85924);
  }
}
