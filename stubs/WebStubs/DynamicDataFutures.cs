// Stand-in for Dynamic Data Futures (Microsoft.Web.DynamicData), which no package serves.
// Holds the members the site's model and field templates use.
using System;
using System.Web.DynamicData;

namespace Microsoft.Web.DynamicData
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ImageFormatAttribute : Attribute
    {
        public ImageFormatAttribute(int displayWidth, int displayHeight)
        {
            DisplayWidth = displayWidth;
            DisplayHeight = displayHeight;
            DisplayInEdit = true;
        }

        public int DisplayWidth { get; private set; }
        public int DisplayHeight { get; private set; }
        public bool DisplayInEdit { get; set; }
    }

    public static class DynamicDataFutures
    {
        public static string GetDisplayName(MetaColumn column)
        {
            return column.DisplayName;
        }
    }
}
