<%@ WebHandler Language="C#" Class="OblaNo.ImageHandler" %>
