/*
 * Builds an edit form at load time by stamping the item template once for each scaffold column of
 * the current table, mode and container type. currentColumn carries the column from the loop into
 * the Init handlers of the label and dynamic control made in that pass. Label_PreRender later ties
 * each label to its field's input.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.DynamicData;

namespace OblaNo
{
    public class Default_EditEntityTemplate : System.Web.DynamicData.EntityTemplateUserControl
    {
        MetaColumn currentColumn;

        protected global::System.Web.DynamicData.EntityTemplate EntityTemplate1;
        protected global::System.Web.DynamicData.DynamicControl DynamicControl;

        protected override void OnLoad(EventArgs e)
        {
            foreach (MetaColumn column in Table.GetScaffoldColumns(Mode, ContainerType))
            {
                // Must be set before the group is added: adding it to a page already in Load runs
                // its controls' Init handlers, which read currentColumn.
                currentColumn = column;
                Control group = new DefaultEntityTemplate._NamingContainer();
                EntityTemplate1.ItemTemplate.InstantiateIn(group);
                EntityTemplate1.Controls.Add(group);
            }
        }

        protected void Label_Init(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            label.Text = currentColumn.DisplayName;
        }

        protected void Label_PreRender(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            // Each group is its own naming container, so this finds the DynamicControl of the
            // label's own column.
            DynamicControl fieldTemplate = (DynamicControl)label.FindControl("DynamicControl");
            FieldTemplateUserControl uc = fieldTemplate.FieldTemplate as FieldTemplateUserControl;

            // A field template without a data control leaves the label with no associated control.
            if (uc != null && uc.DataControl != null)
            {
                label.AssociatedControlID = uc.DataControl.GetUniqueIDRelativeTo(label);
            }
        }

        protected void DynamicControl_Init(object sender, EventArgs e)
        {
            //Sets the appropriate data field for each dynamic control corresponding to the current
            //MetaColumn.
            DynamicControl dc = (DynamicControl)sender;
            dc.DataField = currentColumn.Name;

        }

    }
}
