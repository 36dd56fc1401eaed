using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class FlashFrm
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FlashFrm));
			this.BackgroundImage = ((Image)(resources.GetObject("$this.BackgroundImage")));
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(400, 240);
			this.Text = "FlashFrm";
		}
		#endregion
	}
}
