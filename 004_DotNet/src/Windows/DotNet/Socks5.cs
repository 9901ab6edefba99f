namespace libquavelioWinDotNet
{
    public enum Socks5Error : byte
    {
        UNKNOWN_ERROR = 0,
        GENERAL_SERVER_FAILURE,
        RULESET_PROHIBITS,
        NETWORK_UNREACHABLE,
        HOST_UNREACHABLE,
        CONNECTION_REFUSED,
        TTL_EXPIRED,
        UNSUPPORTED_COMMAND,
        UNSUPPORTED_ADDRESS_TYPE,
        BAD_SOCKET_SUPPLIED,
        PROXY_UNABLE_TO_COMPLY,
        PREMATURE_EOF
    }
}
