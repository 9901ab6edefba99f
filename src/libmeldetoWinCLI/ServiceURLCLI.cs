/*
 * Represents one service URL entry with its match, settings-availability and store-addition
 * strings. ConvertFromNative reads a single native entry at fixed offsets. ConvertFromNativeVector
 * walks a native vector of such entries into a list. Equality and hashing treat the four fields as
 * a value.
 */
using SolneNor.CLI;
using QuaveLio.CLI;
using std;
using System;
using System.Collections.Generic;

namespace MeldeTo.CLI
{
    public class ServiceURLCLI
    {
        private UrlComponentsCLI m_url;
        private string? m_match;
        private string? m_settingsAvailability;
        private string? m_storeAdditionAllowType;

        public ServiceURLCLI(UrlComponentsCLI url, string match, string settingsAvailability, string storeAdditionAllowType)
        {
            m_url = url;
            m_match = match;
            m_settingsAvailability = settingsAvailability;
            m_storeAdditionAllowType = storeAdditionAllowType;
            // The fields are set before this check, but an exception here means the object is
            // never handed out.
            if (url == null)
            {
                throw new ArgumentNullException(nameof(url));
            }
            // Null and empty are both stored as string.Empty, so after construction the three
            // string properties never return null even though they are declared nullable.
            if (string.IsNullOrEmpty(match))
            {
                m_match = string.Empty;
            }
            if (string.IsNullOrEmpty(settingsAvailability))
            {
                m_settingsAvailability = string.Empty;
            }
            if (string.IsNullOrEmpty(storeAdditionAllowType))
            {
                m_storeAdditionAllowType = string.Empty;
            }
        }
        public UrlComponentsCLI Url => m_url;
        public string? Match => m_match;
        public string? SettingsAvailability => m_settingsAvailability;
        public string? StoreAdditionAllowType => m_storeAdditionAllowType;

        public override string ToString()
        {
            var result = string.Format(
                "ServiceURL: {0}, Match: {1}, SettingsAvailability: {2}, StoreAdditionAllowType: {3}",
                m_url.ToString(), m_match, m_settingsAvailability, m_storeAdditionAllowType);
            GC.KeepAlive(this);
            return result;
        }

        public override bool Equals(object? obj)
        {
            ServiceURLCLI? other = obj as ServiceURLCLI;
            if (other == null)
            {
                return false;
            }

            // The strings compare ordinally, so case matters, and the URL comparison uses
            // UrlComponentsCLI.Equals.
            var result = m_url.Equals(other.m_url) && string.Equals(m_match, other.m_match) && string.Equals(m_settingsAvailability, other.m_settingsAvailability) && string.Equals(m_storeAdditionAllowType, other.m_storeAdditionAllowType);
            GC.KeepAlive(this);
            return result;
        }

        public override int GetHashCode()
        {
            var result = m_url.GetHashCode();
            // XOR makes the hash independent of field order, and equal strings cancel out. If
            // match and settings availability are both "x", their hashes XOR to 0, leaving url ^
            // storeAdditionAllowType.
            result = m_match.GetHashCode() ^ result;
            result = m_settingsAvailability.GetHashCode() ^ result;
            result = m_storeAdditionAllowType.GetHashCode() ^ result;
            GC.KeepAlive(this);
            return result;
        }

        internal static unsafe ServiceURLCLI ConvertFromNative(ServiceURL* nativeServiceURL)
        {
            // The URL components start at the entry's first byte, and the three strings follow at
            // offsets 88, 112 and 136.
            var url = UrlComponentsCLI.ConvertFromNative((SolneNor.UrlComponents*)nativeServiceURL);
            var match = NativeModule.ToManagedString((std.NativeString*)((byte*)nativeServiceURL + 88));
            var settingsAvailability = NativeModule.ToManagedString((std.NativeString*)((byte*)nativeServiceURL + 112));
            var storeAdditionAllowType = NativeModule.ToManagedString((std.NativeString*)((byte*)nativeServiceURL + 136));

            return new ServiceURLCLI(url, match, settingsAvailability, storeAdditionAllowType);
        }

        internal static unsafe List<ServiceURLCLI> ConvertFromNativeVector(std.ServiceURLVector* nativeServiceURLs)
        {
            // The vector's begin pointer is at offset 0 and its end at offset 4, and each entry is
            // 160 bytes wide. For example, a span of 320 bytes gives capacity 2, and the loop
            // converts two entries in order.
            var result = new List<ServiceURLCLI>((*(int*)((byte*)nativeServiceURLs + 4) - *(int*)nativeServiceURLs) / 160);
            for (var element = *(ServiceURL**)nativeServiceURLs; element != *(ServiceURL**)((byte*)nativeServiceURLs + 4); element = (ServiceURL*)((byte*)element + 160))
            {
                result.Add(ConvertFromNative(element));
            }
            return result;
        }
    }
}
