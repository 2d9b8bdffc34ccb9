/*
 * Base class for field templates that read typed settings from the UIHint attribute declared on
 * their column in the model. A derived template calls GetUIHintArg with a key and a fallback
 * value. The matching ControlParameters entry is converted to the requested type with that type's
 * TypeConverter, so one template can be tuned per column. FileUpload_EditField and ForeignKeyField
 * use it for DisplayWidth and AllowNavigation.
 */
namespace OblaNo
{
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.ComponentModel;
    using System.Web.DynamicData;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Provides a class that other UserControls may inherit from that adds the ability to extract a UIHint parameter from the
    /// attributes declared on any given property in the Model.
    /// </summary>
    public class FieldTemplateUserControlWithUIHintArgs : System.Web.DynamicData.FieldTemplateUserControl
    {
        /// <summary>
        /// Retrieve a strongly typed value from the UIHint attribute if one exists.  If there is no UIHint attribute set, or
        /// the UIHint attribute does not contain the 'key' specified, then the 'defaultValue' is returned.
        /// </summary>
        /// <typeparam name="T">The return type of the value.  This may be any simple type (int, string, bool, etc.)</typeparam>
        /// <param name="key">The Key value to use to retrieve the UIHint attribute from the PropertyMetadata</param>
        /// <param name="defaultValue">The value to return if the key does not exist in UIHint</param>
        /// <returns>A strongly typed value based on the UIHint argument contained in the Model for this property</returns>
        protected T GetUIHintArg<T>(string key, T defaultValue)
        {
            UIHintAttribute uiHint = null;  // holds any declared UIHint attribute queried on this property
            string defaultValueAsString = string.Empty;  // holds the default value, as converted to a string
            // The value starts as the caller's default, so every path that does not find the key
            // returns it unchanged.
            T returnValue = defaultValue;  // holds the value to be returned upon method exit

            // retrieve the UIHint attribute
            uiHint = (UIHintAttribute)Column.Attributes[typeof(UIHintAttribute)];
            // A column with no UIHint attribute falls straight through to the default.
            if (uiHint != null)
            {
                // this property has a UIHint attribute, so see if the dictionary for this attribute contains the indicated key
                if (uiHint.ControlParameters.ContainsKey(key))
                {
                    // this UIHint attribute's ControlParameter attribute contains the Key value we're looking for...
                    // so convert its text value into the type of data that was indicated by the caller
                    defaultValueAsString = uiHint.ControlParameters[key].ToString();
                    // The converter for T parses the invariant-culture string form, e.g. a
                    // DisplayWidth parameter of "40" becomes the int 40 and "false" becomes the
                    // bool false; text that T's converter cannot parse throws rather than falling
                    // back to the default.
                    TypeConverter typeConverter = TypeDescriptor.GetConverter(typeof(T));
                    returnValue = (T)typeConverter.ConvertFromInvariantString(defaultValueAsString);
                }
            }

            // return back the value that was determined.  It will either be a converted value from the UIHint collection, or the defaultValue
            // that the caller passed in, if there was no ControlParameter Key setting found in UIHint.
            return returnValue;
        }
    }
}
