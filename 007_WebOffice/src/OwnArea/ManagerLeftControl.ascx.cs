/*
 * Defines an abstract user control for the manager's left-hand navigation. It holds eight
 * HyperLink fields that ASP.NET binds from the markup by name, and its code sets nothing on them.
 * Init calls InitializeComponent, which attaches an empty Page_Load.
 */
namespace WebOffice.OwnArea
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    /// <summary>
    ///		ManagerLeftControl 的摘要说明。
    /// </summary>
    public abstract class ManagerLeftControl : System.Web.UI.UserControl
	{
        /// <summary>
        /// Each field name must match a control id in the markup for the binding to fill it.
        /// </summary>
        protected System.Web.UI.WebControls.HyperLink HyperLink2;
        protected System.Web.UI.WebControls.HyperLink HyperLink3;
        protected System.Web.UI.WebControls.HyperLink HyperLink4;
        protected System.Web.UI.WebControls.HyperLink HyperLink9;
        protected System.Web.UI.WebControls.HyperLink Hyperlink5;
        protected System.Web.UI.WebControls.HyperLink Hyperlink6;
        protected System.Web.UI.WebControls.HyperLink Hyperlink7;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
  
        public ManagerLeftControl(){
            Init += new System.EventHandler(Page_Init);
        }

        private void Page_Load(object sender, System.EventArgs e)
		{
		}
		private void Page_Init(object sender, EventArgs e)
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
    }
}
