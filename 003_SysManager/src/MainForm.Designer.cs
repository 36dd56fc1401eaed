using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class MainForm
	{
		#region Windows 窗体设计器生成的代码
		private MenuItem NewItem(string text, System.EventHandler click)
		{
			MenuItem item = new MenuItem(text);
			if (click != null)
				item.Click += click;
			return item;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.imageList1 = new ImageList(this.components);
			this.TopManagerItem = NewItem("人员及权限管理(&U)", new System.EventHandler(this.TopManagerItem_Click));
			this.ComputerRoomItem = NewItem("机房管理(&C)", new System.EventHandler(this.ComputerRoomItem_Click));
			this.menuItem7 = NewItem("语音室管理(&S)", new System.EventHandler(this.menuItem7_Click));
			this.menuItem8 = NewItem("录像厅管理(&V)", new System.EventHandler(this.menuItem8_Click));
			this.menuItem12 = NewItem("原因维护(&R)", new System.EventHandler(this.menuItem12_Click));
			this.menuItem1 = NewItem("-", null);
			this.menuItem9 = NewItem("服务器设置(&O)", new System.EventHandler(this.menuItem9_Click));
			this.menuItem6 = NewItem("-", null);
			this.ExitItem = NewItem("退出系统(&X)", new System.EventHandler(this.ExitItem_Click));
			this.CommInfoItem = new MenuItem("系统管理(&M)", new MenuItem[] { this.TopManagerItem, this.ComputerRoomItem, this.menuItem7, this.menuItem8, this.menuItem12, this.menuItem1, this.menuItem9, this.menuItem6, this.ExitItem });
			this.menuItem2 = NewItem("帮助主题(&H)", new System.EventHandler(this.menuItem2_Click));
			this.menuItem3 = NewItem("访问网站(&W)", new System.EventHandler(this.menuItem3_Click));
			this.menuItem13 = NewItem("产品注册(&G)", new System.EventHandler(this.menuItem13_Click));
			this.menuItem10 = NewItem("-", null);
			this.menuItem5 = NewItem("关于本系统(&A)", new System.EventHandler(this.menuItem5_Click));
			this.menuItem11 = NewItem("-", null);
			this.menuItem4 = new MenuItem("帮助(&H)", new MenuItem[] { this.menuItem2, this.menuItem3, this.menuItem11, this.menuItem13, this.menuItem10, this.menuItem5 });
			this.mainMenu1 = new MainMenu(new MenuItem[] { this.CommInfoItem, this.menuItem4 });
			this.statusBarPanel1 = new StatusBarPanel();
			this.statusBarPanel1.AutoSize = StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Text = "就绪";
			this.statusBarPanel2 = new StatusBarPanel();
			this.statusBarPanel2.Text = "系统管理";
			this.statusBar1 = new StatusBar();
			this.statusBar1.Panels.AddRange(new StatusBarPanel[] { this.statusBarPanel1, this.statusBarPanel2 });
			this.statusBar1.ShowPanels = true;
			this.pictureBox1 = new PictureBox();
			this.pictureBox1.Dock = DockStyle.Top;
			this.pictureBox1.Height = 40;
			this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
			this.mdiClient1 = new MdiClient();
			this.mdiClient1.Dock = DockStyle.Fill;
			this.Controls.AddRange(new Control[] { this.mdiClient1, this.pictureBox1, this.statusBar1 });
			this.IsMdiContainer = true;
			this.Menu = this.mainMenu1;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(800, 560);
			this.Text = "系统管理";
			this.WindowState = FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
		}
		#endregion
	}
}
