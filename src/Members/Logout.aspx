<%@ Page Language="C#" Inherits="OblaNo.Members.Logout" %>
