/*
 * Update outcomes. EditStore passes any name other than Success back as the error code.
 */
namespace Shared.Settings
{
    /// <summary>Outcome of updating a store.</summary>
    public enum StoreUpdateResult
    {
        Success = 0,
        InvalidInput = 1,
        NotFound = 2,
        InvalidName = 3,
        DuplicateName = 4,
        PersistenceFailed = 5
    }
}
