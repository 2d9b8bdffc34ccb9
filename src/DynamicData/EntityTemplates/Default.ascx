<%@ Control Language="C#" Inherits="OblaNo.DefaultEntityTemplate" %>
<dd:EntityTemplate runat="server" ID="EntityTemplate1">
    <ItemTemplate>
        <tr>
            <td class="DDLightHeader"><asp:Label runat="server" OnInit="Label_Init" /></td>
            <td><dd:DynamicControl runat="server" ID="DynamicControl" OnInit="DynamicControl_Init" /></td>
        </tr>
    </ItemTemplate>
</dd:EntityTemplate>
