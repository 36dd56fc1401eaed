/*
 * Starts a session for a card holder whose number, name, password and balance the caller has
 * already resolved, and lets the operator pick any machine that is currently free. On load it
 * copies the text of each DisplayFrm row whose ImageIndex is 0 into CptList, and stores those
 * rows' node Ids, in the same order, as a '*'-joined string in CptList.Tag. On confirm,
 * CheckValueValidate parses the three rates, matches the combo text to a listed machine, maps the
 * selection to a RightList row through GetComputerIndex and calls GiveHimComputer. GiveHimComputer
 * updates the row, notifies the client over UDP and appends to Record.txt.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValleZo
{
	/// <summary>
	/// ComeInFrm 的摘要说明。
	/// </summary>
	public partial class ComeInFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox StuNumtxt;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox NormalRatetxt;
		private System.Windows.Forms.TextBox NetRatetxt;
		private System.Windows.Forms.TextBox OtherRatetxt;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton AutoCheck;
		private System.Windows.Forms.RadioButton NormalCheck;
		private System.Windows.Forms.RadioButton NetCheck;
		private System.Windows.Forms.RadioButton OtherCheck;
		private System.Windows.Forms.TextBox Balancetxt;
		private System.Windows.Forms.ComboBox CptList;
		


		private DisplayFrm myDisplayFrm=null;//定义DisplayFrm的对象
        private string WebServiceUrl=null;//web服务器访问地址

        private byte[] PWD=null;
        
        private int CurManagerId;//当前系统管理员的管理员帐号
        private string CurStuNum;//当前登记的学生的学号
        private string CurStuName;//当前登记的学生的学生姓名
        /// <summary>
        /// This password is sent in the UDP message when GiveSureCheck is set, and it is written to
        /// Record.txt through NodeClass.ProtectPwd.
        /// </summary>
        private string CurStuPwd;//当前登记的学生的学生口令密码
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Rate needs at least three entries, at indexes 0 to 2. Unlike ComeInDirectFrm, this form
        /// reads no deposit from it, and the two change flags are ints, where zero locks the
        /// matching boxes. StuNum and StuName must not be null, because both are trimmed here.
        /// </summary>
        public ComeInFrm(int ManId,string StuNum, string StuName,string StuPwd, float Balance, float[] Rate, int ChangeNormalRate, int ChangeOtherRate,
            DisplayFrm myDisplay,string ServiceUrl,byte[] pwd)
		{
			//
			// Windows 窗体设计器支持所必需的
            InitializeComponent();
            this.WebServiceUrl = ServiceUrl;//初始化web服务器访问地址
            this.PWD=pwd;

            this.CurManagerId = ManId;
            this.CurStuNum = StuNum;
            this.CurStuPwd = StuPwd;

            this.myDisplayFrm = myDisplay;
            // The number box is read back when the session starts, so whatever it holds at confirm
            // time becomes the session number.
            this.StuNumtxt.Text = StuNum.Trim();
            this.CurStuName = StuName;
            this.Text = "上机登记 - " + StuName.Trim();
            this.NormalRatetxt.Text = Rate[0].ToString().Trim();
            this.NetRatetxt.Text = Rate[1].ToString().Trim();
            this.OtherRatetxt.Text = Rate[2].ToString().Trim();
            // The balance is shown as text and parsed back from Balancetxt in GiveHimComputer, so
            // the node receives what the box holds at confirm time.
            this.Balancetxt.Text = Balance.ToString().Trim();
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

        private void DisplayStudentInfo()//显示空闲的计算机列表
        {
            // Example: if the free rows carry node Ids 12, 15 and 20, Tag becomes 12*15*20* and
            // CptList gets those rows' Text in the same order, so combo index 1 stands for Id 15.
            // If no row is free, the list stays empty and nothing is selected.
            string tmpInfo = "";
            for (int i = 0; i < this.myDisplayFrm.RightList.Items.Count; i++)//遍历每一个计算机的列表
            {
                if (this.myDisplayFrm.RightList.Items[i].ImageIndex == 0)//如果该计算机是空机时
                {
                    NodeClass mytmpclass = new NodeClass();
                    mytmpclass = (NodeClass)this.myDisplayFrm.RightList.Items[i].Tag;
                    tmpInfo = tmpInfo + mytmpclass.Id.ToString()+"*";
                    this.CptList.Items.Add(this.myDisplayFrm.RightList.Items[i].Text);
                }
            }
            this.CptList.Tag = tmpInfo;
            if (this.CptList.Items.Count > 0)
            {
                this.CptList.SelectedIndex = 0;
            }

        }

		private void ComeInFrm_Load(object sender, System.EventArgs e)
		{
            // The list is filled on Load so the first free machine is already selected when the
            // form appears.
            this.DisplayStudentInfo();
            this.SureBtn.Focus();
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)//关闭窗口
		{
			this.Close();
		}
         
        //普通情况下上机操作
		private bool CheckValueValidate()//来检查数值等的合理性
		{
            float mynormalrate = 0.0F;
            try
            {
                mynormalrate = float.Parse(this.NormalRatetxt.Text.Trim());
            }
            catch
            {
                MessageBox.Show("上机费率只能为数字.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            float mynetrate = 0.0F;
            try
            {
                mynetrate = float.Parse(this.NetRatetxt.Text.Trim());
            }
            catch
            {
                MessageBox.Show("上网费率只能为数字.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            float myotherrate = 0.0F;
            try
            {
                myotherrate = float.Parse(this.OtherRatetxt.Text.Trim());
            }
            catch
            {
                MessageBox.Show("其他情况费率只能为数字.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
			// The combo text may have been typed rather than picked, so it is compared with every
			// item after trimming. A match also sets SelectedIndex, which GetComputerIndex depends
			// on, so this loop must run before that call.
			bool myflag = false;
			for (int j=0;j<this.CptList.Items.Count;j++)//遍历所有的计算机列表，以便寻求相同
			{
				if (this.CptList.Text.Trim() == this.CptList.Items[j].ToString().Trim())
				{
					this.CptList.SelectedIndex = j;
					myflag = true;
					break;
				}
			}
			// When nothing matches, including when the list is empty, the method stops here and
			// the form stays open.
			if (myflag==false)
			{
				MessageBox.Show("没有此计算机信息或者该计算机已经分配,请重新分配计算机.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return false;
			}
            // Despite its name, this method also starts the session: a true result means
            // GiveHimComputer has already run.
            int CptIndex = GetComputerIndex();
            GiveHimComputer(CptIndex, mynormalrate, mynetrate, myotherrate);
            return true;
		}
        //获取选中的计算机在右侧列表框的索引
        private int GetComputerIndex()
        {
            // Empty tokens, such as the one after the trailing '*', are skipped so that the
            // counter i lines up with combo indexes. For tokens 12, 15, 20 and an empty one, with
            // SelectedIndex 2, tmpId becomes 20.
            string mystr = CptList.Tag.ToString().Trim();//取得空闲计算机的ID列表
            string[] mylist = mystr.Split('*');//分割字符串构成字符串数据
            int i = -1;
            int tmpId = 0;
            foreach (string tmpstr in mylist)//可用foreach循环来遍历该数组
            {
                if (tmpstr.Trim().Length != 0)
                {
                    i++;
                    if (i == this.CptList.SelectedIndex)
                    {
                        tmpId = int.Parse(tmpstr);
                        break;
                    }
                }
            }
            //--------------下面是遍历计算机列表，寻找和tmpId相同的计算机的Id-------------------
            int CptIndex = 0;
            // A second pass maps the Id back to its current RightList position. If no node has
            // that Id, the method returns 0, the first row.
            for (int j = 0; j < this.myDisplayFrm.RightList.Items.Count; j++)
            {
                NodeClass mytmpNode = new NodeClass();
                mytmpNode = (NodeClass)this.myDisplayFrm.RightList.Items[j].Tag;
                if (mytmpNode.Id == tmpId)
                {
                    CptIndex = j;
                    break;
                }
            }
            return CptIndex;
        }

        //开始一次上机操作
        private void GiveHimComputer(int CptIndex, float GiveNormalRate, float GiveNetRate, float GiveOtherRate)
        {
            // The steps match GiveHimComputer in ComeInDirectFrm, except that the number, name,
            // password and balance come from this form's fields and boxes instead of parameters.
            // Fields not set here, such as Id and IpAddress, keep the node's existing values.
            NodeClass mytmpNode = new NodeClass();
            mytmpNode = (ValleZo.NodeClass)this.myDisplayFrm.RightList.Items[CptIndex].Tag;
            mytmpNode.StuNum = this.StuNumtxt.Text.Trim();
            mytmpNode.StuName = this.CurStuName.Trim();
            mytmpNode.StuPwd = this.CurStuPwd;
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
            mytmpNode.PreState = 1;
            mytmpNode.CurState = 1;
            mytmpNode.NormalRate = GiveNormalRate;
            mytmpNode.NetRate = GiveNetRate;//上网费率
            mytmpNode.OtherRate = GiveOtherRate;
            string nowDString = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
            mytmpNode.BeginTime = nowDString;
            mytmpNode.Balance = float.Parse(this.Balancetxt.Text.Trim());
            mytmpNode.NormalTime = 0;
            mytmpNode.NetTime = 0;
            mytmpNode.OtherTime = 0;
            this.myDisplayFrm.RightList.Items[CptIndex].Tag = mytmpNode;
            // ImageIndex 1 takes this row out of the free list that DisplayStudentInfo builds the
            // next time a ComeInFrm loads.
            this.myDisplayFrm.RightList.Items[CptIndex].ImageIndex = 1;
            this.myDisplayFrm.RightList.Items[CptIndex].StateImageIndex = 1;
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[1].Text = "上机";
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[2].Text = this.StuNumtxt.Text.Trim();
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[3].Text = this.CurStuName.Trim();
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[4].Text = nowDString;
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[5].Text = "0";
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[6].Text = "0";
            this.myDisplayFrm.RightList.Items[CptIndex].SubItems[7].Text = this.Balancetxt.Text.Trim();
            this.myDisplayFrm.RightList.Items[CptIndex].Selected = true;
            // Both messages go to port 5002 at the node's IpAddress; the credentials message is
            // sent only when GiveSureCheck is set.
            if (this.myDisplayFrm.GiveSureCheck)//如果在锁屏状态下
            {
                this.myDisplayFrm.myUdp.SendUdpMessage("SJDJ," + mytmpNode.StuName + "," + mytmpNode.StuPwd, mytmpNode.IpAddress, 5002);
            }
            else
            {
                this.myDisplayFrm.myUdp.SendUdpMessage("UnLockScreen", mytmpNode.IpAddress.Trim(), 5002);
            }

            //上机数据写盘
            if (this.myDisplayFrm.IsWritingFile == false)
            {
                // The shared busy flag on DisplayFrm means the record line is skipped when another
                // write is flagged in progress. The flag is cleared again after the try block.
                this.myDisplayFrm.IsWritingFile = true;
                // The layout is the same fifteen-field line as in ComeInDirectFrm, except that the
                // machine name comes from the row's Text rather than the node's Name.
                string str = mytmpNode.Id.ToString().Trim()
                    + "," + this.myDisplayFrm.RightList.Items[CptIndex].Text.Trim()
                    + "," + this.StuNumtxt.Text.Trim()
                    + "," + this.CurStuName.Trim() + "," + mytmpNode.GiveState.ToString().Trim()
                    + "," + GiveNormalRate.ToString().Trim() + "," + GiveNetRate.ToString().Trim()
                    + "," + GiveOtherRate.ToString().Trim() + "," + nowDString.Trim()
                    + ",0,0,0,0," + mytmpNode.Balance.ToString().Trim()
                    + "," + NodeClass.ProtectPwd(mytmpNode.StuPwd);//将上机数据写入磁盘
                System.IO.StreamWriter sw = null;

                try
                {
                    // If opening or writing fails, the writer is closed when it exists and the
                    // exception is shown, but the session started above remains.
                    sw = System.IO.File.AppendText(Application.StartupPath + "\\Record.txt");//打开相应的文件
                    sw.WriteLine(str);
                    sw.Close();//将数据写入磁盘
                }
                catch (Exception e)
                {
                    if (sw != null)
                    {
                        sw.Close();//先关闭文件
                    }
                    MessageBox.Show("在将数据写入磁盘的过程中出现了如下异常:\r\n" + e.ToString(),"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                }
                this.myDisplayFrm.IsWritingFile = false;
            }
        }
		/// <summary>
		/// The form closes only on a true result, so any failed check keeps it open for the
		/// operator to correct the input.
		/// </summary>
		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			//检查各种数值的合理性
			bool myflag = this.CheckValueValidate();
			if (myflag==false)
			{
				return;
			}
			this.Close();
		}

       
	}
}
