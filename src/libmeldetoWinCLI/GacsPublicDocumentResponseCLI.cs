/*
 * Converts native public-document data into managed objects. MigrationUrlCLI and GacsUrlInfoCLI
 * are copied out of native memory by FromNative and then compare by value.
 * GacsPublicDocumentResponseCLI holds a heap-allocated shared-pointer handle and calls native
 * getters by vtable slot. It caches the URL and migration info wrappers and converts strings and
 * flags again on every read. After Dispose, every property throws InvalidOperationException.
 */
using SolneNor.CLI;
using QuaveLio.CLI;
using std;
using System;
using System.Collections.Generic;

namespace MeldeTo.CLI
{
    public class MigrationUrlCLI
    {
        private DateTime m_storeFrontValidUntil;

        private string m_url;

        public MigrationUrlCLI(DateTime storeFrontValidUntil, string url)
        {
            // Only the URL is checked, because the DateTime field is a value type.
            if (url == null)
            {
                throw new ArgumentNullException(nameof(url));
            }
            m_storeFrontValidUntil = storeFrontValidUntil;
            m_url = url;
        }

        public DateTime StoreFrontValidUntil => m_storeFrontValidUntil;
        public string Url => m_url;

        public override string ToString()
        {
            string result = string.Format("MigrationUrl: Url={0}, ValidUntil={1}", m_url, m_storeFrontValidUntil);
            GC.KeepAlive(this);
            return result;
        }

        public override bool Equals(object? obj)
        {
            MigrationUrlCLI? other = obj as MigrationUrlCLI;
            if (other == null)
            {
                return false;
            }

            // DateTime equality compares ticks and ignores Kind, and URLs compare ordinally, so
            // letter case counts.
            var result = m_storeFrontValidUntil == other.m_storeFrontValidUntil && string.Equals(m_url, other.m_url, StringComparison.Ordinal);
            GC.KeepAlive(this);
            return result;
        }

        public override int GetHashCode()
        {
            // Example: if the date hashes to 9 and the URL to 5, then (9 + 391) * 23 + 5 gives
            // 9205. A null URL contributes 0.
            var hashCode = m_storeFrontValidUntil.GetHashCode() + 391;
            hashCode = hashCode * 23 + (m_url != null ? m_url.GetHashCode() : 0);
            GC.KeepAlive(this);
            return hashCode;
        }

        // Static factory method
        public static unsafe MigrationUrlCLI FromNative(MigrationUrl* nativeMigrationUrl)
        {
            // Reads the time point at offset 0 and the URL string at offset 8 of the native
            // record.
            var storeFrontValidUntil = NativeModule.ConvertTimePointToDateTime((std.chrono.SystemTimePoint*)nativeMigrationUrl);
            var url = NativeModule.ToManagedString((std.NativeString*)((byte*)nativeMigrationUrl + 8));
            return new MigrationUrlCLI(storeFrontValidUntil, url);
        }
    }

    public class GacsUrlInfoCLI
    {
        private string m_name;
        private List<MigrationUrlCLI> m_migrationUrls;

        /// <summary>
        /// A null name is stored as an empty string, so Name never returns null; a null list throws
        /// instead.
        /// </summary>
        public GacsUrlInfoCLI(string name, List<MigrationUrlCLI> migrationUrls)
        {
            if (migrationUrls == null)
            {
                throw new ArgumentNullException(nameof(migrationUrls));
            }
            m_name = name ?? string.Empty;
            m_migrationUrls = migrationUrls;
        }

        public string Name => m_name;
        public List<MigrationUrlCLI> MigrationUrls => m_migrationUrls;

        // Override ToString for debugging purposes
        public override string ToString()
        {
            string result = string.Format("GacsUrlInfo: Name={0}, MigrationUrls.Count={1}", m_name, m_migrationUrls.Count);
            GC.KeepAlive(this);
            return result;
        }

        // Override Equals for value equality
        public override bool Equals(object? obj)
        {
            GacsUrlInfoCLI? other = obj as GacsUrlInfoCLI;
            if (other == null)
            {
                return false;
            }

            // Names compare ordinally and case-sensitively.
            if (!string.Equals(m_name, other.m_name, StringComparison.Ordinal))
            {
                GC.KeepAlive(this);
                return false;
            }

            if (m_migrationUrls.Count != other.m_migrationUrls.Count)
            {
                GC.KeepAlive(this);
                return false;
            }

            // Lists must hold equal items in the same order; the same URLs in a different order
            // compare unequal.
            for (int i = 0; i < m_migrationUrls.Count; i++)
            {
                if (!m_migrationUrls[i].Equals(other.m_migrationUrls[i]))
                {
                    return false;
                }
            }

            GC.KeepAlive(this);
            return true;
        }

        // Override GetHashCode for consistent hashing
        public override int GetHashCode()
        {
            int nameHash = (m_name != null) ? m_name.GetHashCode() : 0;
            // The hash starts from the count and the name. Example: with a name hash of 1 and two
            // URLs hashing to 2 and 3, the start is 2 + 392 * 23 = 9018, then 9018 * 23 + 2 =
            // 207416, then 207416 * 23 + 3 = 4770571.
            int hashCode = m_migrationUrls.Count + (391 + nameHash) * 23;
            // Only the first three URLs are hashed, so lists that differ only after the third
            // share a hash, which still agrees with Equals.
            int itemsToHash = Math.Min(3, m_migrationUrls.Count);
            for (int i = 0; i < itemsToHash; i++)
            {
                int migrationUrlHash = (m_migrationUrls[i] != null) ? m_migrationUrls[i].GetHashCode() : 0;
                hashCode = hashCode * 23 + migrationUrlHash;
            }

            GC.KeepAlive(this);
            return hashCode;
        }

        // Converts native objects to CLI objects
        public static unsafe GacsUrlInfoCLI FromNative(GacsUrlInfo* nativeUrlInfo)
        {
            // Construct name
            string name = NativeModule.ToManagedString((std.NativeString*)nativeUrlInfo);

            // Construct migrationUrls from native vector
            List<MigrationUrlCLI> migrationUrls = new List<MigrationUrlCLI>((*(int*)((byte*)nativeUrlInfo + 28) - *(int*)((byte*)nativeUrlInfo + 24)) >> 5);

            // The name sits at the start of the native record. The URL vector's begin and end
            // pointers are at offsets 24 and 28, and each element is stepped as 32 bytes; the
            // capacity uses the same width, so a span of 96 bytes gives capacity 3 and three loop
            // passes.
            for (var nativeMigrationUrl = *(MigrationUrl**)((byte*)nativeUrlInfo + 24); nativeMigrationUrl != *(MigrationUrl**)((byte*)nativeUrlInfo + 28); nativeMigrationUrl = (MigrationUrl*)((byte*)nativeMigrationUrl + 32))
            {
                // Convert each native MigrationUrl to CLI MigrationUrlCLI
                migrationUrls.Add(MigrationUrlCLI.FromNative(nativeMigrationUrl));
            }

            // The new list is handed over, not copied, so MigrationUrls returns this same
            // instance.
            return new GacsUrlInfoCLI(name, migrationUrls);
        }
    }

    public class GacsPublicDocumentResponseCLI : IGacsPublicDocumentResponseCLI, IDisposable
    {
        /// <summary>
        /// The handle's first field is the native interface pointer, and a zero there or a null
        /// handle both count as no response.
        /// </summary>
        private unsafe std.PublicDocumentResponseSharedPtr* m_pNativeResponse;
        /// <summary>
        /// This cache field and m_cachedMigrationUrlInfo are filled on first read and reset by
        /// ClearCachedWrappers.
        /// </summary>
        private UrlComponentsCLI m_cachedUrl;
        private GacsUrlInfoCLI m_cachedMigrationUrlInfo;

        // Native destructor - cleans up native resources
        private void Destroy()
        {
            ReleaseNative();
        }

        private unsafe void ReleaseNative()
        {
            // The caches are cleared first, so a read after release goes to CallNative and throws
            // instead of returning stale wrappers.
            ClearCachedWrappers();
            if (m_pNativeResponse != null)
            {
                // The release reads the handle, so the handle memory is freed only after it.
                NativeModule.ReleasePublicDocumentResponsePtr((std.PublicDocumentResponsePtrBase*)m_pNativeResponse);
                NativeModule.delete(m_pNativeResponse, 8u);
            }

            // Reset unconditionally, so a repeated call skips both native steps.
            m_pNativeResponse = null;
        }

        // Internal method to get native response pointer for conversions
        internal unsafe std.PublicDocumentResponseSharedPtr* GetNativeResponsePtr()
        {
            if (m_pNativeResponse != null && *(int*)m_pNativeResponse != 0)
            {
                var result = m_pNativeResponse;
                GC.KeepAlive(this);
                return result;
            }
            throw new InvalidOperationException("Native response is not available");
        }

        // Method to check if native response is available
        private unsafe void ThrowIfNativeNotAvailable()
        {
            if (m_pNativeResponse == null || *(int*)m_pNativeResponse == 0)
            {
                throw new InvalidOperationException("Native response is not available");
            }
            GC.KeepAlive(this);
        }

        // Method to get native response if available
        private unsafe IGacsPublicDocumentResponse* GetNativeResponse()
        {
            if (m_pNativeResponse != null && *(int*)m_pNativeResponse != 0)
            {
                // Dereferences the handle's first field to get the interface pointer that
                // CallNative calls through.
                var result = *(IGacsPublicDocumentResponse**)m_pNativeResponse;
                GC.KeepAlive(this);
                return result;
            }
            throw new InvalidOperationException("Native response is not available");
        }

        // Calls a getter of the native response's interface, in the order the managed interface declares them
        private unsafe TResult CallNative<TResult>(int slot) where TResult : unmanaged
        {
            IGacsPublicDocumentResponse* native = GetNativeResponse();
            // Calls vtable entry slot with thiscall, passing the interface as this. A slot or
            // TResult that does not match the native declaration calls the wrong getter.
            return ((delegate* unmanaged[Thiscall]<IGacsPublicDocumentResponse*, TResult>)(*(void***)native)[slot])(native);
        }

        /// <summary>
        /// Strings are not cached and convert again on every read.
        /// </summary>
        public unsafe string ObrotroCloudCustomerId => NativeModule.ToManagedString((std.NativeString*)CallNative<nint>(0));
        /// <summary>
        /// The first read converts the native URL info, and later reads return the cached object
        /// until Dispose.
        /// </summary>
        public unsafe GacsUrlInfoCLI MigrationUrlInfo => m_cachedMigrationUrlInfo ??= GacsUrlInfoCLI.FromNative((GacsUrlInfo*)CallNative<nint>(1));
        public unsafe UrlComponentsCLI Url => m_cachedUrl ??= UrlComponentsCLI.ConvertFromNative((SolneNor.UrlComponents*)CallNative<nint>(2));
        /// <summary>
        /// Slot 3 yields a byte, and any non-zero value reads as true.
        /// </summary>
        public bool RequiresClientAuthentication => CallNative<byte>(3) != 0;
        public unsafe string SettingType => NativeModule.ToManagedString((std.NativeString*)CallNative<nint>(4));
        public unsafe string SettingsPayloadString => NativeModule.ToManagedString((std.NativeString*)CallNative<nint>(5));
        public unsafe string Name => NativeModule.ToManagedString((std.NativeString*)CallNative<nint>(6));
        public unsafe string Description => NativeModule.ToManagedString((std.NativeString*)CallNative<nint>(7));
        public bool UseForAppConfig => CallNative<byte>(8) != 0;

        // Clear cached wrappers when native response is deleted
        private void ClearCachedWrappers()
        {
            m_cachedUrl = null;
            m_cachedMigrationUrlInfo = null;
        }

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both paths reach ReleaseNative; the true path goes through Destroy.
            if (disposing)
            {
                Destroy();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
