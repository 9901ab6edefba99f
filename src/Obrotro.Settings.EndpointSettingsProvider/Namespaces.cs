// Namespaces that the providers import and that hold nothing they use.
namespace Obrotro.Settings.Common.Models.Common { }
namespace Obrotro.Settings.Common.Abstractions.Interfaces { }
namespace Obrotro.Settings.EndpointSettingsProvider.SettingsProvider.Interfaces { }
namespace Obrotro.Settings.EndpointSettingsProvider.SettingsProvider.Utils { }
