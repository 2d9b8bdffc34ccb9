<%@ Control Language="C#" Inherits="OblaNo.PopupHelp" %>
<%-- The field template's column description, shown when the pointer rests on the question mark. --%>
<span class="popuphelp" title='<%# ((System.Web.DynamicData.FieldTemplateUserControl)NamingContainer).Column.Description %>'
    style='<%# String.IsNullOrEmpty(((System.Web.DynamicData.FieldTemplateUserControl)NamingContainer).Column.Description) ? "display:none" : "" %>'>?</span>
