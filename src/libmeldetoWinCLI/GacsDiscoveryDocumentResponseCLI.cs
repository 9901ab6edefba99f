/*
 * Wraps a native discovery document response, which it holds through a heap-allocated
 * shared-pointer handle, and exposes its values as managed objects. Every property goes through
 * CallNative, which uses GetNativeResponse to check the handle and then calls a virtual getter by
 * slot index. The URL properties convert once and keep the result in cache fields. The string and
 * boolean properties convert again on every read. Dispose releases the shared pointer, frees the
 * handle and clears the caches, after which every property throws InvalidOperationException.
 */
using SolneNor.CLI;
using QuaveLio.CLI;
using std;
using System;
using System.Collections.Generic;

namespace MeldeTo.CLI
{
    public class GacsDiscoveryDocumentResponseCLI : IGacsDiscoveryDocumentResponseCLI, IDisposable
    {
        /// <summary>
        /// The first field of the pointed-to handle is read as the native interface pointer, and a
        /// zero there counts as no response. The field itself is null after ReleaseNative.
        /// </summary>
        private unsafe std.DiscoveryDocumentResponseSharedPtr* m_pNativeResponse;

        // Cached wrappers to avoid repeated conversions
        private ServiceURLCLI? m_cachedPreferredServiceUrl;
        /// <summary>
        /// Like the other cache fields, this one is filled on first read by its property and reset
        /// to null by ClearCachedWrappers, so repeated reads return the same list instance.
        /// </summary>
        private List<ServiceURLCLI>? m_cachedServiceURLs;
        private List<ServiceURLCLI>? m_cachedAllowedWebStoreURLs;
        private UrlComponentsCLI? m_cachedPrivateEndpointUrl;
        private UrlComponentsCLI? m_cachedPublicEndpointUrl;

        private void Destroy()
        {
            ReleaseNative();
        }

        private unsafe void ReleaseNative()
        {
            // The caches are cleared before the pointer goes, so a later property read reaches
            // CallNative and throws instead of returning stale wrappers.
            ClearCachedWrappers();

            if (m_pNativeResponse != null)
            {
                // The shared pointer is released while the handle is still allocated, and only
                // then is the handle memory freed, because the release reads it.
                NativeModule.ReleaseDiscoveryDocumentResponsePtr((std.DiscoveryDocumentResponsePtrBase*)m_pNativeResponse);
                NativeModule.delete(m_pNativeResponse, 8u);
            }

            // Reset unconditionally, so a second call finds null and skips both the release and
            // the delete.
            m_pNativeResponse = null;
        }

        // Internal method to get native response pointer for conversions
        internal unsafe std.DiscoveryDocumentResponseSharedPtr* GetNativeResponsePtr()
        {
            // Returns the handle itself, not the interface, for conversion code in this assembly.
            // GC.KeepAlive keeps this wrapper reachable until the pointer has been read.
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
        private unsafe IGacsDiscoveryDocumentResponse* GetNativeResponse()
        {
            if (m_pNativeResponse != null && *(int*)m_pNativeResponse != 0)
            {
                // Dereferences the handle's first field to get the interface pointer that
                // CallNative calls through.
                var result = *(IGacsDiscoveryDocumentResponse**)m_pNativeResponse;
                GC.KeepAlive(this);
                return result;
            }
            throw new InvalidOperationException("Native response is not available");
        }

        // Calls a getter of the native response's interface, in the order the managed interface declares them
        private unsafe TResult CallNative<TResult>(int slot) where TResult : unmanaged
        {
            IGacsDiscoveryDocumentResponse* native = GetNativeResponse();
            // Takes the vtable from the interface's first pointer and calls entry slot with the
            // thiscall convention, passing the interface as this. A slot or TResult that does not
            // match the native declaration calls the wrong function.
            return ((delegate* unmanaged[Thiscall]<IGacsDiscoveryDocumentResponse*, TResult>)(*(void***)native)[slot])(native);
        }

        /// <summary>
        /// The first read converts slot 0's ServiceURL, and later reads return the cached object
        /// until Dispose.
        /// </summary>
        public unsafe ServiceURLCLI PreferredServiceUrl => m_cachedPreferredServiceUrl ??= ServiceURLCLI.ConvertFromNative((ServiceURL*)CallNative<nint>(0));
        public unsafe List<ServiceURLCLI> ServiceURLs => m_cachedServiceURLs ??= ServiceURLCLI.ConvertFromNativeVector((std.ServiceURLVector*)CallNative<nint>(1));
        public unsafe List<ServiceURLCLI> AllowedWebStoreURLs => m_cachedAllowedWebStoreURLs ??= ServiceURLCLI.ConvertFromNativeVector((std.ServiceURLVector*)CallNative<nint>(2));
        /// <summary>
        /// Not cached: every read converts the native string again.
        /// </summary>
        public unsafe string ClientInput => NativeModule.ToManagedString((std.NativeString*)CallNative<nint>(3));
        public unsafe string StoreAdditionAllowType => NativeModule.ToManagedString((std.NativeString*)CallNative<nint>(4));
        public unsafe UrlComponentsCLI PrivateEndpointUrl => m_cachedPrivateEndpointUrl ??= UrlComponentsCLI.ConvertFromNative((SolneNor.UrlComponents*)CallNative<nint>(5));
        public unsafe UrlComponentsCLI PublicEndpointUrl => m_cachedPublicEndpointUrl ??= UrlComponentsCLI.ConvertFromNative((SolneNor.UrlComponents*)CallNative<nint>(6));
        /// <summary>
        /// Slot 7 returns a byte, and any non-zero value reads as true.
        /// </summary>
        public bool IsSettingAvailable => CallNative<byte>(7) != 0;
        public unsafe string DiscoveryPayloadString => NativeModule.ToManagedString((std.NativeString*)CallNative<nint>(8));

        // Clear cached wrappers when native response is deleted
        private void ClearCachedWrappers()
        {
            m_cachedPreferredServiceUrl = null;
            m_cachedServiceURLs = null;
            m_cachedAllowedWebStoreURLs = null;
            m_cachedPrivateEndpointUrl = null;
            m_cachedPublicEndpointUrl = null;
        }

        /// <summary>
        /// Both branches end in ReleaseNative; the true branch reaches it through Destroy.
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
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
