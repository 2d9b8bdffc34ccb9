/*
 * Edit template for an image column that also has a public-visibility checkbox. On postback the
 * custom validator decodes the upload and scales it to fit the ImageFormatAttribute box, which
 * defaults to 100x100, keeping the aspect ratio. It encodes the result as PNG into
 * correctlySizedImage and rejects it if that is over 25 KB. ExtractValues later writes those PNG
 * bytes to the column, so validation has to run before values are extracted. Data binding stores a
 * cache key built from table, column and primary key values in ViewState, so that ExtractValues
 * can evict the cached image. In Edit mode it also points the preview at ImageHandler.ashx.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.DynamicData;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Drawing2D;
using Microsoft.Web.DynamicData;
using System.IO;
using System.Drawing;
using System.ComponentModel.DataAnnotations;

namespace OblaNo
{
    public class DbImageHideable_Edit : HideableFieldTemplateUserControl
    {
        /// <summary>
        /// Compared against the PNG length in bytes as 25 * 1024 = 25600.
        /// </summary>
        private const int MAXIMAGESIZE = 25; //Maximum file size in KBytes

        protected CheckBox CheckBox1;
        protected PlaceHolder PlaceHolderImage;
        protected System.Web.UI.WebControls.Image ImageEdit1;
        protected FileUpload FileUploadEdit;
        protected CustomValidator CustomValidator1;

        /// <summary>
        /// Filled by the validator and read by ExtractValues in the same request, so the two share
        /// this buffer.
        /// </summary>
        private MemoryStream correctlySizedImage = new MemoryStream();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every load, postbacks included, so the server-side check is wired up
            // before validation runs.
            CustomValidator1.ServerValidate += CustomValidator1_ServerValidate;
        }

        private void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (FileUploadEdit.HasFile)
            {
                //Load file bytes
                byte[] fileBytes = FileUploadEdit.FileBytes;

                //Check if uploaded file is an image
                try
                {
                    // FromStream throws on data that is not an image; the catch below turns that
                    // into a validation failure.
                    System.Drawing.Image uploadedImage = System.Drawing.Image.FromStream(this.FileUploadEdit.FileContent);

                    //Default to the user entered or UIHint dimensions
                    int height = 100, width = 100;
                    bool maintainAspectRatio = true;

                    if (MetadataAttributes.OfType<ImageFormatAttribute>().FirstOrDefault() != null)
                    {
                        //Get DisplayHeight and DisplayWidth from Microsoft.Web.DynamicData.ImageFormatAttribute if they've been set
                        ImageFormatAttribute imageFormat = MetadataAttributes.OfType<ImageFormatAttribute>().FirstOrDefault();
                        // Attribute dimensions replace the 100x100 default box.
                        width = imageFormat.DisplayWidth;
                        height = imageFormat.DisplayHeight;
                    }

                    //Make sure that we maintain the image's aspect ratio by adjusting the width and height dynamically
                    if (maintainAspectRatio)
                    {
                        // Scales by the larger ratio so the image fits inside the box. For
                        // example, 400x200 in a 100x100 box gives ratios 4 and 2, so height
                        // becomes 200 / 4 = 50 and the result is 100x50. Casts to int truncate.
                        if (((float)uploadedImage.Width / (float)width) > ((float)uploadedImage.Height / (float)height))
                            height = (int)(uploadedImage.Height / (((float)uploadedImage.Width / (float)width)));
                        else
                            width = (int)(uploadedImage.Width / ((float)uploadedImage.Height / (float)height));
                    }

                    //Create a resized image
                    System.Drawing.Image resizedImage = uploadedImage.GetThumbnailImage(width, height, null, IntPtr.Zero);

                    //Save a resized version of the image (a thumbnail has no format of its own to save in)
                    resizedImage.Save(correctlySizedImage, System.Drawing.Imaging.ImageFormat.Png);
                    // Both images are disposed once the PNG bytes are in correctlySizedImage.
                    resizedImage.Dispose();
                    uploadedImage.Dispose();
                }
                catch
                {
                    //It's not a valid image!
                    args.IsValid = false;
                    // Any exception during decode, resize or save lands here, so the size check
                    // below is skipped.
                    CustomValidator1.ErrorMessage = "Invalid image file.";
                }

                //Check if the file fits within the image upload file size limits after resizing (just to be safe)
                if (args.IsValid && correctlySizedImage.Length > (long)MAXIMAGESIZE * 1024)
                {
                    // The limit applies to the resized PNG, not the upload, so a large upload can
                    // pass once it has been scaled down.
                    args.IsValid = false;
                    CustomValidator1.ErrorMessage = "This image is too big, even after resizing . Max size is " + MAXIMAGESIZE.ToString() + "KBytes. Please try again with a smaller image";
                }
            }
            else
            {
                //No file selected for an image that is required
                if (Column.IsRequired)
                {
                    // DefaultIfEmpty supplies a fresh RequiredAttribute when the column has none,
                    // so there is always a message to format.
                    RequiredAttribute required = MetadataAttributes.OfType<RequiredAttribute>().DefaultIfEmpty(new RequiredAttribute()).First();
                    // The message is formatted with the column's display name.
                    CustomValidator1.ErrorMessage = required.FormatErrorMessage(DynamicDataFutures.GetDisplayName(Column));
                    args.IsValid = false;
                }
            }
        }

        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);

            // With no stored image, no cache key is saved and the preview is not touched.
            if (FieldValue == null)
            {
                //No image stored
            }
            else
            {
                //Default to the user entered or UIHint dimensions
                int height = 100, width = 100;
                bool showImagePlaceHolder = true;

                if (MetadataAttributes.OfType<ImageFormatAttribute>().FirstOrDefault() != null)
                {
                    //Get DisplayHeight and DisplayWidth from Microsoft.Web.DynamicData.ImageFormatAttribute if they've been set
                    ImageFormatAttribute imageFormat = MetadataAttributes.OfType<ImageFormatAttribute>().FirstOrDefault();
                    width = imageFormat.DisplayWidth;
                    height = imageFormat.DisplayHeight;
                    // DisplayInEdit decides whether the preview appears in edit mode.
                    showImagePlaceHolder = imageFormat.DisplayInEdit;
                }

                // Primary key values are joined with commas in key order; keys 7 and 3 on table T,
                // column C give the cache key "T:C:7,3".
                StringBuilder keys = new StringBuilder();

                //Generate keys
                for (int i = 0; i < Column.Table.PrimaryKeyColumns.Count; i++)
                {
                    if (keys.Length > 0)
                    {
                        keys.Append(',');
                    }

                    keys.Append(DataBinder.GetPropertyValue(Row, Column.Table.PrimaryKeyColumns[i].Name));
                }

                //Generate image cache key    
                string cacheKey = String.Format("{0}:{1}:{2}", Column.Table.Name, Column.Name, keys.ToString());

                //Can't access ControlState here, so use ViewState
                this.ViewState["CacheKey"] = cacheKey;

                //Image height/width is only used while editing
                if (Mode == DataBoundControlMode.Edit && showImagePlaceHolder)
                {
                    //Ensure the Image Placeholder is visible 
                    PlaceHolderImage.Visible = true;

                    //Generate ImageHandler url                                    
                    keys = new StringBuilder();
                    // Table and column names are URL-encoded. Primary key values follow as pk0,
                    // pk1 and so on, giving for example
                    // ~/ImageHandler.ashx?table=T&column=C&width=50&height=50&pk0=7.
                    keys.AppendFormat("~/ImageHandler.ashx?table={0}&column={1}&width={2}&height={3}", HttpUtility.UrlEncode(Column.Table.Name), HttpUtility.UrlEncode(Column.Name), width, height);

                    for (int i = 0; i < Column.Table.PrimaryKeyColumns.Count; i++)
                    {
                        keys.AppendFormat("&pk{0}={1}", i, DataBinder.GetPropertyValue(Row, Column.Table.PrimaryKeyColumns[i].Name));
                    }

                    // The preview reads the stored image through the handler instead of from the
                    // bound value.
                    ImageEdit1.ImageUrl = keys.ToString();
                }
            }
        }

        /// <summary>
        /// Writes the visibility flag under the VisibilityColumn hint, which defaults to the column
        /// name plus "Public" (e.g. "ImagePublic"). It then evicts the cached image and sets the
        /// image bytes.
        /// </summary>
        protected override void ExtractValues(System.Collections.Specialized.IOrderedDictionary dictionary)
        {
            //Set the Visibility Field
            dictionary[this.GetUIHintArg<string>("VisibilityColumn", Column.Name + "Public")] = VisibilityControl.Checked;

            //Update Row with Image            
            string cacheKey = (string)this.ViewState["CacheKey"];

            // The key is absent when data binding found no stored image, so there is nothing to
            // evict.
            if (!String.IsNullOrEmpty(cacheKey))
            {
                // Uses the same key that OnDataBinding built for this row and column.
                this.Cache.Remove(cacheKey);
            }

            //Image
            if (FileUploadEdit.HasFile)
            {
                // ToArray returns the whole PNG buffer, whatever the stream position.
                dictionary[Column.Name] = correctlySizedImage.ToArray();
            }
            else if (Mode == DataBoundControlMode.Insert)
            {
                //Set to null as there was no file uploaded; an edit keeps the stored image
                dictionary[Column.Name] = null;
            }
        }

        /// <summary>
        /// The preview image is the control the framework binds to.
        /// </summary>
        public override Control DataControl
        {
            get
            {
                return ImageEdit1;
            }
        }

        /// <summary>
        /// ExtractValues reads Checked from this checkbox for the visibility column.
        /// </summary>
        public override CheckBox VisibilityControl
        {
            get
            {
                return CheckBox1;
            }
        }
    }
}
