namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// The members must keep the Windows TOKEN_INFORMATION_CLASS numbering. Only TokenUser is set
    /// explicitly, to 1. Every later member takes the previous value plus one, so inserting,
    /// removing or reordering a member shifts all values after it. For example, TokenGroups is 2,
    /// TokenElevationType 18, TokenIntegrityLevel 25 and MaxTokenInfoClass 29. No member has the
    /// value 0, so an uninitialised or default(TokenInformationClass) value matches none of them.
    /// </summary>
    public enum TokenInformationClass
    {
        /// <summary>
        /// TokenUser
        /// </summary>
        TokenUser = 1,

        /// <summary>
        /// TokenGroups
        /// </summary>
        TokenGroups,

        /// <summary>
        /// TokenPrivileges
        /// </summary>
        TokenPrivileges,

        /// <summary>
        /// TokenOwner
        /// </summary>
        TokenOwner,

        /// <summary>
        /// TokenPrimaryGroup
        /// </summary>
        TokenPrimaryGroup,

        /// <summary>
        /// TokenDefaultDacl
        /// </summary>
        TokenDefaultDacl,

        /// <summary>
        /// TokenSource
        /// </summary>
        TokenSource,

        /// <summary>
        /// TokenType
        /// </summary>
        TokenType,

        /// <summary>
        /// TokenImpersonationLevel
        /// </summary>
        TokenImpersonationLevel,

        /// <summary>
        /// TokenStatistics
        /// </summary>
        TokenStatistics,

        /// <summary>
        /// TokenRestrictedSids
        /// </summary>
        TokenRestrictedSids,

        /// <summary>
        /// TokenSessionId
        /// </summary>
        TokenSessionId,

        /// <summary>
        /// TokenGroupsAndPrivileges
        /// </summary>
        TokenGroupsAndPrivileges,

        /// <summary>
        /// TokenSessionReference
        /// </summary>
        TokenSessionReference,

        /// <summary>
        /// TokenSandBoxInert
        /// </summary>
        TokenSandBoxInert,

        /// <summary>
        /// TokenAuditPolicy
        /// </summary>
        TokenAuditPolicy,

        /// <summary>
        /// TokenOrigin
        /// </summary>
        TokenOrigin,

        /// <summary>
        /// TokenElevationType
        /// </summary>
        TokenElevationType,

        /// <summary>
        /// TokenLinkedToken
        /// </summary>
        TokenLinkedToken,

        /// <summary>
        /// TokenElevation
        /// </summary>
        TokenElevation,

        /// <summary>
        /// TokenHasRestrictions
        /// </summary>
        TokenHasRestrictions,

        /// <summary>
        /// TokenAccessInformation
        /// </summary>
        TokenAccessInformation,

        /// <summary>
        /// TokenVirtualizationAllowed
        /// </summary>
        TokenVirtualizationAllowed,

        /// <summary>
        /// TokenVirtualizationEnabled
        /// </summary>
        TokenVirtualizationEnabled,

        /// <summary>
        /// TokenIntegrityLevel
        /// </summary>
        TokenIntegrityLevel,

        /// <summary>
        /// TokenUIAccess
        /// </summary>
        TokenUiAccess,

        /// <summary>
        /// TokenMandatoryPolicy
        /// </summary>
        TokenMandatoryPolicy,

        /// <summary>
        /// TokenLogonSid
        /// </summary>
        TokenLogonSid,

        /// <summary>
        /// MaxTokenInfoClass
        /// </summary>
        MaxTokenInfoClass,
    }
}
