/*
 * Shows and edits one library's name and description through SysManagerService. Unlike the
 * department and job forms, the constructor itself reads the record with ReadLibraryInfo and then
 * disables Apply, so the form is already filled before it is shown. Edits enable Apply, and Apply
 * or OK send the trimmed text via UpdateLibInfo. When the name was edited, a successful update
 * renames the parent ManageFrm's currently selected tree node and its NodeClass. The base service
 * address and the PWD bytes go with every call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SysManager
{
    public partial class LibraryForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.TextBox Nametxt;
        private System.Windows.Forms.TextBox Descriptiontxt;
        private string WebServiceUrl;
        private byte []PWD;
        private int LibId;
        private System.Windows.Forms.Button ApplyBtn;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.Button SureBtn;
        private ManageFrm ParentFm;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set by Nametxt_TextChanged; when true, a successful UpdateLibInfo also renames the
        /// selected tree node.
        /// </summary>
        bool NameChange=false;

        public LibraryForm(int Id,ManageFrm ParentFrm, string ServiceUrl,byte []pwd)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            WebServiceUrl=ServiceUrl;
            PWD=pwd;
            ParentFm=ParentFrm;
            LibId=Id;
            // Filling the boxes raises their TextChanged handlers, which enable Apply; the next
            // line disables it again so the loaded values do not count as edits.
            ReadLibraryInfo();
            ApplyBtn.Enabled=false;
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
        private void ReadLibraryInfo()
        {
            SysManager.SysManagerService.SysManagerService WelreRiaService=new SysManager.SysManagerService.SysManagerService();
            WelreRiaService.Url=this.WebServiceUrl+"/SysManagerService.asmx";
            System.Data.DataSet Ds=WelreRiaService.SelectLibraryInfo(LibId,PWD);
            // Each row with a non-null first column overwrites both boxes. The last such row wins,
            // and an empty table leaves the boxes unchanged.
            foreach(System.Data.DataRow Row1 in Ds.Tables["sp_select_Library"].Rows)
            {
                if(!Row1.IsNull(0))
                {
                    
                    this.Nametxt.Text=Row1["LibName"].ToString().Trim();
                    this.Descriptiontxt.Text=Row1["Description"].ToString().Trim();
                }				
            }
        }
        private bool  UpdateLibInfo()
        {
            SysManager.SysManagerService.SysManagerService WelreRiaService=new SysManager.SysManagerService.SysManagerService();
            WelreRiaService.Url=this.WebServiceUrl+"/SysManagerService.asmx";
            int Result;
            Result=WelreRiaService.UpdateLibraryInfo(0,	LibId,	this.Nametxt.Text.Trim(),this.Descriptiontxt.Text.Trim(),PWD);
			
            // A service result of 0 means failure; any other value counts as success.
            if(Result==0)
            {
                return false;
            }
            else
            {
                if(NameChange==true)
                {
                    // The tree's selected node is taken to be this library, so it must not be null
                    // and its Tag must hold a NodeClass. Both its text and the NodeClass Name
                    // receive the trimmed new name.
                    ParentFm.LeftTree.SelectedNode.Text=Nametxt.Text.Trim();
                    NodeClass Node=new NodeClass();
                    Node=(NodeClass)ParentFm.LeftTree.SelectedNode.Tag;
                    Node.Name=Nametxt.Text.Trim();
                    ParentFm.LeftTree.SelectedNode.Tag=Node;
                }
            }
            return true;

        }

        private void ApplyBtn_Click(object sender, System.EventArgs e)
        {
            bool Result;
            Result=UpdateLibInfo();
            if(Result==true)
            {
                this.ApplyBtn.Enabled=false;
                MessageBox.Show("恭喜恭喜:信息修改成功.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
  
        }

        private void CloseBtn_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void SureBtn_Click(object sender, System.EventArgs e)
        {
            // An enabled Apply button marks unsaved edits, which are saved before closing; on
            // failure the form stays open.
            if(ApplyBtn.Enabled==true)
            {
                bool Result;
                Result=UpdateLibInfo();
                if(Result!=true)
                {
                    MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return;
                }
            
            }
            this.Close();
        }

        private void Nametxt_TextChanged(object sender, System.EventArgs e)
        {
            NameChange=true;
            this.ApplyBtn.Enabled=true;
        }

        private void Descriptiontxt_TextChanged(object sender, System.EventArgs e)
        {
            this.ApplyBtn.Enabled=true;
        }
    }
}
