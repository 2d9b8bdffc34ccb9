/*
 * Renders an image column as an img tag whose URL points at ImageHandler.ashx. The URL carries the
 * table, the column, the display size and every primary key value, so the handler can load the row
 * by itself. The image bytes never go into the page, and a null value hides the image.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using Microsoft.Web.DynamicData;

namespace OblaNo
{
    /// <summary>Shows an image column through ImageHandler.ashx, at the size its ImageFormat asks for.</summary>
    public class DbImageField : HideableFieldTemplateUserControl
    {
        protected System.Web.UI.WebControls.Image Image1;

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            Image1.Visible = FieldValue != null;
            if (FieldValue != null)
            {
                // A column with no ImageFormat attribute asks for a 100 by 100 box.
                ImageFormatAttribute format = MetadataAttributes.OfType<ImageFormatAttribute>().FirstOrDefault() ?? new ImageFormatAttribute(100, 100);
                StringBuilder url = new StringBuilder();
                url.AppendFormat("~/ImageHandler.ashx?table={0}&column={1}&width={2}&height={3}", HttpUtility.UrlEncode(Column.Table.Name), HttpUtility.UrlEncode(Column.Name), format.DisplayWidth, format.DisplayHeight);
                for (int i = 0; i < Column.Table.PrimaryKeyColumns.Count; i++)
                {
                    // The keys are numbered pk0, pk1 and so on in PrimaryKeyColumns order, which
                    // is the order ImageHandler reads them back in. A table with a two-part key
                    // gives, for example, &pk0=5&pk1=7.
                    url.AppendFormat("&pk{0}={1}", i, DataBinder.GetPropertyValue(Row, Column.Table.PrimaryKeyColumns[i].Name));
                }
                Image1.ImageUrl = url.ToString();
            }
        }

        public override Control DataControl
        {
            get
            {
                return Image1;
            }
        }
    }
}
