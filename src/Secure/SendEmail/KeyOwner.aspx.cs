/*
 * Handles the form for writing to the owner of a stored key. On Send it reads the sender, subject
 * and HTML body from the form. It replaces the recipient with the ContactEmail of the KeyStore row
 * named by the id query value, when such a row exists. It then echoes the message to a result
 * label and hands it to MsgModule.Send with the feedback template.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using SYLETOMessaging;
using OblaNo.Model;

namespace OblaNo.Secure.SendEmail
{
    public partial class KeyOwner : System.Web.UI.Page
    {


        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void SendBtn_Click(object sender, EventArgs e)
        {

            string emailFromAddress = EmailFromAddressTBX.Text;
            string emailToAddress = this.EmailToAddress.Text;
            string messageSubject = SubjectTBX.Text;
            string messageBody = HtmlEditor1.Text;

            // determine email addressee and insert into string
            string keyNumber = Request.QueryString["id"];
            // A missing, non-numeric or unknown id leaves the recipient taken from the
            // EmailToAddress literal; for example ?id=abc, or an id with no matching row, changes
            // nothing.
            if (keyNumber != null)
            {
                int keyId;
                if (int.TryParse(keyNumber, out keyId))
                {
                    using (var entity = new OblaNoEntities())
                    {
                        // FirstOrDefault returns null when no row matches, which the next check
                        // relies on; the context is disposed once the address has been copied out.
                        var ks = entity.KeyStore.FirstOrDefault(k => k.id.Equals(keyId));
                        if (ks != null) 
                        { 
                            emailToAddress = ks.ContactEmail ;
                        }
                    }
                }
            }

            // emailToAddress was in place ONLY to demonstrate email link process
            if (emailToAddress != null)
            {

                ResultLbl.Text = String.Format("To: {0}<br />From: {1}<br />Message: {2}<br />" +
                     "Still need to actually send the messsage and close this window",
                    HttpUtility.HtmlEncode(emailToAddress), HttpUtility.HtmlEncode(emailFromAddress), messageBody);

                try
                {

                    // MsgModule.Send takes a flat array of alternating names and values, so
                    // entries must stay in pairs; the sender's address fills both UserName and
                    // UserEmail.
                    var parameters = new[] 
                                        {   
                                            "UserName", emailFromAddress, 
                                            "UserEmail", emailFromAddress,
                                            "FeedbackSubject", messageSubject,
                                            "Feedback", messageBody
                                        }; 

                    MsgModule.Send(emailToAddress, "feedback", parameters);

                }
                catch (SYLETOMessagingException e1)
                {
                    throw new SYLETOMessagingException("Email error", e1);
                }
            }

        }

        protected void Cancel_Click(object sender, EventArgs e)
        {

        }
    }
}
