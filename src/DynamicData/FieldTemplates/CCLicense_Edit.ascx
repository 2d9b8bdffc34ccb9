<%@ Control Language="C#" Inherits="OblaNo.CCLicense_EditField" %>
<%-- The Creative Commons licence chooser fills cc_js_result_uri, cc_js_result_img and cc_js_result_name inside CCWidget. --%>
<div id="CCWidget" runat="server" class="cc-widget"></div>
<script type="text/javascript" src='<%= System.Web.Configuration.WebConfigurationManager.AppSettings["CCChooserScriptURL"] %>'></script>
<asp:TextBox ID="TextBox1" runat="server" Visible="false" Text="<%# FieldValueEditString %>" />
