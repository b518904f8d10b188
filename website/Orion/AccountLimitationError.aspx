<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
	<title>Account limitation</title>
</head>
<body>
	<h1>Account limitation</h1>
	<p>The limitations of your account or of this view do not allow you to view <%= HttpUtility.HtmlEncode(Request.QueryString["NetObject"]) %>.</p>
</body>
</html>
