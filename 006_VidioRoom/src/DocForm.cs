/*
 * Shows a document search dialog backed by the SysManagerService web service, and lets the user
 * pick rows that still have copies left to lend. The constructor keeps the service base URL, a
 * byte array and a purview id, and every service call reuses them. Pressing Enter in the number
 * box runs a search and refills the list. Confirming or double-clicking checks the selection,
 * stores the chosen ids in ChooseDocId, clears IsAbort and closes the form. Cancelling sets
 * IsAbort and closes, so whoever opened the dialog reads those two public fields after it closes.
 */
using System.ComponentModel;
using System.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;


namespace VidioRoom {
    /// <summary>
    /// Summary description for DocForm.
    /// </summary>
    public class DocForm : System.Windows.Forms.Form {
        private System.Windows.Forms.Button SureBtn;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox Numstxt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox DocNumtxt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Base address only; each call appends the .asmx page name to it.
        /// </summary>
        private string WebServiceUrl;
        /// <summary>
        /// Passed unchanged as the last argument of every service call.
        /// </summary>
        private byte[] PWD;
        private int PurviewId;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ListView DocList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        public int[] ChooseDocId;
        public bool IsAbort = true;

        /// <summary>
        /// Stores the call settings only; no search runs until Enter is pressed in DocNumtxt.
        /// </summary>
        public DocForm(string ServiceUrl, byte[] pwd, int CurPurviewId) {
            InitializeComponent();
            WebServiceUrl = ServiceUrl;
            PWD = pwd;
            PurviewId = CurPurviewId;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DocForm));
            this.CloseBtn = new System.Windows.Forms.Button();
            this.SureBtn = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.Numstxt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.DocNumtxt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.DocList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // CloseBtn
            // 
            this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseBtn.Location = new System.Drawing.Point(432, 8);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.TabIndex = 3;
            this.CloseBtn.Text = "取消";
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // SureBtn
            // 
            this.SureBtn.Location = new System.Drawing.Point(352, 8);
            this.SureBtn.Name = "SureBtn";
            this.SureBtn.TabIndex = 2;
            this.SureBtn.Text = "确定";
            this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.Numstxt);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.DocNumtxt);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(530, 47);
            this.panel1.TabIndex = 3;
            // 
            // Numstxt
            // 
            this.Numstxt.Location = new System.Drawing.Point(362, 11);
            this.Numstxt.Name = "Numstxt";
            this.Numstxt.ReadOnly = true;
            this.Numstxt.Size = new System.Drawing.Size(80, 21);
            this.Numstxt.TabIndex = 7;
            this.Numstxt.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(284, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 14);
            this.label2.TabIndex = 6;
            this.label2.Text = "共找到资料数";
            // 
            // DocNumtxt
            // 
            this.DocNumtxt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.DocNumtxt.Location = new System.Drawing.Point(100, 11);
            this.DocNumtxt.Name = "DocNumtxt";
            this.DocNumtxt.Size = new System.Drawing.Size(160, 21);
            this.DocNumtxt.TabIndex = 0;
            this.DocNumtxt.Text = "";
            this.DocNumtxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DocNumtxt_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(68, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "编号";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.SureBtn);
            this.panel2.Controls.Add(this.CloseBtn);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 247);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(530, 40);
            this.panel2.TabIndex = 4;
            // 
            // DocList
            // 
            this.DocList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DocList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                    this.columnHeader1,
                    this.columnHeader2,
                    this.columnHeader3,
                    this.columnHeader5,
                    this.columnHeader4});
            this.DocList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DocList.FullRowSelect = true;
            this.DocList.GridLines = true;
            this.DocList.HideSelection = false;
            this.DocList.Location = new System.Drawing.Point(0, 47);
            this.DocList.Name = "DocList";
            this.DocList.Size = new System.Drawing.Size(530, 200);
            this.DocList.SmallImageList = this.imageList1;
            this.DocList.TabIndex = 1;
            this.DocList.View = System.Windows.Forms.View.Details;
            this.DocList.DoubleClick += new System.EventHandler(this.DocList_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "编号";
            this.columnHeader1.Width = 93;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "名称";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "位置";
            this.columnHeader3.Width = 150;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "原始数量";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "借出数量";
            // 
            // DocForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.CloseBtn;
            this.ClientSize = new System.Drawing.Size(530, 287);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                    this.DocList,
                    this.panel2,
                    this.panel1});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "提取资料";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Marks the dialog as abandoned so ChooseDocId is not to be used.
        /// </summary>
        private void CloseBtn_Click(object sender, System.EventArgs e) {
            this.IsAbort = true;
            this.Close();
        }

        /// <summary>
        /// Shared by the confirm button and double-click: it validates every selected row and
        /// closes the form only if all of them pass.
        /// </summary>
        private void GetDocument() {
            if (this.DocList.SelectedItems.Count < 1) {
                MessageBox.Show("请先选中要提取的资料", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The array is sized to the selection and filled in selection order.
            int slen = this.DocList.SelectedItems.Count;
            this.ChooseDocId = new int[slen];
            for (int i = 0; i < slen; i++) {
                // Columns 3 and 4 hold the stock and lent-out counts added at 318 and 319, parsed
                // back from the displayed text.
                int DocNum = int.Parse(this.DocList.SelectedItems[i].SubItems[3].Text.Trim());
                int OutNum = int.Parse(this.DocList.SelectedItems[i].SubItems[4].Text.Trim());
                // A row with no copies left stops the whole pick, e.g. stock 3 with 3 lent out
                // fails while 3 with 2 lent passes; IsAbort keeps its value and the form stays
                // open.
                if (DocNum <= OutNum) {
                    MessageBox.Show("选中的资料中有资料已借完,请重新选择.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The document id comes from the item Tag set at 314, not from the shown number.
                this.ChooseDocId[i] = int.Parse(this.DocList.SelectedItems[i].Tag.ToString().Trim());
            }
            // Cleared only after every selected row passed the stock check.
            this.IsAbort = false;
            this.Close();
        }

        private void SureBtn_Click(object sender, System.EventArgs e) {
            this.GetDocument();
        }

        private void DocNumtxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // Only Enter triggers a search; other keys are left to the text box.
            if (e.KeyValue == 13)// 13 Enter
            {
                // Old results are cleared first, so each search replaces the list rather than
                // adding to it.
                this.DocList.Items.Clear();
                VidioRoom.SysManagerService.SysManagerService objWebService = new VidioRoom.SysManagerService.SysManagerService();
                objWebService.Url = this.WebServiceUrl + "/SysManagerService.asmx";
                // Filters by the typed number only, with the two other filters passed as empty
                // strings.
                DataSet MyDataSet = objWebService.SelectSpeechDocInfo(this.PurviewId, this.DocNumtxt.Text.Trim(), "", "", this.PWD);
                // The count includes rows skipped at 311, so it can exceed the number of list
                // items.
                Numstxt.Text = MyDataSet.Tables["sp_select_SpeechDoc"].Rows.Count.ToString().Trim();
                foreach (DataRow MyDataRow in MyDataSet.Tables["sp_select_SpeechDoc"].Rows) {
                    // Rows whose first column is null are left out of the list.
                    if (!(MyDataRow.IsNull(0))) {
                        ListViewItem MyItem = new ListViewItem();
                        MyItem.ImageIndex = 0;
                        MyItem.Tag = MyDataRow["DocId"].ToString().Trim();
                        MyItem.Text = MyDataRow["DocNum"].ToString().Trim();
                        MyItem.SubItems.Add(MyDataRow["DocName"].ToString().Trim());
                        MyItem.SubItems.Add(MyDataRow["Pos"].ToString().Trim());
                        MyItem.SubItems.Add(MyDataRow["Nums"].ToString().Trim());
                        MyItem.SubItems.Add(MyDataRow["OutNums"].ToString().Trim());
                        this.DocList.Items.Add(MyItem);

                    }
                }
                // Clears the box and keeps focus there, ready for the next number.
                this.DocNumtxt.Text = "";
                this.DocNumtxt.Focus();
            }

        }

        private void DocList_DoubleClick(object sender, System.EventArgs e) {
            this.GetDocument();
        }
    }
}
