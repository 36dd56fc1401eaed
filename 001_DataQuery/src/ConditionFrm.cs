/*
 * A dialog that collects query conditions: four text filters and a begin and end timestamp, each
 * made from a date picker plus hour, minute and second spinners. Load sets today from 00:00:01 to
 * 23:59:59. SureBtn_Click copies the trimmed text and the parsed times into the public fields,
 * sets ChooseResult and closes. The caller should read the fields only after the dialog closes and
 * ChooseResult is true.
 */
namespace DataQuery {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    public class ConditionFrm : Form {
        public DateTime BeginTime;
        private Button CloseBtn;
        public string CptName;
        private System.Windows.Forms.TextBox CptNametxt;
        public DateTime EndTime;
        private Container components = null;
        /// <summary>
        /// Only SureBtn_Click sets this, so closing any other way leaves it false.
        /// </summary>
        public bool ChooseResult = false;
        private DateTimePicker BeginDate;
        private NumericUpDown BeginHour;
        private NumericUpDown BeginMin;
        private NumericUpDown BeginSec;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Button SureBtn;
        private DateTimePicker EndDate;
        private NumericUpDown EndHour;
        private NumericUpDown EndMin;
        private NumericUpDown EndSec;
        public string StuName;
        private System.Windows.Forms.TextBox StuNametxt;
        public string StuNum;
        private System.Windows.Forms.TextBox StuNumtxt;
        public string UserName;
        private System.Windows.Forms.TextBox Usertxt;

        public ConditionFrm() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Closes without touching ChooseResult. Because CloseBtn is also the CancelButton, Esc
        /// ends up here as well.
        /// </summary>
        private void CloseBtn_Click(object sender, EventArgs e) {
            base.Close();
        }

        private void ConditionFrm_Load(object sender, EventArgs e) {
            BeginDate.Value = DateTime.Now;
            EndDate.Value = DateTime.Now;
            BeginHour.Value = 0;
            BeginMin.Value = 0;
            // The default start is 00:00:01 rather than midnight, and the end defaults to
            // 23:59:59.
            BeginSec.Value = 1;
            EndHour.Value = 23;
            EndMin.Value = 59;
            EndSec.Value = 59;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The spinner Maximum values (23 and 59) keep the hour, minute and second parts in range
        /// for the later DateTime.Parse.
        /// </summary>
        private void InitializeComponent() {
            ResourceManager manager = new ResourceManager(typeof(ConditionFrm));
            this.label1 = new Label();
            this.CptNametxt = new System.Windows.Forms.TextBox();
            this.label2 = new Label();
            this.StuNumtxt = new System.Windows.Forms.TextBox();
            this.label3 = new Label();
            this.BeginDate = new DateTimePicker();
            this.BeginHour = new NumericUpDown();
            this.label4 = new Label();
            this.BeginMin = new NumericUpDown();
            this.label5 = new Label();
            this.EndDate = new DateTimePicker();
            this.EndMin = new NumericUpDown();
            this.label6 = new Label();
            this.EndHour = new NumericUpDown();
            this.label7 = new Label();
            this.StuNametxt = new System.Windows.Forms.TextBox();
            this.label8 = new Label();
            this.Usertxt = new System.Windows.Forms.TextBox();
            this.SureBtn = new Button();
            this.CloseBtn = new Button();
            this.label9 = new Label();
            this.label10 = new Label();
            this.BeginSec = new NumericUpDown();
            this.EndSec = new NumericUpDown();
            this.label11 = new Label();
            this.label12 = new Label();
            ((ISupportInitialize)this.BeginHour).BeginInit();
            ((ISupportInitialize)this.BeginMin).BeginInit();
            ((ISupportInitialize)this.EndMin).BeginInit();
            ((ISupportInitialize)this.EndHour).BeginInit();
            ((ISupportInitialize)this.BeginSec).BeginInit();
            ((ISupportInitialize)this.EndSec).BeginInit();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0x16, 15);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x42, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "计算机名称";
            this.CptNametxt.Location = new System.Drawing.Point(90, 8);
            this.CptNametxt.Name = "CptNametxt";
            this.CptNametxt.Size = new Size(0x72, 0x15);
            this.CptNametxt.TabIndex = 0;
            this.CptNametxt.Text = "";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0xd6, 15);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x36, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "学生编号";
            this.StuNumtxt.Location = new System.Drawing.Point(0x10c, 8);
            this.StuNumtxt.Name = "StuNumtxt";
            this.StuNumtxt.Size = new Size(0x70, 0x15);
            this.StuNumtxt.TabIndex = 1;
            this.StuNumtxt.Text = "";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0x22, 0x42);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x36, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "起始时间";
            this.BeginDate.Location = new System.Drawing.Point(90, 0x3b);
            this.BeginDate.Name = "BeginDate";
            this.BeginDate.Size = new Size(0x70, 0x15);
            this.BeginDate.TabIndex = 5;
            this.BeginHour.Maximum = new decimal(23);
            this.BeginHour.Location = new System.Drawing.Point(210, 0x3b);
            this.BeginHour.Name = "BeginHour";
            this.BeginHour.Size = new Size(40, 0x15);
            this.BeginHour.TabIndex = 6;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0xfe, 0x42);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x11, 14);
            this.label4.TabIndex = 7;
            this.label4.Text = "时";
            this.BeginMin.Maximum = new decimal(59);
            this.BeginMin.Location = new System.Drawing.Point(270, 0x3b);
            this.BeginMin.Name = "BeginMin";
            this.BeginMin.Size = new Size(40, 0x15);
            this.BeginMin.TabIndex = 8;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0x22, 0x5d);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x36, 14);
            this.label5.TabIndex = 9;
            this.label5.Text = "终止时间";
            this.EndDate.Location = new System.Drawing.Point(90, 0x56);
            this.EndDate.Name = "EndDate";
            this.EndDate.Size = new Size(0x70, 0x15);
            this.EndDate.TabIndex = 10;
            this.EndMin.Maximum = new decimal(59);
            this.EndMin.Location = new System.Drawing.Point(270, 0x56);
            this.EndMin.Name = "EndMin";
            this.EndMin.Size = new Size(40, 0x15);
            this.EndMin.TabIndex = 8;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0xfe, 0x5d);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x11, 14);
            this.label6.TabIndex = 7;
            this.label6.Text = "时";
            this.EndHour.Maximum = new decimal(23);
            this.EndHour.Location = new System.Drawing.Point(210, 0x56);
            this.EndHour.Name = "EndHour";
            this.EndHour.Size = new Size(40, 0x15);
            this.EndHour.TabIndex = 6;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(0x22, 0x27);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x36, 14);
            this.label7.TabIndex = 11;
            this.label7.Text = "学生姓名";
            this.StuNametxt.Location = new System.Drawing.Point(90, 0x20);
            this.StuNametxt.Name = "StuNametxt";
            this.StuNametxt.Size = new Size(0x72, 0x15);
            this.StuNametxt.TabIndex = 2;
            this.StuNametxt.Text = "";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0xd6, 0x27);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x36, 14);
            this.label8.TabIndex = 13;
            this.label8.Text = "值班人员";
            this.Usertxt.Location = new System.Drawing.Point(0x10c, 0x20);
            this.Usertxt.Name = "Usertxt";
            this.Usertxt.Size = new Size(0x70, 0x15);
            this.Usertxt.TabIndex = 3;
            this.Usertxt.Text = "";
            this.SureBtn.Location = new System.Drawing.Point(0x18c, 9);
            this.SureBtn.Name = "SureBtn";
            this.SureBtn.TabIndex = 4;
            this.SureBtn.Text = "确定(&S)";
            this.SureBtn.Click += new EventHandler(this.SureBtn_Click);
            this.CloseBtn.DialogResult = DialogResult.Cancel;
            this.CloseBtn.Location = new System.Drawing.Point(0x18c, 0x24);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.TabIndex = 0x10;
            this.CloseBtn.Text = "取消(&C)";
            this.CloseBtn.Click += new EventHandler(this.CloseBtn_Click);
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0x134, 0x42);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x11, 14);
            this.label9.TabIndex = 0x11;
            this.label9.Text = "分";
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(0x134, 0x5d);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x11, 14);
            this.label10.TabIndex = 0x12;
            this.label10.Text = "分";
            this.BeginSec.Location = new System.Drawing.Point(0x148, 0x3b);
            this.BeginSec.Maximum = new decimal(59);
            this.BeginSec.Name = "BeginSec";
            this.BeginSec.Size = new Size(40, 0x15);
            this.BeginSec.TabIndex = 0x13;
            this.EndSec.Location = new System.Drawing.Point(0x148, 0x56);
            this.EndSec.Maximum = new decimal(59);
            this.EndSec.Name = "EndSec";
            this.EndSec.Size = new Size(40, 0x15);
            this.EndSec.TabIndex = 0x13;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(0x170, 0x42);
            this.label11.Name = "label11";
            this.label11.Size = new Size(0x11, 14);
            this.label11.TabIndex = 20;
            this.label11.Text = "秒";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(0x170, 0x5d);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x11, 14);
            this.label12.TabIndex = 0x15;
            this.label12.Text = "秒";
            base.AutoScaleBaseSize = new Size(6, 14);
            base.CancelButton = this.CloseBtn;
            base.ClientSize = new Size(490, 0x77);
            base.Controls.AddRange(new System.Windows.Forms.Control[] { this.label12, this.label11, this.EndSec, this.BeginSec, this.label10, this.label9, this.CloseBtn, this.SureBtn, this.Usertxt, this.label8, this.StuNametxt, this.label7, this.EndMin, this.label6, this.EndHour, this.EndDate, this.label5, this.BeginMin, this.label4, this.BeginHour, this.BeginDate, this.label3, this.StuNumtxt, this.label2, this.CptNametxt, this.label1 });
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "ConditionFrm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "查询条件编辑";
            base.Load += new EventHandler(this.ConditionFrm_Load);
            ((ISupportInitialize)this.BeginHour).EndInit();
            ((ISupportInitialize)this.BeginMin).EndInit();
            ((ISupportInitialize)this.EndMin).EndInit();
            ((ISupportInitialize)this.EndHour).EndInit();
            ((ISupportInitialize)this.BeginSec).EndInit();
            ((ISupportInitialize)this.EndSec).EndInit();
            base.ResumeLayout(false);
        }

        private void SureBtn_Click(object sender, EventArgs e) {
            // Hour 9, minute 5, second 0 append " 9:5:0" to the short date string. Parse reads
            // this in the same current culture that ToShortDateString wrote.
            string BeginStr = this.BeginDate.Value.ToShortDateString() + " " + this.BeginHour.Value.ToString() + ":" + this.BeginMin.Value.ToString() + ":" + this.BeginSec.Value.ToString();
            string EndStr = this.EndDate.Value.ToShortDateString() + " " + this.EndHour.Value.ToString() + ":" + this.EndMin.Value.ToString() + ":" + this.EndSec.Value.ToString();
            this.CptName = this.CptNametxt.Text.Trim();
            this.StuNum = this.StuNumtxt.Text.Trim();
            this.StuName = this.StuNametxt.Text.Trim();
            this.UserName = this.Usertxt.Text.Trim();
            this.BeginTime =DateTime.Parse ( BeginStr);
            this.EndTime =DateTime.Parse( EndStr);
            // Set only after both parses succeed.
            this.ChooseResult = true;
            base.Close();
        }
    }
}
