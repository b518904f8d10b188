<%@ Page Language="C#" %>
<%@ Import Namespace="ValteMex.Orion.Web" %>
<!DOCTYPE html>
<html>
<head>
	<meta charset="utf-8" />
	<title>Resources</title>
</head>
<body>
	<h1>Resources</h1>
	<% foreach (ResourceTemplateCategory category in ResourceTemplateManager.GetCategories()) { %>
	<h2><%= HttpUtility.HtmlEncode(category.Title) %> <small><%= HttpUtility.HtmlEncode(category.SubTitle) %></small></h2>
	<ul>
		<% foreach (ResourceTemplate template in category.ResourceTemplates) { %>
		<li><%= HttpUtility.HtmlEncode(template.Title) %> (<%= template.VirtualPath %>; needs <%= string.Join(", ", Array.ConvertAll(template.RequiredInterfaces, t => t.Name)) %>)</li>
		<% } %>
	</ul>
	<% } %>
</body>
</html>
