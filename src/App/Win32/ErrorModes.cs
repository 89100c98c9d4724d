namespace App.Win32;

/// <summary>
/// Members are bit flags meant to be combined with bitwise OR.
/// </summary>
[System.Flags]
internal enum ErrorModes : uint
{
    /// <summary>
    /// Zero sets no flag.
    /// </summary>
    SYSTEM_DEFAULT = 0x0,
    SEM_FAILCRITICALERRORS = 0x0001,
    SEM_NOALIGNMENTFAULTEXCEPT = 0x0004,
    SEM_NOGPFAULTERRORBOX = 0x0002,
    SEM_NOOPENFILEERRORBOX = 0x8000
}
