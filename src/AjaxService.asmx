<%@ WebService Language="C#" Class="OblaNo.AjaxService" %>
