<%@ Control Language="C#" Inherits="OblaNo.Default_EditEntityTemplate" %>
<dd:EntityTemplate runat="server" ID="EntityTemplate1">
    <ItemTemplate>
        <tr>
            <td class="DDLightHeader"><asp:Label runat="server" OnInit="Label_Init" OnPreRender="Label_PreRender" /></td>
            <td><dd:DynamicControl runat="server" ID="DynamicControl" Mode="Edit" OnInit="DynamicControl_Init" /></td>
        </tr>
    </ItemTemplate>
</dd:EntityTemplate>
