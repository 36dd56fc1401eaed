/*
 * Code-behind base for a banner user control with no controls or logic; the constructor hooks
 * Init, which wires the empty Load handler.
 */
namespace WebOffice {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public abstract class StuTopBanner : System.Web.UI.UserControl {

		private void Page_Load(object sender, System.EventArgs e) {
		}

		public StuTopBanner() {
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
