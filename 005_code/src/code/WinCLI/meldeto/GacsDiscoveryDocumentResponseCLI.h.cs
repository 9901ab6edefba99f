using SolneNor.CLI;
using QuaveLio.CLI;
using std;
using System;
using System.Collections.Generic;

namespace MeldeTo.CLI
{
    public class GacsDiscoveryDocumentResponseCLI : IGacsDiscoveryDocumentResponseCLI, IDisposable
    {
        private unsafe std.DiscoveryDocumentResponseSharedPtr* m_pNativeResponse;

        // Cached wrappers to avoid repeated conversions
        private ServiceURLCLI? m_cachedPreferredServiceUrl;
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
            ClearCachedWrappers();

            std.DiscoveryDocumentResponseSharedPtr* s = m_pNativeResponse;
            if (s != null)
            {
                NativeModule.ReleaseDiscoveryDocumentResponsePtr((std.DiscoveryDocumentResponsePtrBase*)s);
                NativeModule.delete((void*)s, 8u);
            }

            m_pNativeResponse = null;
        }

        // Internal method to get native response pointer for conversions
        internal unsafe std.DiscoveryDocumentResponseSharedPtr* GetNativeResponsePtr()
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
        private unsafe IGacsDiscoveryDocumentResponse* GetNativeResponse()
        {
            if (m_pNativeResponse != null && *(int*)m_pNativeResponse != 0)
            {
                var result = *(IGacsDiscoveryDocumentResponse**)m_pNativeResponse;
                GC.KeepAlive(this);
                return result;
            }
            throw new InvalidOperationException("Native response is not available");
        }

        // Clear cached wrappers when native response is deleted
        private void ClearCachedWrappers()
        {
            m_cachedPreferredServiceUrl = null;
            m_cachedServiceURLs = null;
            m_cachedAllowedWebStoreURLs = null;
            m_cachedPrivateEndpointUrl = null;
            m_cachedPublicEndpointUrl = null;
        }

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
