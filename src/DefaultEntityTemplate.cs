using System.Web.UI;

namespace OblaNo
{
    public class DefaultEntityTemplate : System.Web.DynamicData.EntityTemplateUserControl
    {
        /// <summary>
        /// Holds the controls of one column, so that each column's controls get their own IDs.
        /// </summary>
        public class _NamingContainer : Control, INamingContainer
        {
        }
    }
}
