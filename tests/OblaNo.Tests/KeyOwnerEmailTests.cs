/*
 * Fills in the key-owner contact form as a signed-in user and checks both the confirmation page
 * and the one mail written to the folder named by MAIL_DIR. The folder is emptied first so that
 * message can be picked out alone. A second test only checks that validators are wired to the
 * three required fields and that the send button posts back through the page's script.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace OblaNo.Tests
{
    public class KeyOwnerEmailTests
    {
        private static readonly string MailDir = Environment.GetEnvironmentVariable("MAIL_DIR");

        [Fact]
        public void SignedInVisitorWritesToTheKeysContactEmail()
        {
            Directory.CreateDirectory(MailDir);
            // Clearing old mail matters because the message is later taken with Single, which
            // throws when the folder holds none or several files.
            foreach (var f in Directory.GetFiles(MailDir)) File.Delete(f);
            using (var browser = new Browser())
            {
                browser.SignIn("alice", "alice-pw");
                browser.Get("/Secure/SendEmail/KeyOwner.aspx?id=1");
                browser.Post(new Dictionary<string, string> {
                    { "$EmailFromAddressTBX", "reader@example.net" }, { "$SubjectTBX", "About your millipede key" },
                    { "$HtmlEditor1", "<p>Couplet 4 is unclear.</p>" }, { "$SendBtn", "Send" } });
                Assert.Contains("To: alice@example.org", browser.Html);
            }
            string mail = File.ReadAllText(Directory.GetFiles(MailDir).Single());
            Assert.Contains("To: alice@example.org", mail);
            Assert.Contains("From: reader@example.net", mail);
            // The subject typed into the form is expected to arrive with "Feedback: " put in front
            // of it.
            Assert.Contains("Subject: Feedback: About your millipede key", mail);
            Assert.Contains("Couplet 4 is unclear.", mail);
        }

        [Fact]
        public void TheRequiredFieldsAreValidatedBeforeSending()
        {
            using (var browser = new Browser())
            {
                browser.SignIn("alice", "alice-pw");
                string page = browser.Get("/Secure/SendEmail/KeyOwner.aspx?id=1");
                foreach (var field in new[] { "SubjectTBX", "EmailFromAddressTBX", "HtmlEditor1" })
                    Assert.Matches("controltovalidate\\s*=\\s*\"[^\"]*" + field + "\"", page);
                Assert.Matches("name=\"[^\"]*SendBtn\"[^>]*onclick=\"WebForm_DoPostback", page);
            }
        }
    }
}
