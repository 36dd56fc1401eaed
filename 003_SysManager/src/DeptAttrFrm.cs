/*
 * Shows and edits one department's name and description. On Load, ReadDeptInfo fetches the record
 * from IdCardService and fills the text boxes. Edits enable the Apply button, and Apply or OK send
 * the trimmed text to SysManagerService through UpdateDeptInfo. When the name was edited, a
 * successful update also renames the matching node in the parent ManageFrm's tree and, in one
 * case, the selected item in its right-hand list. The base service address and the PWD bytes given
 * to the constructor go with every call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SysManager
{
    public partial class DeptAttrFrm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button SureBtn;
        private System.Windows.Forms.Button AbortBtn;
        private System.Windows.Forms.Button ApplyBtn;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox Nametxt;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox Descriptiontxt;
        /// <summary>
        /// Base address of the web services; each call appends its .asmx file name to it.
        /// </summary>
        private string WebServiceUrl;
        private byte []PWD;
        private int DeptId;
        private ManageFrm ParentFm;
        /// <summary>
        /// Set by Nametxt_TextChanged and cleared after Load and after a successful Apply; it
        /// decides whether UpdateDeptInfo touches the parent form's tree.
        /// </summary>
        private bool NameChange=false;
      
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only stores the arguments; nothing is fetched until the Load event runs ReadDeptInfo.
        /// </summary>
        public DeptAttrFrm(int DeptNo,ManageFrm ParentFrm,string ServiceUrl,byte []pwd)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            WebServiceUrl=ServiceUrl;
            PWD=pwd;
            ParentFm=ParentFrm;
            DeptId=DeptNo;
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
        private void ReadDeptInfo()
        {
            SysManager.IdCardService.IdCardService WelreRiaService=new SysManager.IdCardService.IdCardService();
            WelreRiaService.Url=this.WebServiceUrl+"/IdCardService.asmx";
            System.Data.DataSet Ds=WelreRiaService.SelectDeptInfo(0,DeptId,PWD);
            // Every row whose first column is not null overwrites both boxes. With several rows
            // the last one wins, and with none the boxes keep their designer text.
            foreach(System.Data.DataRow Row1 in Ds.Tables["sp_select_DeptInfo"].Rows)
            {
                if(!Row1.IsNull(0))
                {
                    
                    this.Nametxt.Text=Row1["DeptName"].ToString().Trim();
                    this.Descriptiontxt.Text=Row1["Description"].ToString().Trim();
                }				
            }
        }
        private bool  UpdateDeptInfo()
        {
            SysManager.SysManagerService.SysManagerService WelreRiaService=new SysManager.SysManagerService.SysManagerService();
            WelreRiaService.Url=this.WebServiceUrl+"/SysManagerService.asmx";
            int Result;
            Result=WelreRiaService.UpdateDeptInfo(0,	DeptId,	this.Nametxt.Text.Trim(),this.Descriptiontxt.Text.Trim(),PWD);
			
            // A service result of 0 means failure; any other value is treated as success.
            if(Result==0)
            {
                return false;
            }
            else
            {
                if(NameChange==true)
                {                  
                    // Only the children of the first child of the tree's first root are searched,
                    // so the tree must have at least those two levels whenever the name has
                    // changed.
                    int m=ParentFm.LeftTree.Nodes[0].Nodes[0].Nodes.Count;
                    for(int i=0;i<m;i++)
                    {
                        NodeClass Node=new NodeClass();
                        Node=(NodeClass)ParentFm.LeftTree.Nodes[0].Nodes[0].Nodes[i].Tag;
                        if(Node.Id==DeptId)
                        {
                            ParentFm.LeftTree.Nodes[0].Nodes[0].Nodes[i].Text=Nametxt.Text.Trim();
                            Node.Name=Nametxt.Text.Trim();
                            ParentFm.LeftTree.Nodes[0].Nodes[0].Nodes[i].Tag=Node;
                            NodeClass Node1=new NodeClass();
                            // The list item is updated only when the tree's selected node has Type
                            // 1 and something is selected in RightList; the first selected item
                            // then receives the new name and the department's NodeClass.
                            Node1=(NodeClass)ParentFm.LeftTree.SelectedNode.Tag;
                            if((Node1.Type==1)&&(ParentFm.RightList.SelectedItems.Count>0))
                            {
                                ParentFm.RightList.SelectedItems[0].Text=Nametxt.Text.Trim();
                                ParentFm.RightList.SelectedItems[0].Tag=Node;
                            }
                            // Stops at the first node whose Id matches DeptId.
                            break;
                        }
                    }     
                }
            }
            return true;

        }
        private void AbortBtn_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void ApplyBtn_Click(object sender, System.EventArgs e)
        {
            bool Result;
            Result=UpdateDeptInfo();
            if(Result==true)
            {
                this.ApplyBtn.Enabled=false;
                NameChange=false;
                MessageBox.Show("恭喜恭喜:部门信息修改成功.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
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

        private void SureBtn_Click(object sender, System.EventArgs e)
        {
            // An enabled Apply button means there are unsaved edits, so they are saved before
            // closing; on failure the form stays open.
            if(ApplyBtn.Enabled==true)
            {
                bool Result;
                Result=UpdateDeptInfo();
                if(Result!=true)
                {
                    MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return;
                }
            
            }
            this.Close();
        }

        private void DeptAttrFrm_Load(object sender, System.EventArgs e)
        {
            // Filling the text boxes raises their TextChanged handlers, so the button and
            // NameChange are reset afterwards to mark the loaded values as unchanged.
            ReadDeptInfo();
            this.ApplyBtn.Enabled=false;
            NameChange=false;
        }
    }
}
