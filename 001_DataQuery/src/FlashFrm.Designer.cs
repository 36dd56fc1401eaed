namespace DataQuery {
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FlashFrm {
        private void InitializeComponent() {
            this.BackColor = Color.SteelBlue;
            this.ClientSize = new Size(400, 240);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FlashFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "数据查询系统";
        }
    }
}
