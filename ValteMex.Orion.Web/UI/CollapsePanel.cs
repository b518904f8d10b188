using System;
using System.Linq;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.UI.HtmlControls;
using System.Web.UI;

[assembly: WebResource("ValteMex.Orion.Web.UI.CollapsePanel.js", "text/javascript")]

namespace ValteMex.Orion.Web.UI
{
    /// <summary>
    /// A panel control with a clickable link that expands and collapses a panel.
    /// </summary>
    [DefaultProperty("Title"), ToolboxData("<{0}:CollapsePanel runat=server></{0}:CollapsePanel>")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "This is a WebControl.")]
    public class CollapsePanel : WebControl, INamingContainer
    {
        #region data members

        private ITemplate _titleTemplate;
        private CollapsePanelTitle _panelTitle;
        private CollapseBlock _collapseBlock;
        private ITemplate _blockTemplate;
        private HtmlImage _collapseButton;

        private object _dataSource;

        #endregion

        # region Properties

        /// <summary>
        /// Indicates that the collapse panel is initially collapsed.
        /// </summary>
        public bool Collapsed
        {
            get
            {
                // Defaults to false when never set; it is kept in view state across postbacks.
                return ViewState["Collapsed"] != null && (bool)ViewState["Collapsed"];
            }
            set
            {
                ViewState["Collapsed"] = value;
            }
        }

        /// <summary>
        /// The anchor that is rendered in the panel title.
        /// </summary>
        public CollapsePanelTitle PanelTitle
        {
            get
            {
                // Child controls are built on first use, so the title and block exist before they
                // are read.
                this.EnsureChildControls();
                return _panelTitle;
            }
        }

        /// <summary>
        /// The HTML control that is collapsed or expanded.
        /// </summary>
        public Control CollapseBlock
        {
            get
            {
                this.EnsureChildControls();
                return _collapseBlock;
            }
        }

        /// <summary>
        /// The data source used to hydrate the templates.
        /// </summary>
        /// <value>A database result row or data record.</value>
        public object DataSource { get { return _dataSource; } set { _dataSource = value; } }

        /// <summary>
        ///  The template for the area in the title bar of the panel.
        /// </summary>
        /// <returns>An <see cref="T:System.Web.UI.ITemplate"/></returns>
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        TemplateContainer(typeof(CollapsePanelTitle)),
        Description("The template for the title area."),
        DefaultValue((string)null),
        Browsable(false)
        ]
        public virtual ITemplate TitleTemplate
        {
            get
            {
                return _titleTemplate;
            }
            set
            {
                _titleTemplate = value;
            }
        }

        /// <summary>
        /// The template for the collapsible block.
        /// </summary>
        /// <returns>An <see cref="T:System.Web.UI.ITemplate"/></returns>
        [
        PersistenceMode(PersistenceMode.InnerProperty), 
        TemplateContainer(typeof(CollapseBlock)),
        Description("The template for the collapsible block."),
        DefaultValue((string)null),
        Browsable(false)
        ]
        public virtual ITemplate BlockTemplate
        {
            get
            {
                return _blockTemplate;
            }
            set
            {
                _blockTemplate = value;
            }
        }

        /// <summary>
        /// Gets the client ID of the collapsible area.
        /// </summary>
        private string CollapseAreaClientID
        {
            get
            {
                // Reading this builds the child controls if they do not exist yet.
                return this.CollapseBlock.ClientID;
            }
        }

        /// <summary>
        /// Gets the client ID of the collapse button.
        /// </summary>
        private string CollapseButtonClientID
        {
            get
            {
                // Valid only after CreateChildControls has set _collapseButton, or this throws.
                return _collapseButton.ClientID;
            }
        }

        /// <summary>
        /// Gets the URL of the collapse button.
        /// </summary>
        private string CollapseButtonURL
        {
            get
            {
                return "/Orion/images/Button.Collapse.gif";
            }
        }

        /// <summary>
        /// Gets the URL of the expand button.
        /// </summary>
        private string ExpandButtonURL
        {
            get
            {
                return "/Orion/images/Button.Expand.gif";
            }
        }

        /// <summary>
        /// Gets the JavaScript function to be executed when the collapse button or title are clicked.
        /// </summary>
        private string ClientClickFunction
        {
            get
            {
                // Returning false stops the "#" link from moving the page; the script comes from
                // the embedded resource registered in OnLoad.
                return string.Format("CollapsePanel_Click('{0}', '{1}'); return false;", CollapseButtonClientID, CollapseAreaClientID);
            }
        }

        #endregion
        
        #region methods

        /// <summary>
        /// Gets the child controls from the control collection, creating them first if needed.
        /// </summary>
        public override ControlCollection Controls
        {
            get
            {
                // Ensures children exist before anyone adds to or reads the collection.
                this.EnsureChildControls();
                return base.Controls;
            }
        }

        /// <summary>
        /// Called to initialize the child controls.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Clears first because DataBind and OnDataBinding may run this again with a data
            // source.
            this.Controls.Clear();

            HtmlAnchor collapseButton = BuildCollapseButton();
            HtmlGenericControl rightSide = BuildRightSide();

            HtmlTableCell cell1 = new HtmlTableCell();
            cell1.Style.Add(HtmlTextWriterStyle.VerticalAlign, "top");
            cell1.Style.Add(HtmlTextWriterStyle.Width, "12px");
            cell1.Style.Add(HtmlTextWriterStyle.PaddingTop, "2px");
            cell1.Controls.Add(collapseButton);

            HtmlTableCell cell2 = new HtmlTableCell();
            cell2.Style.Add(HtmlTextWriterStyle.VerticalAlign, "top");
            cell2.Controls.Add(rightSide);

            HtmlTableRow row = new HtmlTableRow();
            row.Controls.Add(cell1);
            row.Controls.Add(cell2);

            HtmlTable table = new HtmlTable();
            if (!String.IsNullOrEmpty(CssClass))
            {
                table.Attributes["class"] = CssClass;
            }
            table.CellPadding = 0;
            table.CellSpacing = 0;
            table.Controls.Add(row);

            this.Controls.Add(table);

            // Set after the table is added so the client IDs reflect the final control tree.
            collapseButton.Attributes.Add("onclick", ClientClickFunction);
            this.PanelTitle.Attributes.Add("onclick", ClientClickFunction);
            this.PanelTitle.HRef = "#";
        }

        /// <summary>
        /// Binds the data source to the control, rebuilding the child controls when a data source is set.
        /// </summary>
        public override void DataBind()
        {
            if (this.DataSource != null)
            {
                // Rebuilds so the templates are created again with the data item; the flag stops
                // EnsureChildControls from building them again.
                this.CreateChildControls();
                this.ChildControlsCreated = true;
            }
            else
            {
                this.EnsureChildControls();
            }

            base.DataBind();
        }

        /// <summary>
        /// Builds the collapse button.
        /// </summary>
        /// <returns>A new collapse button.</returns>
        private HtmlAnchor BuildCollapseButton()
        {
            _collapseButton = new HtmlImage();
            _collapseButton.Border = 0;
            // The starting icon must match the starting state: a collapsed panel shows the expand
            // image.
            _collapseButton.Src = this.Collapsed ? this.ExpandButtonURL : this.CollapseButtonURL;
            _collapseButton.Alt = this.Collapsed ? "Expand" : "Collapse";

            HtmlAnchor link = new HtmlAnchor() { HRef = "#" };
            link.Controls.Add(_collapseButton);

            return link;
        }

        private HtmlGenericControl BuildRightSide()
        {
            if (this.DataSource != null)
            {
                _collapseBlock = new CollapseBlock(this.DataSource);
                _panelTitle = new CollapsePanelTitle(this.DataSource);
            }
            else
            {
                _collapseBlock = new CollapseBlock();
                _panelTitle = new CollapsePanelTitle();
            }

            if (this.Collapsed)
            {
                // Hidden on the client only; the content is still rendered.
                _collapseBlock.Attributes.Add("style", "display: none;");
            }

            if (this.BlockTemplate != null)
            {
                this.BlockTemplate.InstantiateIn(_collapseBlock);
            }
            if (this.TitleTemplate != null)
            {
                this.TitleTemplate.InstantiateIn(_panelTitle);
            }

            HtmlGenericControl div = new HtmlGenericControl("div");
            div.Controls.Add(_panelTitle);
            div.Controls.Add(_collapseBlock);

            return div;
        }

        /// <summary>
        /// Handles the <see cref="E:System.Web.UI.Control.Load"/>
        ///  event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.EventArgs"/> object that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            this.Page.ClientScript.RegisterClientScriptResource(this.GetType(), "ValteMex.Orion.Web.UI.CollapsePanel.js");
            base.OnLoad(e);
        }

        /// <summary>
        /// Raises the <see cref="M:System.Web.UI.Control.DataBinding"/>
        ///  event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> object that contains the event data.</param>
        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);

            // A second rebuild when a data source is set; DataBind may already have built them
            // once.
            if (this.DataSource != null)
            {
                this.CreateChildControls();
            }
        }

        /// <summary>
        /// Renders no outer tag for the panel.
        /// </summary>
        /// <param name="writer">The writer used for rendering.</param>
        public override void RenderBeginTag(HtmlTextWriter writer)
        {
        }

        /// <summary>
        /// Renders no outer tag for the panel.
        /// </summary>
        /// <param name="writer">The writer used for rendering.</param>
        public override void RenderEndTag(HtmlTextWriter writer)
        {
        }

        #endregion
    }

    [System.ComponentModel.ToolboxItem(false)]
    public class CollapsePanelTitle : HtmlAnchor, INamingContainer
    {
        private object _dataItem;

        /// <summary>
        /// Internal constructors: only CollapsePanel creates these template containers.
        /// </summary>
        internal CollapsePanelTitle() { }

        internal CollapsePanelTitle(object dataItem)
        {
            _dataItem = dataItem;
        }

        public object Item
        {
            get
            {
                return _dataItem;
            }
        }
    }

    [System.ComponentModel.ToolboxItem(false)]
    public class CollapseBlock : HtmlGenericControl, INamingContainer
    {
        private object _dataItem;

        internal CollapseBlock()
            : base()
        {
            TagName = "div";
        }

        internal CollapseBlock(object dataItem)
            : base()
        {
            TagName = "div";
            _dataItem = dataItem;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Web.UI.Control.Init"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            // Indents the block to line up with the 12px button column.
            Style.Add(HtmlTextWriterStyle.PaddingLeft, "12px");
            base.OnInit(e);
        }

        public object DataItem
        {
            get
            {
                return _dataItem;
            }
        }
    }
}
