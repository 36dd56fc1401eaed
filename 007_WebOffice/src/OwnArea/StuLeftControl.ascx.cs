/*
 * Code-behind base for a user control whose six hyperlinks are supplied by the markup through
 * matching IDs; it runs no logic of its own. The constructor subscribes to Init, and Init wires
 * the empty Load handler, so Load is hooked before it fires.
 */
namespace WebOffice.OwnArea {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public abstract class StuLeftControl : System.Web.UI.UserControl {
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.HyperLink HyperLink4;
		protected System.Web.UI.WebControls.HyperLink HyperLink5;
		protected System.Web.UI.WebControls.HyperLink HyperLink9;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;

		private void Page_Load(object sender, System.EventArgs e) {
		}

		public StuLeftControl() {
			Init += new System.EventHandler(Page_Init);
		}


		private void Page_Init(object sender, System.EventArgs e) {
			InitializeComponent();
		}

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		///		</summary>
		private void InitializeComponent() {    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
