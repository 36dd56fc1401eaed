namespace DataQuery {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 记录查询条件: ConditionFrm with 专业年级 in the first box and a row for 职务 and 交费原因.
    /// Callers read the fields only when ChooseResult is true.
    /// </summary>
    public class CardCondition2Frm : ConditionFrm {
        private TextBox JobNametxt = new TextBox();
        private TextBox PayReasontxt = new TextBox();

        public CardCondition2Frm() {
            this.Controls["label1"].Text = "专业年级";
            this.AddBox("职务", this.JobNametxt, "JobNametxt", 90);
            this.AddBox("交费原因", this.PayReasontxt, "PayReasontxt", 0x10c);
            this.ClientSize = new Size(490, 0x92);
        }

        private void AddBox(string title, TextBox box, string name, int x) {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x - 0x38, 0x78);
            label.Text = title;
            box.Name = name;
            box.Location = new Point(x, 0x71);
            box.Size = new Size(0x72, 0x15);
            this.Controls.Add(label);
            this.Controls.Add(box);
        }

        public string DeptName { get { return this.CptName; } }
        public string JobName { get { return this.JobNametxt.Text.Trim(); } }
        public string PayReason { get { return this.PayReasontxt.Text.Trim(); } }
    }
}
