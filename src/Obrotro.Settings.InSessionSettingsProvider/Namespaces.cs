// Namespaces that the provider imports and that hold nothing it uses.
namespace Obrotro.Settings.Common.Models.SessionWindow { }
namespace Obrotro.Settings.Common.Services.Registry { }
namespace Obrotro.Settings.Library.SessionWindow { }
