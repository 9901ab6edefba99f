namespace Obrotro.Settings.SupportSettingsProvider.Services
{
    /// <summary>
    /// IEmailService.
    /// </summary>
    public interface IEmailService
    {
        /// <summary>Open Email Client.</summary>
        void OpenEmailClient(string email, string subject = "", string body = "");
    }
}
