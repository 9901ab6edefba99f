/*
 * Defines a one-method contract for running setup through a parameterless Initialize call.
 */
namespace Obrotro.Settings.Common.Services;

public interface ISettingsBootstrapper
{
    /// <summary>
    /// Returns nothing, so callers see failures only as thrown exceptions.
    /// </summary>
    void Initialize();
}
