/*
 * Builds a form for one entity by stamping the item template once for each scaffolded column. Each
 * copy goes into its own naming container so that repeated control IDs don't clash. Label_Init and
 * DynamicControl_Init read currentColumn, which OnLoad sets just before it builds that copy.
 */
using System;
using System.Web.DynamicData;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace OblaNo
{
    public class DefaultEntityTemplate : System.Web.DynamicData.EntityTemplateUserControl
    {
        /// <summary>
        /// Points at the column whose copy is being built; it means something only during the loop
        /// in OnLoad.
        /// </summary>
        MetaColumn currentColumn;

        protected global::System.Web.DynamicData.EntityTemplate EntityTemplate1;

        protected override void OnLoad(EventArgs e)
        {
            foreach (MetaColumn column in Table.GetScaffoldColumns(Mode, ContainerType))
            {
                currentColumn = column;
                Control group = new _NamingContainer();
                EntityTemplate1.ItemTemplate.InstantiateIn(group);
                // Adding the group to a loaded control makes its children catch up on Init here,
                // still inside this iteration, so the handlers see this column and not the next
                // one.
                EntityTemplate1.Controls.Add(group);
            }
        }

        protected void Label_Init(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Text = currentColumn.DisplayName;
        }

        protected void DynamicControl_Init(object sender, EventArgs e)
        {
            DynamicControl dc = (DynamicControl)sender;
            dc.DataField = currentColumn.Name;
        }

        /// <summary>
        /// Holds the controls of one column, so that each column's controls get their own IDs.
        /// </summary>
        public class _NamingContainer : Control, INamingContainer
        {
        }
    }
}
