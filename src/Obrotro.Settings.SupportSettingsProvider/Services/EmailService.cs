using System;
using System.Diagnostics;
using Obrotro.Settings.SupportSettingsProvider.Logging;

namespace Obrotro.Settings.SupportSettingsProvider.Services
{
    /// <summary>
    /// EmailService: opens the user's mail client with a mailto: link.
    /// </summary>
    public class EmailService : IEmailService
    {
        /// <summary>Open Email Client.</summary>
        public void OpenEmailClient(string email, string subject = "", string body = "")
        {
            // Subject and body are percent-encoded so spaces, '&' or '?' in them cannot break the
            // query. The address is used as given.
            var mailto = $"mailto:{email}?subject={Uri.EscapeDataString(subject)}&body={Uri.EscapeDataString(body)}";
            Logger.Instance?.Info($"EmailService: opening mail client for '{email}'");
            // Shell execution hands the mailto: link to the mail client registered with Windows.
            Process.Start(new ProcessStartInfo(mailto) { UseShellExecute = true });
        }
    }
}
