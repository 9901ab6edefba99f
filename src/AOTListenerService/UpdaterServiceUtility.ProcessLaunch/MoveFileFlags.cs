using System;

namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// Contains flags that specify how to move a file or directory.
    /// </summary>
    [Flags]
    public enum MoveFileFlags
    {
        /// <summary>
        /// Default value, performs a simple move (or rename) operation.
        /// </summary>
        None = 0,

        /// <summary>
        /// Replaces an existing file or directory if it already exists at the destination.
        /// </summary>
        ReplaceExisting = 0x1,

        /// <summary>
        /// Enables the move operation between different volumes by copying the file
        /// and then deleting the original if the move succeeds.
        /// </summary>
        CopyAllowed = 0x2,

        /// <summary>
        /// Delays the move operation until the system is restarted.
        /// </summary>
        DelayUntilReboot = 0x4,

        /// <summary>
        /// Ensures that the move operation only returns after the file has been
        /// completely written to the destination volume.
        /// </summary>
        WriteThrough = 0x8,

        /// <summary>
        /// Creates a hardlink instead of moving the file.
        /// </summary>
        CreateHardlink = 0x10,

        /// <summary>
        /// Fails if the file cannot be tracked.
        /// </summary>
        FailIfNotTrackable = 0x20,
    }
}
