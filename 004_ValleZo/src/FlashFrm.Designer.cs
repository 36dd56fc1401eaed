namespace ValleZo
{
	public partial class FlashFrm
	{
		private void InitializeComponent()
		{
			this.ClientSize = new System.Drawing.Size(360, 120);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FlashFrm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FlashFrm";
		}
	}
}
