/*
 * Edit template for a file column that shows the stored file as a link, lets the user delete that
 * file, and offers an upload box. The upload box width comes from the column's DisplayWidth UIHint
 * argument. On extract, the link text, not the upload control, supplies the column value. Saving a
 * newly chosen file is left to the hosting page, which reads FileUploadEdit1 through DataControl.
 */
namespace OblaNo
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// This UserControl is the same as the FileUpload field template, in that it provides for actions in the UI
    /// that allow a user to upload a file to the webserver.  In addition to that functionality, this class supports
    /// having the existing file rendered as a link whose URL starts with the resource base path, and deleting that file.
    /// </summary>
    public partial class FileUpload_EditField : FieldTemplateUserControlWithUIHintArgs
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // get the size of the FileUpload field, using the UIHintAttribute DisplayWidth to set it
            int fileFieldSize = GetUIHintArg<int>("DisplayWidth", 0);

            // if there is a dictionary setting, add Size attribute to the HTML
            if (fileFieldSize > 0)
            {
                this.FileUploadEdit1.Attributes.Add("Size", fileFieldSize.ToString());
            }
        }

        protected override void ExtractValues(System.Collections.Specialized.IOrderedDictionary dictionary)
        {
            // The saved value is whatever FileLink1 shows, so after DeleteFileBtn_Click blanks it,
            // the column receives the converted empty text.
            dictionary[Column.Name] = ConvertEditedValue(this.FileLink1.Text);
        }

        public override System.Web.UI.Control DataControl
        {
            get { return this.FileUploadEdit1; }
        }

        protected void DeleteFileBtn_Click(object sender, EventArgs e)
        {
            KeyUpload ku = new KeyUpload();
            // The button's CommandArgument carries the stored file reference, which is passed
            // unchanged to DeleteExistingKeyFile.
            ku.DeleteExistingKeyFile(this.Page, ((Button)sender).CommandArgument, null); // key is passed in CommandArgument

            this.FileLink1.Text = "";  // erase the hyperlink
            this.FileLink1.Visible = this.DeleteFileBtn.Visible = false; // hide the hyperlink and the button
        }

        public string GetResourceURL()
        {
            KeyUpload ku = new KeyUpload();
            // The link target is the base path joined directly to the stored field value, with no
            // separator added here.
            return ku.GetResourceBasePath() + this.FieldValueString;
        }
    }
}
