 /*
  * Code-behind for a page whose controls are declared as protected fields. GetTextWithKeyCount is
  * called from data-binding expressions to fill a token in bound text with the number of KeyStore
  * rows. ChangeUserDetails_Click sends the user to a profile URL held in session state.
  */
 using System;
 using System.Linq;
 using System.Web;
 using System.Web.Security;
 using System.Web.UI;
 using System.Web.UI.WebControls;
 using System.Web.UI.WebControls.WebParts;
 using System.Web.UI.HtmlControls;
 using OblaNo.Model;
 
 namespace OblaNo
 {
    public class HomePage : System.Web.UI.Page
     {
        protected ScriptManagerProxy ScriptManagerProxy1;
        protected Label HelpContextID;
        protected FormView PageContentDLS;
        protected EntityDataSource PageContentsLDS;
        protected FormView FormView1;
        protected EntityDataSource PageSkyScraperLDS;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Works only while data binding, since Eval reads the current item. Each call opens its
        /// own context to count rows. For example, "We hold {n} keys" with token "{n}" and 42 rows
        /// gives "We hold 42 keys".
        /// </summary>
        public string GetTextWithKeyCount(string fieldName, string keyCountToken)
        {
            using (OblaNoEntities context = new OblaNoEntities())
            {
                return Eval(fieldName).ToString().Replace(keyCountToken, context.KeyStore.Count().ToString());
            }
        }

        protected void ChangeUserDetails_Click(object sender, EventArgs e)
        {
            Response.Redirect((string)Session["drupalUserProfileURL"]);
        }
    }
 }
