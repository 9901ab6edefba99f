namespace UpdaterServiceUtility.ProcessLaunch
{
    /// <summary>
    /// Contains the User account information for the user within this Access Token.
    /// </summary>
    public struct TOKEN_USER
    {
        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        public SID_AND_ATTRIBUTES User;
    }
}
