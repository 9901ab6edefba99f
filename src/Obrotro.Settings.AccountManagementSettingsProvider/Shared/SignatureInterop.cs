/*
 * Declares managed mirrors of Windows signature-information and WinVerifyTrust types, for platform
 * invoke calls into the Windows trust API. Field order and types must match the native layouts,
 * since a struct marshals its fields in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace Shared
{
    /// <summary>
    /// The native convention requires cbSize to hold the structure's size in bytes before the call.
    /// </summary>
    internal struct SIGNATURE_INFO
    {
        internal uint cbSize;
        internal SIGNATURE_STATE nSignatureState;
        internal SIGNATURE_INFO_TYPE nSignatureType;
        internal uint dwSignatureInfoAvailability;
        internal uint dwInfoAvailability;
        /// <summary>
        /// Each string is marshalled as a pointer to a UTF-16 string and paired with a character
        /// count in the field after it.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        internal string pszDisplayName;
        internal uint cchDisplayName;
        [MarshalAs(UnmanagedType.LPWStr)]
        internal string pszPublisherName;
        internal uint cchPublisherName;
        [MarshalAs(UnmanagedType.LPWStr)]
        internal string pszMoreInfoURL;
        internal uint cchMoreInfoURL;
        /// <summary>
        /// A native pointer to the hash bytes, with the byte count in cbHash.
        /// </summary>
        internal nint prgbHash;
        internal uint cbHash;
        internal int fOSBinary;
    }

    /// <summary>
    /// Bit values, combined with bitwise OR even though the enum has no Flags attribute.
    /// </summary>
    internal enum SIGNATURE_INFO_FLAGS
    {
        SIF_NONE = 0,
        SIF_AUTHENTICODE_SIGNED = 1,
        SIF_CATALOG_SIGNED = 2,
        SIF_VERSION_INFO = 4,
        SIF_CHECK_OS_BINARY = 2048,
        SIF_BASE_VERIFICATION = 4096,
        SIF_CATALOG_FIRST = 8192,
        SIF_MOTW = 16384
    }

    internal enum SIGNATURE_INFO_TYPE
    {
        SIT_UNKNOWN = 0,
        SIT_AUTHENTICODE = 1,
        SIT_CATALOG = 2
    }

    internal enum SIGNATURE_STATE
    {
        SIGNATURE_STATE_UNSIGNED_MISSING = 0,
        SIGNATURE_STATE_UNSIGNED_UNSUPPORTED = 1,
        SIGNATURE_STATE_UNSIGNED_POLICY = 2,
        SIGNATURE_STATE_INVALID_CORRUPT = 3,
        SIGNATURE_STATE_INVALID_POLICY = 4,
        SIGNATURE_STATE_VALID = 5,
        SIGNATURE_STATE_TRUSTED = 6,
        SIGNATURE_STATE_UNTRUSTED = 7
    }

    /// <summary>
    /// ObrotroOrMicrosoftSignature (3) equals ObrotroSignature (1) OR MicrosoftSignature (2).
    /// </summary>
    public enum SignatureVerificationEntity
    {
        None = 0,
        ObrotroSignature = 1,
        MicrosoftSignature = 2,
        ObrotroOrMicrosoftSignature = 3
    }

    internal enum WinTrustDataChoice : uint
    {
        File = 1,
        Catalog = 2,
        Blob = 3,
        Signer = 4,
        Certificate = 5
    }

    /// <summary>
    /// Combinable bits for the provider flags field of the WinTrust data structure.
    /// </summary>
    [Flags]
    internal enum WinTrustDataProvFlags : uint
    {
        UseIe4TrustFlag = 0x1,
        NoIe4ChainFlag = 0x2,
        NoPolicyUsageFlag = 0x4,
        RevocationCheckNone = 0x10,
        RevocationCheckEndCert = 0x20,
        RevocationCheckChain = 0x40,
        RevocationCheckChainExcludeRoot = 0x80,
        SaferFlag = 0x100,
        HashOnlyFlag = 0x200,
        UseDefaultOsverCheck = 0x400,
        LifetimeSigningFlag = 0x800,
        CacheOnlyUrlRetrieval = 0x1000,
        DISABLE_MD2_MD4 = 0x2000
    }

    internal enum WinTrustDataRevocationChecks : uint
    {
        None = 0,
        WholeChain = 1
    }

    /// <summary>
    /// In WinVerifyTrust usage, a call with Verify that keeps state is followed by a call with
    /// Close to release that state.
    /// </summary>
    internal enum WinTrustDataStateAction : uint
    {
        Ignore = 0,
        Verify = 1,
        Close = 2,
        AutoCache = 3,
        AutoCacheFlush = 4
    }

    internal enum WinTrustDataUIChoice : uint
    {
        All = 1,
        None = 2,
        NoBad = 3,
        NoGood = 4
    }

    internal enum WinTrustDataUIContext : uint
    {
        Execute = 0,
        Install = 1
    }

    /// <summary>
    /// Only Success means the subject verified; each other listed value is a distinct failure.
    /// </summary>
    internal enum WinVerifyTrustResult : uint
    {
        Success = 0,
        ProviderUnknown = 0x800B0001,
        ActionUnknown = 0x800B0002,
        SubjectFormUnknown = 0x800B0003,
        SubjectNotTrusted = 0x800B0004
    }
}
