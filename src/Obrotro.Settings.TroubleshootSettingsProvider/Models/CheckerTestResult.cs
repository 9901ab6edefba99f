using Config;
using Newtonsoft.Json;
using System;

namespace Obrotro.Settings.TroubleshootSettingsProvider.Models;

/// <summary>
/// Result entry produced by <see cref="TroubleshootSettingsProvider.Services.ConfigCheckerRunner"/>.
/// </summary>
public class CheckerTestResult
{
    /// <summary>Name of the checker plugin that produced this result.</summary>
    public string Provider { get; set; }

    /// <summary>Test suite name (e.g. "Configuration Tests").</summary>
    public string Suite { get; set; }

    /// <summary>Test name.</summary>
    public string Test { get; set; }

    /// <summary>Detailed result message (may be long).</summary>
    public string Message { get; set; }

    /// <summary>Result code reported by the checker.</summary>
    public ResultCode Code { get; set; }

    /// <summary>Overall progress percentage reported during this test run.</summary>
    public int ProgressPercentage { get; set; }

    /// <summary>Converts this result into a <see cref="CheckerResultDto"/> for JSON serialisation.</summary>
    public CheckerResultDto ToDto() => new CheckerResultDto(this);
}

/// <summary>
/// JSON-serialisable subset of a <see cref="CheckerTestResult"/>.
/// The status is derived from <see cref="CheckerTestResult.Code"/>
/// (Success→Pass, Error→Fail, default→Info).
/// </summary>
public class CheckerResultDto
{
    [JsonProperty("status")]    public string Status      { get; set; }
    [JsonProperty("provider")]  public string Provider    { get; set; }
    [JsonProperty("suite")]     public string Suite       { get; set; }
    [JsonProperty("test")]      public string Test        { get; set; }
    [JsonProperty("details")]   public string Details     { get; set; }
    [JsonProperty("detailsFull")] public string DetailsFull { get; set; }
    [JsonProperty("timestamp")] public string Timestamp   { get; set; }

    /// <summary>
    /// The parameterless constructor lets Newtonsoft.Json create instances when deserialising.
    /// </summary>
    public CheckerResultDto() { }

    public CheckerResultDto(CheckerTestResult r)
    {
        // Only Error maps to Fail and only Success maps to Pass; every other code shows as Info.
        Status = r.Code switch
        {
            ResultCode.Error   => "Fail",
            ResultCode.Success => "Pass",
            _                  => "Info"
        };
        Provider    = r.Provider;
        Suite       = !string.IsNullOrEmpty(r.Suite) ? r.Suite : "Configuration Tests";
        // With an empty Test and Provider "Foo", the name becomes "Foo Validation". A null
        // Provider gives " Validation".
        Test        = !string.IsNullOrEmpty(r.Test)  ? r.Test  : r.Provider + " Validation";
        // Details holds the shortened text for display, and DetailsFull keeps the whole message.
        Details     = Services.ConfigCheckerRunner.TruncateForUi(r.Message);
        DetailsFull = r.Message;
        // Stamped when the DTO is built, not when the test ran. The clock is UTC in 12-hour form,
        // with the current culture's date separator and AM/PM designator.
        Timestamp   = DateTime.UtcNow.ToString("MM/dd/yyyy, hh:mm tt");
    }
}
