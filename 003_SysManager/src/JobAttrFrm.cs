/*
 * Shows and edits one job's name, description and priority. On Load, DisplayJobInfo reads the
 * record from IdCardService into three text boxes, and any edit enables Apply. Apply or OK first
 * check that the priority text parses as an int, then send the values to SysManagerService through
 * UpdateJobInfo. After a successful update in which the name or priority was edited, the parent
 * ManageFrm's right-hand list is cleared and rebuilt by its CreateJobRightList. The base service
 * address and the PWD bytes from the constructor go with every call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SysManager
{
    public partial class JobAttrFrm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox Descriptiontxt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox Nametxt;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button AbortBtn;
        private System.Windows.Forms.Button SureBtn;
        private System.Windows.Forms.Button ApplyBtn;
        private string WebServiceUrl;
        private byte []PWD;
        private int JobId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox Prioritytxt;
        private System.Windows.Forms.Label label3;
        private ManageFrm ParentFm;
        /// <summary>
        /// NameChanged and PriChanged are set by their text boxes' TextChanged handlers and cleared
        /// only after a successful Apply; together they decide whether the parent list is rebuilt.
        /// </summary>
        bool NameChanged=false;
        bool PriChanged=false;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public JobAttrFrm(int JbId, ManageFrm ParentFrm,string ServiceUrl,byte []pwd)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            WebServiceUrl=ServiceUrl;
            PWD=pwd;
            JobId=JbId;
            ParentFm=ParentFrm;
            // Shows the id in the name box until Load replaces it; this assignment also raises
            // Nametxt_TextChanged.
            this.Nametxt.Text=JobId.ToString();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void DisplayJobInfo()
        {
            SysManager.IdCardService.IdCardService WelreRiaService=new SysManager.IdCardService.IdCardService();
            WelreRiaService.Url=this.WebServiceUrl+"/IdCardService.asmx";
            System.Data.DataSet Ds=WelreRiaService.SelectJobInfo(0,JobId,PWD);
            // Each row with a non-null first column overwrites the three boxes, so the last such
            // row wins; each assignment raises the matching TextChanged handler.
            foreach(System.Data.DataRow Row1 in Ds.Tables["sp_select_JobInfo"].Rows)
            {
                if(!Row1.IsNull(0))
                {
                    
                    this.Nametxt.Text=Row1["JobName"].ToString().Trim();
                    this.Descriptiontxt.Text=Row1["Description"].ToString().Trim();
                    this.Prioritytxt.Text=Row1["Priority"].ToString().Trim();
                }				
            }
        }
        private bool UpdateJobInfo()
        {
            // Parsed before any service call. Apply and OK test the same parse first, so a bad
            // priority is reported there instead of surfacing here.
            int PriTemp=int.Parse(Prioritytxt.Text.Trim());
            SysManager.SysManagerService.SysManagerService WelreRiaService=new SysManager.SysManagerService.SysManagerService();
            WelreRiaService.Url=this.WebServiceUrl+"/SysManagerService.asmx";
            int Result;
            Result=WelreRiaService.UpdateJobInfo(0,	JobId,	this.Nametxt.Text.Trim(),PriTemp,this.Descriptiontxt.Text.Trim(),PWD);
            // The parent list is rebuilt only for a positive result; a negative result still
            // returns true below, but without the rebuild.
            if(Result>0)
            {
                if(NameChanged==true|| PriChanged==true)
                {
                    // Items are cleared first so that CreateJobRightList fills an empty list.
                    ParentFm.RightList.Items.Clear();
                    ParentFm.CreateJobRightList();
                }
            }
            if(Result==0)
            {
                return false;
            }
            return true;

        }
        private void AbortBtn_Click(object sender, System.EventArgs e)
        {
          
            this.Close();

        }

        private void JobAttrFrm_Load(object sender, System.EventArgs e)
        {
            DisplayJobInfo();
            // Disabled after the load so the values just filled in do not count as pending edits;
            // the change flags are left as they are.
            this.ApplyBtn.Enabled=false;
        }

        private void ApplyBtn_Click(object sender, System.EventArgs e)
        {
            // The parsed value is discarded; the block only tests that the priority text is an int
            // before UpdateJobInfo is called.
            try
            {
                int PriTemp=int.Parse(Prioritytxt.Text.Trim());
            }
            catch
            {
                MessageBox.Show("优先级只能为正整数","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }
            bool Result;
            Result=UpdateJobInfo();
            if(Result==true)
            {
                this.ApplyBtn.Enabled=false;
                PriChanged=false;
                NameChanged=false;
                MessageBox.Show("恭喜恭喜:职务信息修改成功.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        private void Nametxt_TextChanged(object sender, System.EventArgs e)
        {
            NameChanged=true;
            this.ApplyBtn.Enabled=true;
        }

        private void Descriptiontxt_TextChanged(object sender, System.EventArgs e)
        {
            this.ApplyBtn.Enabled=true;
        }

        private void Prioritytxt_TextChanged(object sender, System.EventArgs e)
        {
            PriChanged=true;
            this.ApplyBtn.Enabled=true;
        }

        private void SureBtn_Click(object sender, System.EventArgs e)
        {
            // Unsaved edits are validated and saved before closing; a parse or service failure
            // keeps the form open.
            if(ApplyBtn.Enabled==true)
            {
                try
                {
                    int PriTemp=int.Parse(Prioritytxt.Text.Trim());
                }
                catch
                {
                    MessageBox.Show("优先级只能为正整数","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return;
                }
                bool Result;
                Result=UpdateJobInfo();
                if(Result!=true)
                {
                    MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return;
                }
            
            }
            this.Close();
        }
    }
}
