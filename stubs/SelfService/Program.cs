// Stand-in for SelfService.exe's settings IPC server (SSP): answers the Account management settings provider's
// SettingsRequests on the SSP settings pipe, one JSON line each way, from a stores file (OBROTRO_SSP_STORES, default
// ~/.obrotro/stores.json), re-read on every request:
//   { "AllowAddStore": true, "Stores": [ { "Id": "s1", "Name": "Work", "ShowInMenu": true,
//                                          "Resources": [ { "Id": "r1", "Name": "Notepad" } ] } ] }
// It runs until it is ended. Adding a store (a dialog in SSP) is only answered: allowed or not.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Settings;
using System.IO.Pipes;
using System.Text;

string storesFile = Environment.GetEnvironmentVariable("OBROTRO_SSP_STORES") is { Length: > 0 } path
    ? path
    : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".obrotro", "stores.json");
var encoding = new UTF8Encoding(false);

// As on Windows, a client that comes while one is served waits for the next instance, made before the served one goes.
var next = new NamedPipeServerStream(SettingsIpcConstants.PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
while (true)
{
    using var pipe = next;
    pipe.WaitForConnection();
    next = new NamedPipeServerStream(SettingsIpcConstants.PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
    try
    {
        using var reader = new StreamReader(pipe, encoding, false, leaveOpen: true);
        using var writer = new StreamWriter(pipe, encoding, leaveOpen: true) { AutoFlush = true };
        if (reader.ReadLine() is not { } line)
            continue;
        SettingsResponse response;
        try
        {
            response = Handle(JsonConvert.DeserializeObject<SettingsRequest>(line)!);
        }
        catch (Exception ex) when (ex is JsonException or IOException or InvalidOperationException)
        {
            response = Fail(ex.Message);
        }
        writer.WriteLine(JsonConvert.SerializeObject(response));
    }
    catch (IOException)
    {
        // the client went away
    }
}

SettingsResponse Handle(SettingsRequest request)
{
    JObject file = File.Exists(storesFile) ? JObject.Parse(File.ReadAllText(storesFile)) : new JObject();
    var stores = file["Stores"] as JArray ?? new JArray();
    bool allowAdd = file.Value<bool?>("AllowAddStore") ?? true;
    JObject Find(string? id) => stores.OfType<JObject>().FirstOrDefault(s => s.Value<string>("Id") == id)
                                ?? throw new InvalidOperationException($"Store '{id}' not found.");

    switch (request.Command)
    {
        case SettingsCommand.GetStores:
            return Ok(stores.ToString(Formatting.None));
        case SettingsCommand.CanAddStore:
            return Ok(allowAdd ? "true" : "false");
        case SettingsCommand.AddStore:
            return allowAdd ? Ok(null) : Fail("Adding a store is not allowed.");
        case SettingsCommand.RemoveStore:
            Find(request.Payload).Remove();
            Save(file, stores);
            return Ok(null);
        case SettingsCommand.GetSubscribedResources:
            return Ok((Find(request.Payload)["Resources"] ?? new JArray()).ToString(Formatting.None));
        case SettingsCommand.EnableStore:
            var enable = JsonConvert.DeserializeObject<EnableStorePayload>(request.Payload ?? "null")
                         ?? throw new InvalidOperationException("EnableStore payload is required.");
            Find(enable.StoreId)["ShowInMenu"] = enable.Enabled;
            Save(file, stores);
            return Ok(null);
        case SettingsCommand.UpdateStore:
            return Ok(Update(file, stores, request.Payload).ToString());
        default:
            return Fail($"Unknown command {request.Command}.");
    }
}

StoreUpdateResult Update(JObject file, JArray stores, string? payload)
{
    StoreInfo? info;
    try
    {
        info = JsonConvert.DeserializeObject<StoreInfo>(payload ?? "null");
    }
    catch (JsonException)
    {
        return StoreUpdateResult.InvalidInput;
    }
    if (string.IsNullOrWhiteSpace(info?.Id))
        return StoreUpdateResult.InvalidInput;
    var store = stores.OfType<JObject>().FirstOrDefault(s => s.Value<string>("Id") == info.Id);
    if (store == null)
        return StoreUpdateResult.NotFound;
    if (string.IsNullOrWhiteSpace(info.Name))
        return StoreUpdateResult.InvalidName;
    if (stores.OfType<JObject>().Any(s => s != store && string.Equals(s.Value<string>("Name"), info.Name.Trim(), StringComparison.OrdinalIgnoreCase)))
        return StoreUpdateResult.DuplicateName;
    store["Name"] = info.Name.Trim();
    try
    {
        Save(file, stores);
    }
    catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
    {
        return StoreUpdateResult.PersistenceFailed;
    }
    return StoreUpdateResult.Success;
}

void Save(JObject file, JArray stores)
{
    file["Stores"] = stores;
    File.WriteAllText(storesFile, file.ToString(Formatting.Indented));
}

static SettingsResponse Ok(string? data) => new() { Success = true, Data = data };

static SettingsResponse Fail(string message) => new() { Success = false, ErrorMessage = message };
