/*
 * Starts a session on one machine chosen by the caller, either for a card holder looked up through
 * the IdCardService web service or for a user with no card. The constructor fills the rate boxes
 * from the caller's rate array and makes them read-only when editing is not allowed. The confirm
 * button sends control to HaveIdCardComeIn or NoIdCardComeIn. Each of these validates its input
 * and then calls GiveHimComputer, which rewrites the NodeClass in the owning DisplayFrm's
 * RightList row, refreshes that row, sends a UDP message to the client and appends a line to
 * Record.txt. The form closes only after a session has started, so a failed check leaves it open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.IO;
using ValleZo.IdCardService;

namespace ValleZo
{
	/// <summary>
	/// ComeInDirect 的摘要说明。
	/// </summary>
	public partial class ComeInDirectFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton OtherCheck;
		private System.Windows.Forms.RadioButton NetCheck;
		private System.Windows.Forms.RadioButton NormalCheck;
		private System.Windows.Forms.RadioButton AutoCheck;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox OtherRatetxt;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox NetRatetxt;
		private System.Windows.Forms.TextBox NormalRatetxt;
		private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private DisplayFrm myDisplayFrm=null;//定义DisplayFrm的对象
        private string WebServiceUrl=null;//web服务器访问地址
        private System.Windows.Forms.RadioButton HaveIdCardCheck;
        private byte[] PWD=null;
        private System.Windows.Forms.TextBox StuNumtxt;
        private System.Windows.Forms.RadioButton NoIdCardCheck;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Index into myDisplayFrm.RightList.Items of the machine the caller picked; every session
		/// this form starts goes to that one row.
		/// </summary>
		private int CptIndex = 0;//在排列焦点时的计算机序号
        /// <summary>
        /// Minimum balance the card path requires, taken from Rate[3]; the no-card path never
        /// compares against it.
        /// </summary>
        float CautionMoney = 0.0F;  //保证金的金额
        /// <summary>
        /// Rate must hold at least four entries: indexes 0 to 2 fill the normal, net and other rate
        /// boxes, and index 3 becomes CautionMoney. A zero ChangeNormalRate locks the first two
        /// boxes together and a zero ChangeOtherRate locks the third; any non-zero value, such as
        /// 1, leaves them editable.
        /// </summary>
        public ComeInDirectFrm(int ComputerIndex,float[] Rate,float ChangeNormalRate,float ChangeOtherRate,DisplayFrm myFrm,string ServiceUrl,byte[] pwd)
		{
			//
			// Windows 窗体设计器支持所必需的
            InitializeComponent();
            this.WebServiceUrl = ServiceUrl;//初始化web服务器访问地址
            this.PWD = pwd;
			this.myDisplayFrm = myFrm;
            this.NormalRatetxt.Text = Rate[0].ToString().Trim();
            this.NetRatetxt.Text = Rate[1].ToString().Trim();
            this.OtherRatetxt.Text = Rate[2].ToString().Trim();
            this.CptIndex = ComputerIndex;
            this.CautionMoney = Rate[3];
            if (ChangeNormalRate == 0)//如果不允许修改上机和上网的费率
            {
                this.NormalRatetxt.ReadOnly = true;
                this.NetRatetxt.ReadOnly = true;
            }
            else//如果允许修改上机和上网的费率
            {
                this.NormalRatetxt.ReadOnly = false;
                this.NetRatetxt.ReadOnly = false;
            }
            if (ChangeOtherRate == 0)//如果不允许修改其他情况的费率
            {
                this.OtherRatetxt.ReadOnly = true;
            }
            else//如果允许修改其他情况的费率
            {
                this.OtherRatetxt.ReadOnly = false;
            }
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        private void CloseBtn_Click(object sender, System.EventArgs e)//关闭窗口
        {
            this.Close();
        }
        //无论有证或无证上机都执行的操作
        private void GiveHimComputer(int CptIndex,string StuNum,string StuName,string StuPwd,float Balance,float GiveNormalRate,float GiveNetRate,float GiveOtherRate)
        {
            // The node already in the row's Tag is reused, so fields this method does not assign,
            // such as Id, Name and IpAddress, keep their values and are read further down for the
            // UDP target and the record line.
            NodeClass mytmpNode = new NodeClass();
            mytmpNode = (ValleZo.NodeClass)this.myDisplayFrm.RightList.Items[CptIndex].Tag;
            mytmpNode.StuNum = StuNum;
            mytmpNode.StuName = StuName;
            mytmpNode.StuPwd = StuPwd;
            // The four buttons are tested in turn, and a later match overwrites an earlier one:
            // AutoCheck gives 0, NormalCheck 1, NetCheck 2 and OtherCheck 3. If none is checked,
            // GiveState keeps whatever the node held before.
            if (this.AutoCheck.Checked == true)//按照身份
            {
                mytmpNode.GiveState = 0;
            }
            if (this.NormalCheck.Checked == true)//普通客户
            {
                mytmpNode.GiveState = 1;
            }
            if (this.NetCheck.Checked == true)//网吧客户
            {
                mytmpNode.GiveState = 2;
            }
            if (this.OtherCheck.Checked == true)//其他客户
            {
                mytmpNode.GiveState = 3;
            }
            // The new session begins with the three time counters at zero, matching the zeros
            // shown in columns 5 and 6 and written to the record.
            mytmpNode.PreState = 1;
            mytmpNode.CurState = 1;
            mytmpNode.NormalRate = GiveNormalRate;
            mytmpNode.NetRate = GiveNetRate;//上网费率
            mytmpNode.OtherRate = GiveOtherRate;
            // The begin time is built once and reused for the node, the list column and the record
            // line, so all three carry the identical string.
            string nowDString=DateTime.Now.ToShortDateString()+" "+DateTime.Now.ToLongTimeString();
            mytmpNode.BeginTime = nowDString;
            mytmpNode.Balance = float.Parse(Balance.ToString().Trim());
            mytmpNode.NormalTime = 0;
            mytmpNode.NetTime = 0;
            mytmpNode.OtherTime = 0;
            // ImageIndex 1 marks the row as occupied; ComeInFrm lists only rows whose ImageIndex
            // is 0 as free, so this machine drops out of that list.
            this.myDisplayFrm.RightList.Items[CptIndex].Tag = mytmpNode;
            this.myDisplayFrm.RightList.Items[CptIndex].ImageIndex = 1;
            this.myDisplayFrm.RightList.Items[CptIndex].StateImageIndex = 1;
            // The row needs at least eight subitems, because columns 1 to 7 are written: status,
            // number, name, begin time, two counters and balance.
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[1].Text = "上机";
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[2].Text = StuNum;
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[3].Text = StuName;
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[4].Text = nowDString;
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[5].Text = "0";
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[6].Text = "0";

            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[7].Text = Balance.ToString().Trim();
            this.myDisplayFrm.RightList.Items[CptIndex].Selected = true;
            // With GiveSureCheck set, the client at the node's IpAddress gets a comma-separated
            // message carrying the name and password; otherwise it gets UnLockScreen. Both
            // messages go to port 5002.
            if (this.myDisplayFrm.GiveSureCheck)//如果在锁屏状态下
            {
                this.myDisplayFrm.myUdp.SendUdpMessage("SJDJ,"+mytmpNode.StuName+","+mytmpNode.StuPwd,mytmpNode.IpAddress,5002);
            }
            else
            {
                this.myDisplayFrm.myUdp.SendUdpMessage("UnLockScreen",mytmpNode.IpAddress.Trim(), 5002);
            }

            //上机数据写盘
            if (this.myDisplayFrm.IsWritingFile == false)
            {
                // IsWritingFile on the shared DisplayFrm serves as a busy flag. When it is already
                // true, this session's record line is skipped rather than waited for. It is
                // cleared after the try block whether or not the write succeeded.
                this.myDisplayFrm.IsWritingFile=true;    
                // The line has fifteen comma-separated fields: Id, node Name, number, name,
                // GiveState, the three rates, begin time, four zeros, balance, and the password
                // passed through NodeClass.ProtectPwd.
                string str=mytmpNode.Id.ToString().Trim()+","+mytmpNode.Name+","+StuNum.Trim()+","+StuName+","+mytmpNode.GiveState.ToString().Trim()+","+GiveNormalRate.ToString().Trim()+","+GiveNetRate.ToString().Trim()+","+GiveOtherRate.ToString().Trim()+","+nowDString.Trim()+",0,0,0,0,"+mytmpNode.Balance.ToString().Trim()+","+NodeClass.ProtectPwd(mytmpNode.StuPwd);//将上机数据写入磁盘
                StreamWriter f = null;
                try
                {
                    // AppendText creates Record.txt beside the executable if it is missing. If
                    // writing fails, the writer is closed when it was opened and the exception is
                    // shown, but the session set up above stays in place.
                    f = File.AppendText(Application.StartupPath+"\\Record.txt");//打开相应的文件
                    f.WriteLine(str);
                    f.Close();//将数据写入磁盘
                }
                catch(Exception ex)
                {
                    if (f != null)
                    {
                        f.Close();//先关闭文件
                    }
                    MessageBox.Show("在将数据写入磁盘的过程中出现了如下异常:\r\n" + ex.ToString(),"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                }
                this.myDisplayFrm.IsWritingFile = false;
            }
        }
        //有证上机操作
        private void HaveIdCardComeIn()
        {
            // An empty number stops here. After that, the lookup, the deposit check and the three
            // rate parses must all pass before GiveHimComputer runs; each failure shows a message
            // and returns with the form still open.
            string stunum=this.StuNumtxt.Text.Trim();//获取学号
            string stuname="";
            string StuPwd="";

            if (stunum.Length == 0)//如果学号为空
            {
                MessageBox.Show("有证上机时,证件号不能为空.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            //--------------------------------下面是通过web服务器得到相应的数据--------------------
            float Balance=0.0F;
            IdCardService.IdCardService myService = new IdCardService.IdCardService();
            myService.Url = this.WebServiceUrl + "/IdCardService.asmx";//设置web服务器地址
            // The returned DataSet must contain a table named sp_select_Student with Balance,
            // StuName and StuKey columns.
            DataSet ds = myService.SelectStudent(1, stunum, 0, this.PWD);
            if (ds.Tables["sp_select_Student"].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables["sp_select_Student"].Rows)//表示有数据
                {
                    // Only the first row whose column 0 is not null is used. If every row has
                    // column 0 null, Balance stays 0 and the name and password stay empty, so the
                    // deposit check alone decides whether the session goes ahead.
                    if (!row.IsNull(0))          //如果取出的姓名不为空 
                    {
                        Balance = float.Parse(row["Balance"].ToString().Trim());
                        stuname = row["StuName"].ToString().Trim();
                        // StuKey is read as a byte array and decoded with the system default code
                        // page; that text is what later goes out over UDP and through ProtectPwd.
                        StuPwd = Encoding.Default.GetString((byte[])row["StuKey"]);
                        break;
                    }
                }
            }
            else//如果没有此人的信息，就应该给出相应的提示信息
            {
                MessageBox.Show("没有此证件信息,不能利用该号码上机.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Only a strictly smaller balance is refused. With CautionMoney 10, a balance of 5 is
            // rejected and a balance of exactly 10 passes.
            if (Balance < CautionMoney)//如果余额少于保证金的金额
            {
                MessageBox.Show("此证件的余额只有"+ Balance.ToString().Trim() +"元,不足保证金"+ CautionMoney.ToString().Trim() +"元,请续费后继续上机.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            //------------------------------------------------
            float mynormalrate = 0.0F;
            try
            {
                mynormalrate = float.Parse(this.NormalRatetxt.Text.Trim());
            }
            catch
            {
                MessageBox.Show("上机费率只能为数字.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            float mynetrate = 0.0F;
            try
            {
                mynetrate = float.Parse(this.NetRatetxt.Text.Trim());
            }
            catch
            {
                MessageBox.Show("上网费率只能为数字.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            float myotherrate = 0.0F;
            try
            {
                myotherrate = float.Parse(this.OtherRatetxt.Text.Trim());
            }
            catch
            {
                MessageBox.Show("其他情况费率只能为数字.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            this.GiveHimComputer(this.CptIndex,stunum,stuname,StuPwd,Balance,mynormalrate,mynetrate,myotherrate);

            this.Close();
        }

        //无证上机操作
        private void NoIdCardComeIn()
        {
            float mynormalrate = 0.0F;
            try
            {
                mynormalrate = float.Parse(this.NormalRatetxt.Text.Trim());
            }
            catch
            {
                MessageBox.Show("上机费率只能为数字.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            float mynetrate = 0.0F;
            try
            {
                mynetrate = float.Parse(this.NetRatetxt.Text.Trim());
            }
            catch
            {
                MessageBox.Show("上网费率只能为数字.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            float myotherrate = 0.0F;
            try
            {
                myotherrate = float.Parse(this.OtherRatetxt.Text.Trim());
            }
            catch
            {
                MessageBox.Show("其他情况费率只能为数字.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // No lookup happens on this path. The number is built from the machine index, so index
            // 3 gives 无证3; the name is fixed, the password is empty and the balance is 0.
            this.GiveHimComputer(this.CptIndex, "无证" + this.CptIndex.ToString().Trim(), "无证上机", "", 0, mynormalrate, mynetrate, myotherrate);
            this.Close();
        }

        private void SureBtn_Click(object sender, System.EventArgs e)
        {
            // Any state other than NoIdCardCheck, including neither button being checked, takes
            // the card path.
            if (this.NoIdCardCheck.Checked == true)//如果无证上机
            {
                this.NoIdCardComeIn();
                return;
            }
            this.HaveIdCardComeIn();
            return;
        }

        private void StuNumtxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyValue 13 is Enter; this only moves focus to the confirm button and does not
            // submit anything.
            if (e.KeyValue == 13)//enter键
            {
                this.SureBtn.Focus();
            }
        }

    }
}
