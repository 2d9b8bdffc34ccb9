/*
 * Copies the three results of a client-side Creative Commons chooser from the posted form fields
 * into the row being saved. The target column names come from UI hint arguments, which default to
 * CCRightsURI, CCRightsImageURI and CCRightsDescription. TextBox1 only serves as the control the
 * framework binds to, while the saved values are read straight from Request.Form.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Specialized;

namespace OblaNo
{
    public class CCLicense_EditField : FieldTemplateUserControlWithUIHintArgs
    {
        protected HtmlGenericControl CCWidget;
        protected TextBox TextBox1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected override void ExtractValues(IOrderedDictionary dictionary)
        {
            //Get the ColumnNames for each of the CreativeCommon fields                        

            string Column_CCRightsURI = this.GetUIHintArg<string>("CCURI ColumnName", "CCRightsURI");
            string Column_CCRightsImage = this.GetUIHintArg<string>("CCImageURI ColumnName", "CCRightsImageURI");
            string Column_CCDescription = this.GetUIHintArg<string>("CCDescription ColumnName", "CCRightsDescription");

            // A form field missing from the post makes Request.Form return null, so null is
            // written to that column.
            dictionary[Column_CCRightsURI] = Request.Form["cc_js_result_uri"];
            dictionary[Column_CCRightsImage] = Request.Form["cc_js_result_img"];
            dictionary[Column_CCDescription] = Request.Form["cc_js_result_name"];
        }

        public override Control DataControl
        {
            get
            {
                return TextBox1;
            }
        }
    }
}
