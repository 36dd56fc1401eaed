/*
 * Moves a session from one computer row of the display form's list to another. On load, rows with
 * image index 1 or 2 fill the current-computer list and rows with index 0 fill the target list,
 * and each list gets a Tag string recording the original row numbers. Confirming validates both
 * choices, maps them back to rows through those Tags, and moves the node data, the sub-item texts
 * and the images to the target row. It then resets the source row, sends a UDP message to each
 * machine and has the display form write its records to file.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValleZo
{
	/// <summary>
	/// ChangeCptFrm 的摘要说明。
	/// </summary>
	public partial class ChangeCptFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox CurList;
		private System.Windows.Forms.ComboBox NewList;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		/// <summary>
		/// Shared display form; its RightList rows and their Tag nodes are read and rewritten here.
		/// </summary>
		private DisplayFrm myDisplayFrm;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ChangeCptFrm(DisplayFrm myDisFrm)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			myDisplayFrm=myDisFrm;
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
		#region 自定义函数

		/// <summary>
		/// Fills each combo box and stores a parallel Tag of row numbers joined by '*'. Example:
		/// row image indexes 0,1,0,2,0 give a CurList Tag of "1*3*" and a NewList Tag of "0*2*4*",
		/// so combo position k maps to the k-th number.
		/// </summary>
		private void CreateCptList()
		{
			string Taglist="";
			for(int i=0;i<myDisplayFrm.RightList.Items.Count;i++)
			{
				//蓝色和绿色都可以切换
				if(myDisplayFrm.RightList.Items[i].ImageIndex==1||myDisplayFrm.RightList.Items[i].ImageIndex==2)
				{
					Taglist=Taglist+i.ToString()+"*";
					this.CurList.Items.Add(myDisplayFrm.RightList.Items[i].Text);
				}
			}
			this.CurList.Tag=Taglist;
			if(this.CurList.Items.Count>0)
			{
				this.CurList.SelectedIndex=0;
			}
			Taglist="";
			for(int i=0;i<myDisplayFrm.RightList.Items.Count;i++)
			{
				//灰色机可以切换
				if(myDisplayFrm.RightList.Items[i].ImageIndex==0)
				{
					Taglist=Taglist+i.ToString()+"*";
					this.NewList.Items.Add(myDisplayFrm.RightList.Items[i].Text);
				}
			}
			this.NewList.Tag=Taglist;
			if(this.NewList.Items.Count>0)
			{
				this.NewList.SelectedIndex=0;
			}

		}
		/// <summary>
		/// Returns the position of the entry whose trimmed text equals the box's trimmed text, and
		/// falls back to SelectedIndex when no entry matches.
		/// </summary>
		private int GetTextIndex(System.Windows.Forms.ComboBox box)
		{
			for(int i=0;i<box.Items.Count;i++)
			{
				if(box.Text.Trim()==box.Items[i].ToString().Trim())
				{
					return i;
				}
			}
			return box.SelectedIndex;
		}
		/// <summary>
		/// Walks the non-empty pieces of the Tag, counting positions, and returns the row number at
		/// the position of CurList's text. With Tag "1*3*" and text matching position 1, the split
		/// gives "1", "3", "" and the result is 3. If no position matches, 0 is returned.
		/// </summary>
		private int GetCurCptIndex()
		{
			int id=0;
			string taglist=this.CurList.Tag.ToString();
			char[] ch={'*'};
			string[] Item=taglist.Split(ch);
			int count=-1;
			foreach(string str in Item)
			{
				if(str.Length!=0)
				{
					count++;
					if(count==GetTextIndex(this.CurList))
					{
						id=int.Parse(str.Trim());
						break;
					}
				}
			}
			return id;
		}
		/// <summary>
		/// Same lookup as GetCurCptIndex, applied to NewList and its Tag.
		/// </summary>
		private int GetNewCptIndex()
		{
			int id=0;
			string taglist=this.NewList.Tag.ToString();
			char[] ch={'*'};
			string[] Item=taglist.Split(ch);
			int count=-1;
			foreach(string str in Item)
			{
				if(str.Length!=0)
				{
					count++;
					if(count==GetTextIndex(this.NewList))
					{
						id=int.Parse(str.Trim());
						break;
					}
				}
			}
			return id;
		}

		#endregion
		private void ChangeCptFrm_Load(object sender, System.EventArgs e)
		{
			CreateCptList();
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Accepts only when both texts exactly match an entry of their own list and name different
		/// computers; each failure shows its own error message.
		/// </summary>
		private bool CheckValidate()
		{
			bool bak=false;
			for(int i=0;i<this.CurList.Items.Count;i++)
			{
				if(this.CurList.Text.Trim()==this.CurList.Items[i].ToString().Trim())
				{
					bak=true;
					break;
				}
			}
			if(!bak)
			{
				MessageBox.Show("没有计算机 "+this.CurList.Text.Trim()+" 的信息,不能换机","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			bak=false;
			for(int i=0;i<this.NewList.Items.Count;i++)
			{
				if(this.NewList.Text.Trim()==this.NewList.Items[i].ToString().Trim())
				{
					bak=true;
					break;
				}
			}
			if(!bak)
			{
				MessageBox.Show("没有计算机"+this.NewList.Text.Trim()+"的信息,不能换机","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			if(this.CurList.Text.Trim()==this.NewList.Text.Trim())
			{
				MessageBox.Show("选择的是统一台计算机,不存在换机","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			//检验
			bool bak=CheckValidate();
			if(bak)
			{
				int Curid=GetCurCptIndex();
				int Newid=GetNewCptIndex();
				NodeClass mynode=new NodeClass();
				NodeClass Newnode=new NodeClass();
				// The row numbers come from the Tag lists, so they index RightList directly.
				mynode=(NodeClass)myDisplayFrm.RightList.Items[Curid].Tag;
				Newnode=(NodeClass)myDisplayFrm.RightList.Items[Newid].Tag;
				Newnode.StuNum=mynode.StuNum;
				Newnode.StuName=mynode.StuName;
				Newnode.StuPwd=mynode.StuPwd;
				Newnode.BeginTime=mynode.BeginTime;
				Newnode.EndTime=mynode.EndTime;
				Newnode.Balance=mynode.Balance;
				Newnode.GiveState=mynode.GiveState;
				Newnode.PreState=mynode.PreState;
				Newnode.CurState=mynode.CurState;
				Newnode.NormalRate=mynode.NormalRate;
				Newnode.NetRate=mynode.NetRate;
				Newnode.OtherRate=mynode.OtherRate;
				Newnode.Balance=mynode.Balance;
				Newnode.NormalTime=mynode.NormalTime;
				Newnode.NetTime=mynode.NetTime;
				Newnode.Cost=mynode.Cost;
				Newnode.OtherTime=mynode.OtherTime;
				// The target node takes over every session field of the source node and is stored
				// back in the target row's Tag.
				myDisplayFrm.RightList.Items[Newid].Tag=Newnode;
				//清除原来节点信息
				mynode.StuNum="";
				mynode.StuName="";
				mynode.StuPwd="";
				mynode.BeginTime="";
				mynode.EndTime="";
				mynode.Balance=0;
				mynode.GiveState=0;
				mynode.PreState=0;
				mynode.CurState=0;
				mynode.NormalRate=0;
				mynode.NetRate=0;
				mynode.OtherRate=0;
				mynode.Balance=0;
				mynode.NormalTime=0;
				mynode.Cost=0;
				mynode.NetTime=0;
				mynode.OtherTime=0;
				myDisplayFrm.RightList.Items[Curid].Tag=mynode;
				//交换ListView显示节点
				myDisplayFrm.RightList.Items[Newid].SubItems[1].Text=myDisplayFrm.RightList.Items[Curid].SubItems[1].Text;
				myDisplayFrm.RightList.Items[Newid].SubItems[2].Text=myDisplayFrm.RightList.Items[Curid].SubItems[2].Text;
				myDisplayFrm.RightList.Items[Newid].SubItems[3].Text=myDisplayFrm.RightList.Items[Curid].SubItems[3].Text;
				myDisplayFrm.RightList.Items[Newid].SubItems[4].Text=myDisplayFrm.RightList.Items[Curid].SubItems[4].Text;
				myDisplayFrm.RightList.Items[Newid].SubItems[5].Text=myDisplayFrm.RightList.Items[Curid].SubItems[5].Text;
				myDisplayFrm.RightList.Items[Newid].SubItems[6].Text=myDisplayFrm.RightList.Items[Curid].SubItems[6].Text;
				myDisplayFrm.RightList.Items[Newid].SubItems[7].Text=myDisplayFrm.RightList.Items[Curid].SubItems[7].Text;
				myDisplayFrm.RightList.Items[Curid].SubItems[1].Text="";
				myDisplayFrm.RightList.Items[Curid].SubItems[2].Text="";
				myDisplayFrm.RightList.Items[Curid].SubItems[3].Text="";
				myDisplayFrm.RightList.Items[Curid].SubItems[4].Text="";
				myDisplayFrm.RightList.Items[Curid].SubItems[5].Text="";
				myDisplayFrm.RightList.Items[Curid].SubItems[6].Text="";
				myDisplayFrm.RightList.Items[Curid].SubItems[7].Text="";
				//交换图象索引
				myDisplayFrm.RightList.Items[Newid].ImageIndex=myDisplayFrm.RightList.Items[Curid].ImageIndex;
				myDisplayFrm.RightList.Items[Newid].StateImageIndex=myDisplayFrm.RightList.Items[Curid].StateImageIndex;
				//还原原来机器
				myDisplayFrm.RightList.Items[Curid].ImageIndex=0;
				myDisplayFrm.RightList.Items[Curid].StateImageIndex=0;
				// The old machine gets a message carrying the display form's lock password, and
				// the new machine gets one carrying the moved name and password; both go to port
				// 5002.
				myDisplayFrm.myUdp.SendUdpMessage("SJDJ,此机锁定,"+myDisplayFrm.LockPwd,mynode.IpAddress,5002);
				//向换过来的机器发送信息
				myDisplayFrm.myUdp.SendUdpMessage("SJDJ,"+Newnode.StuName+","+Newnode.StuPwd,Newnode.IpAddress,5002);
				// Records are saved only after the in-memory move is complete.
				myDisplayFrm.WriteRecordToFile();
				this.Close();
			}
		}
	}
}
