namespace DataQuery {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 证件查询条件: ConditionFrm's student boxes, with 专业年级 in the first box and 职务 in the last, and no time range.
    /// Callers read the fields only when IsCancel is false.
    /// </summary>
    public class CardConditionFrm : ConditionFrm {
        public CardConditionFrm() {
            this.Controls["label1"].Text = "专业年级";
            this.Controls["label8"].Text = "职务";
            // The two time rows lie below the text boxes.
            foreach (Control c in this.Controls) {
                if (c.Top > 0x36) {
                    c.Visible = false;
                }
            }
            this.ClientSize = new Size(490, 0x3b);
        }

        public bool IsCancel { get { return !this.ChooseResult; } }
        public string DeptName { get { return this.CptName; } }
        public string JobName { get { return this.UserName; } }
    }
}
