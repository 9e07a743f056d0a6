// Stand-in for DotNetNuke (DotNetNuke.Services.Mail): sends a message through System.Net.Mail with the SMTP settings given.
using System;
using System.IO;
using System.Net;
using System.Net.Mail;

namespace DotNetNuke.Services.Mail
{
    public class Mail
    {
        /// <summary>
        /// Sends one message; addresses may be separated by ';' or ','. smtpServer is "host" or "host:port" (empty: the
        /// system.net mailSettings of web.config, e.g. a pickup folder); smtpAuthentication "1" signs in with the user name and
        /// password, "2" with the process's own credentials. bodyType "html" sends HTML. Gives "" when sent, else the error.
        /// </summary>
        public static string SendMail(string mailFrom, string mailTo, string bcc, string subject, string body, string attachment, string bodyType,
            string smtpServer, string smtpAuthentication, string smtpUsername, string smtpPassword)
        {
            try
            {
                using (var message = new MailMessage())
                using (var client = CreateClient(smtpServer))
                {
                    message.From = new MailAddress(mailFrom);
                    AddAddresses(message.To, mailTo);
                    AddAddresses(message.Bcc, bcc);
                    message.Subject = subject ?? "";
                    message.Body = body ?? "";
                    message.IsBodyHtml = string.Equals(bodyType, "html", StringComparison.OrdinalIgnoreCase);
                    if (!string.IsNullOrEmpty(attachment) && File.Exists(attachment)) message.Attachments.Add(new Attachment(attachment));
                    if (smtpAuthentication == "1") client.Credentials = new NetworkCredential(smtpUsername, smtpPassword);
                    else if (smtpAuthentication == "2") client.UseDefaultCredentials = true;
                    client.Send(message);
                }
                return "";
            }
            catch (Exception exc)
            {
                Exceptions.Exceptions.LogException(exc);
                return exc.Message;
            }
        }

        /// <summary>
        /// Sends the portal's system message of that type to the user, from the portal's address, through the host's SMTP
        /// settings. Gives "" when sent, else the error.
        /// </summary>
        public static string SendMail(Entities.Users.UserInfo user, MessageType msgType, Entities.Portals.PortalSettings settings)
        {
            string subject, body;
            switch (msgType)
            {
                case MessageType.UserRegistrationPrivate:
                    subject = settings.PortalName + " registration";
                    body = "Dear " + user.DisplayName + ",\r\n\r\nYour registration as " + user.Username + " at " + settings.PortalName +
                           " has been received. The administrator will review it and tell you when your account is authorized.";
                    break;
                default:
                    subject = settings.PortalName + " registration";
                    body = "Dear " + user.DisplayName + ",\r\n\r\nYour registration at " + settings.PortalName + " is complete. Your user name is " +
                           user.Username + ".";
                    break;
            }
            return SendMail(settings.Email, user.Email, "", subject, body, "", "text", Entities.Host.Host.SMTPServer, Entities.Host.Host.SMTPAuthentication,
                Entities.Host.Host.SMTPUsername, Entities.Host.Host.SMTPPassword);
        }

        private static SmtpClient CreateClient(string smtpServer)
        {
            if (string.IsNullOrEmpty(smtpServer))
            {
                // Mono's SmtpClient does not take the pickup folder of web.config's mailSettings by itself.
                var client = new SmtpClient();
                if (System.Configuration.ConfigurationManager.GetSection("system.net/mailSettings/smtp") is System.Net.Configuration.SmtpSection section
                    && section.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                {
                    client.DeliveryMethod = section.DeliveryMethod;
                    client.PickupDirectoryLocation = section.SpecifiedPickupDirectory.PickupDirectoryLocation;
                }
                return client;
            }
            var parts = smtpServer.Split(':');
            return parts.Length > 1 && int.TryParse(parts[1], out var port) ? new SmtpClient(parts[0], port) : new SmtpClient(parts[0]);
        }

        private static void AddAddresses(MailAddressCollection addresses, string list)
        {
            foreach (var address in (list ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (address.Trim().Length > 0) addresses.Add(address.Trim());
            }
        }
    }

    /// <summary>The portal's system messages to a user.</summary>
    public enum MessageType
    {
        UserRegistrationPrivate,
        UserRegistrationVerified
    }
}
