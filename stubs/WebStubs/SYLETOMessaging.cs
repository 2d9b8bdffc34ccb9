// Stand-in for SYLETOMessaging, which no package serves: the messaging module the site sends mail through.
// It fills the named template from the name/value parameters and delivers the mail with System.Net.Mail
// into the pickup folder that appSettings "SYLETOMessagingPickupDirectory" names (app-relative or absolute).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Mail;
using System.Web.Hosting;

namespace SYLETOMessaging
{
    public class SYLETOMessagingException : Exception
    {
        public SYLETOMessagingException(string message, Exception inner) : base(message, inner) { }
    }

    public static class MsgModule
    {
        // template name -> subject, body; {Name} is replaced by the parameter of that name
        private static readonly Dictionary<string, string[]> Templates = new Dictionary<string, string[]>
        {
            { "feedback", new[] { "Feedback: {FeedbackSubject}", "<p>From {UserName} ({UserEmail}):</p>\n{Feedback}" } }
        };

        public static void Send(string to, string template, string[] parameters)
        {
            try
            {
                var values = new Dictionary<string, string>();
                for (int i = 0; i + 1 < parameters.Length; i += 2)
                    values[parameters[i]] = parameters[i + 1] ?? "";
                string[] text = Templates[template];
                var mail = new MailMessage(values["UserEmail"], to, Fill(text[0], values), Fill(text[1], values)) { IsBodyHtml = true };

                string folder = ConfigurationManager.AppSettings["SYLETOMessagingPickupDirectory"];
                if (folder.StartsWith("~"))
                    folder = HostingEnvironment.MapPath(folder);
                Directory.CreateDirectory(folder);
                using (var client = new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = folder })
                    client.Send(mail);
            }
            catch (Exception e)
            {
                throw new SYLETOMessagingException("The message could not be sent: " + e.Message, e);
            }
        }

        private static string Fill(string text, Dictionary<string, string> values)
        {
            foreach (var value in values)
                text = text.Replace("{" + value.Key + "}", value.Value);
            return text;
        }
    }
}
