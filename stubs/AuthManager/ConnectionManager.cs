// Stand-in for the AuthManager client library (the sign-in service's credential store, reached through
// ConnectionManager). The credentials it holds are a JSON array in the file $OBROTRO_AUTHMANAGER_CREDENTIALS
// (default ~/.obrotro/authmanager/credentials.json); ClearAllCredentials empties it.
using System.Text.Json.Nodes;

namespace Obrotro.DeliveryServices.Clients.AuthManager;

public static class ConnectionManager
{
    private static bool _initialized;

    internal static string CredentialsFile => Environment.GetEnvironmentVariable("OBROTRO_AUTHMANAGER_CREDENTIALS") is { Length: > 0 } file
        ? file
        : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".obrotro", "authmanager", "credentials.json");

    public static void Initialize() => _initialized = true;

    public static void Uninitialize() => _initialized = false;

    public static AuthManagerConnection CreateConnection(string clientName) =>
        _initialized ? new AuthManagerConnection() : throw new InvalidOperationException("ConnectionManager is not initialized");
}

/// <summary>A client's connection to the credential store.</summary>
public sealed class AuthManagerConnection
{
    internal AuthManagerConnection() { }

    /// <summary>Forgets every saved credential.</summary>
    public void ClearAllCredentials()
    {
        string file = ConnectionManager.CredentialsFile;
        if (!File.Exists(file))
            return;
        var credentials = JsonNode.Parse(File.ReadAllText(file))!.AsArray();
        credentials.Clear();
        File.WriteAllText(file, credentials.ToJsonString());
    }
}
