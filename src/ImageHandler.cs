/*
 * HTTP handler behind the image URLs of DbImageField. It looks up the named table and column in
 * the default Dynamic Data model and answers 404 unless the column holds byte[]. It then finds the
 * row by pk0, pk1 and so on, and sends the image as a PNG scaled to fit the requested box. A
 * missing row or a null value also gives 404.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.DynamicData;
using System.Web.UI;

namespace OblaNo
{
    /// <summary>
    /// Serves a row's image column (?table=&amp;column=&amp;pk0=…), scaled to fit the width and height asked for.
    /// </summary>
    public class ImageHandler : IHttpHandler
    {
        public bool IsReusable
        {
            // The handler keeps no state in fields, so one instance may serve many requests.
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            MetaTable table;
            MetaColumn column;
            if (!MetaModel.Default.TryGetTable(context.Request["table"], out table) || !table.TryGetColumn(context.Request["column"] ?? "", out column)
                || column.ColumnType != typeof(byte[]))
            {
                context.Response.StatusCode = 404;
                return;
            }

            IQueryable rows = table.GetQuery(table.CreateContext());
            for (int i = 0; i < table.PrimaryKeyColumns.Count; i++)
            {
                // Each key adds an equality condition. The query runs only in the foreach below,
                // which takes the first matching row. A missing pk value takes part in the filter
                // as null.
                rows = QueryableFilterUserControl.ApplyEqualityFilter(rows, table.PrimaryKeyColumns[i].Name, context.Request.QueryString["pk" + i]);
            }
            object row = null;
            foreach (object found in rows)
            {
                row = found;
                break;
            }
            byte[] bytes = row == null ? null : (byte[])DataBinder.GetPropertyValue(row, column.Name);
            if (bytes == null)
            {
                context.Response.StatusCode = 404;
                return;
            }

            int width, height;
            using (Image image = Image.FromStream(new MemoryStream(bytes)))
            {
                // A missing, unparseable or non-positive size falls back to the image's own size.
                // With neither size given, the scale is 1.
                if (!int.TryParse(context.Request["width"], out width) || width <= 0) width = image.Width;
                if (!int.TryParse(context.Request["height"], out height) || height <= 0) height = image.Height;
                // The scale keeps the aspect ratio. For example, a 400 by 200 image asked for at
                // 100 by 100 gives min(0.25, 0.5) = 0.25, so it becomes 100 by 50. The scale may
                // exceed 1, so small images are enlarged.
                float scale = Math.Min((float)width / image.Width, (float)height / image.Height);
                // Math.Max keeps each side at least 1 pixel. Without it, a very thin image would
                // round a side down to 0, and Bitmap throws for 0.
                using (Bitmap scaled = new Bitmap(image, Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale))))
                {
                    context.Response.ContentType = "image/png";
                    MemoryStream output = new MemoryStream();
                    scaled.Save(output, ImageFormat.Png);
                    output.WriteTo(context.Response.OutputStream);
                }
            }
        }
    }
}
