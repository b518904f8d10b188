using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Web.UI
{
	/// <summary>
	/// Base of the resources (user controls) placed on a view. Resource is the Resources row the
	/// page set; its settings are rows of ResourceProperties.
	/// </summary>
	public abstract class BaseResourceControl : UserControl, IResource
	{
		public ResourceInfo Resource { get; set; }

		public abstract string Title { get; }

		public virtual string SubTitle
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// Page that edits the resource's settings; empty when it has none.
		/// </summary>
		public virtual string EditURL
		{
			get { return string.Empty; }
		}

		public virtual IEnumerable<Type> RequiredInterfaces
		{
			get { return Type.EmptyTypes; }
		}

		protected void AddStylesheet(string url)
		{
			HtmlLink link = new HtmlLink();
			link.Href = url;
			link.Attributes["rel"] = "stylesheet";
			link.Attributes["type"] = "text/css";
			Page.Header.Controls.Add(link);
		}

		/// <summary>
		/// The nearest enclosing control that implements T (the resource host), or null.
		/// </summary>
		protected T GetInterfaceInstance<T>() where T : class
		{
			for (Control control = Parent; control != null; control = control.Parent)
			{
				if (control is T)
					return (T)(object)control;
			}
			return null;
		}

		/// <summary>
		/// The resource's stored value of the property, or defaultValue when it has none.
		/// </summary>
		protected string GetStringValue(string propertyName, string defaultValue)
		{
			using (SqlCommand cmd = SqlHelper.GetTextCommand("SELECT PropertyValue FROM ResourceProperties WHERE ResourceID=@ResourceID AND PropertyName=@PropertyName"))
			{
				cmd.Parameters.AddWithValue("@ResourceID", Resource.ID);
				cmd.Parameters.AddWithValue("@PropertyName", propertyName);
				object value = SqlHelper.ExecuteScalar(cmd);
				return value == null || value == DBNull.Value ? defaultValue : value.ToString();
			}
		}
	}
}
