using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.Services;
using Microsoft.Win32;
using System.Data.SqlClient;

namespace UnionService
{
	public class CommonInfoService : System.Web.Services.WebService
	{
		public class BBSClass		//这个类是服务用来组装BBS类的一个临时存储体
		{
			public int BbsId;
			public int TypeId;
			public int RevertId;
			public string Subject;
			public DateTime PublishTime;
			public int AuthorId;
			public string Email;
			public string Content;
			public string Icon;
			public int ServeyId;
			public int Points;
			public int reply;
		}
		public class Survey
		{
			public string Subject;
			public string memo;
			public short type;
			public DateTime DateFrom;
			public DateTime DateTo;
			public string SurveyOption;
			public int Points;			//为以后修改为用户投票权值设计
			public int CountOption;		//选项的个数
		}

		private SqlDataAdapter BBSInfoAdapter;
		private SqlCommand sqlSelectCommand1;
		private SqlDataAdapter SurveryContentAdapter;
		private SqlCommand sqlSelectCommand2;
		private SqlDataAdapter SurveryResultAdapter;
		private SqlCommand sqlSelectCommand3;
		private SqlCommand InsertBBSCmd;//插入一条BBS信息
		private SqlConnection CommonConn;
		private SqlCommand CountBBSCmd;//统计某个分类里BBS的数量
		private SqlCommand InsertSurveyCmd;//插入一条调查
		private SqlCommand InsertSurveyOptionCmd;//插入调查信息
		private SqlCommand MaxSurveyId;//取得最大的SurveyId
		private SqlCommand UpdateSurveyInfoCmd;//更新调查的数量
		private SqlDataAdapter ResultSurveyCmd;//统计调查结果
		private SqlCommand sqlSelectCommand6;
		private SqlDataAdapter GetBBSAdapter;//取得bbs信息
		private SqlCommand sqlSelectCommand5;
		private SqlCommand CountTypeCmd;//统计某个分类bbs数量
		private SqlCommand UpdatePointsCmd;//更新一个文章的点击数
		private SqlCommand UpdateReplyCmd;//更新一个文章的回复数


		public CommonInfoService()
		{
			InitializeComponent();

			//从配置文件取得数据库的连接字符串
			CommonConn.ConnectionString = System.Configuration.ConfigurationSettings.AppSettings["DSN"].Trim();
		
			CommonConn.Open();
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BBSInfoAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.ResultSurveyCmd = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand6 = new System.Data.SqlClient.SqlCommand();
			this.CommonConn = new System.Data.SqlClient.SqlConnection();
			this.CountTypeCmd = new System.Data.SqlClient.SqlCommand();
			this.UpdatePointsCmd = new System.Data.SqlClient.SqlCommand();
			this.CountBBSCmd = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			this.GetBBSAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand5 = new System.Data.SqlClient.SqlCommand();
			this.InsertSurveyCmd = new System.Data.SqlClient.SqlCommand();
			this.InsertBBSCmd = new System.Data.SqlClient.SqlCommand();
			this.InsertSurveyOptionCmd = new System.Data.SqlClient.SqlCommand();
			this.UpdateSurveyInfoCmd = new System.Data.SqlClient.SqlCommand();
			this.SurveryResultAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.MaxSurveyId = new System.Data.SqlClient.SqlCommand();
			this.SurveryContentAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.UpdateReplyCmd = new System.Data.SqlClient.SqlCommand();
			// 
			// BBSInfoAdapter
			// 
			this.BBSInfoAdapter.SelectCommand = this.sqlSelectCommand1;
			this.BBSInfoAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									 new System.Data.Common.DataTableMapping("Table", "sp_select_BBS", new System.Data.Common.DataColumnMapping[] {
																																																	   new System.Data.Common.DataColumnMapping("BBSID", "BBSID"),
																																																	   new System.Data.Common.DataColumnMapping("TYPEID", "TYPEID"),
																																																	   new System.Data.Common.DataColumnMapping("REVERTID", "REVERTID"),
																																																	   new System.Data.Common.DataColumnMapping("SUBJECT", "SUBJECT"),
																																																	   new System.Data.Common.DataColumnMapping("PUBLISHTIME", "PUBLISHTIME"),
																																																	   new System.Data.Common.DataColumnMapping("AUTHORID", "AUTHORID"),
																																																	   new System.Data.Common.DataColumnMapping("BBSLEVEL", "BBSLEVEL"),
																																																	   new System.Data.Common.DataColumnMapping("POINTS", "POINTS"),
																																																	   new System.Data.Common.DataColumnMapping("ICON", "ICON")}),
																									 new System.Data.Common.DataTableMapping("Table1", "Table1", new System.Data.Common.DataColumnMapping[] {
																																																				  new System.Data.Common.DataColumnMapping("BBSID", "BBSID"),
																																																				  new System.Data.Common.DataColumnMapping("TYPEID", "TYPEID"),
																																																				  new System.Data.Common.DataColumnMapping("REVERTID", "REVERTID"),
																																																				  new System.Data.Common.DataColumnMapping("SUBJECT", "SUBJECT"),
																																																				  new System.Data.Common.DataColumnMapping("PUBLISHTIME", "PUBLISHTIME"),
																																																				  new System.Data.Common.DataColumnMapping("AUTHORID", "AUTHORID"),
																																																				  new System.Data.Common.DataColumnMapping("BBSLEVEL", "BBSLEVEL"),
																																																				  new System.Data.Common.DataColumnMapping("POINTS", "POINTS"),
																																																				  new System.Data.Common.DataColumnMapping("ICON", "ICON")})});
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "sp_select_BBS";
			this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand1.Connection = this.CommonConn;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@typeid", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@userid", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			// 
			// ResultSurveyCmd
			// 
			this.ResultSurveyCmd.SelectCommand = this.sqlSelectCommand6;
			this.ResultSurveyCmd.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									   new System.Data.Common.DataTableMapping("Table", "sp_select_SurveyResult", new System.Data.Common.DataColumnMapping[] {
																																																				 })});
			// 
			// sqlSelectCommand6
			// 
			this.sqlSelectCommand6.CommandText = "sp_select_SurveyResult";
			this.sqlSelectCommand6.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand6.Connection = this.CommonConn;
			this.sqlSelectCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@surveyid", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			// 
			// CommonConn
			// 
			this.CommonConn.ConnectionString = "data source=dbhost.example;initial catalog=myTmp;persist security info=False;user id=sa;work" +
				"station id=dbhost.example;packet size=4096";
			// 
			// CountTypeCmd
			// 
			this.CountTypeCmd.Connection = this.CommonConn;
			// 
			// UpdatePointsCmd
			// 
			this.UpdatePointsCmd.Connection = this.CommonConn;
			// 
			// CountBBSCmd
			// 
			this.CountBBSCmd.Connection = this.CommonConn;
			// 
			// sqlSelectCommand3
			// 
			this.sqlSelectCommand3.CommandText = "sp_select_SurveryInfo";
			this.sqlSelectCommand3.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand3.Connection = this.CommonConn;
			this.sqlSelectCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SurveyNo", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = "sp_select_Survery";
			this.sqlSelectCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand2.Connection = this.CommonConn;
			this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SurveyNo", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			// 
			// GetBBSAdapter
			// 
			this.GetBBSAdapter.SelectCommand = this.sqlSelectCommand5;
			this.GetBBSAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									 new System.Data.Common.DataTableMapping("Table", "sp_select_BBSChild", new System.Data.Common.DataColumnMapping[] {
																																																			})});
			// 
			// sqlSelectCommand5
			// 
			this.sqlSelectCommand5.CommandText = "sp_select_BBSChild";
			this.sqlSelectCommand5.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand5.Connection = this.CommonConn;
			this.sqlSelectCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@count", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@type", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			// 
			// InsertSurveyCmd
			// 
			this.InsertSurveyCmd.CommandText = "dbo.sp_Insert_survey";
			this.InsertSurveyCmd.CommandType = System.Data.CommandType.StoredProcedure;
			this.InsertSurveyCmd.Connection = this.CommonConn;
			this.InsertSurveyCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertSurveyCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@subject", System.Data.SqlDbType.Char, 100, System.Data.ParameterDirection.Input, true, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertSurveyCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@memo", System.Data.SqlDbType.Char, 1000, System.Data.ParameterDirection.Input, true, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertSurveyCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@type", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, true, 5, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertSurveyCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@datefrom", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, true, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertSurveyCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@dateto", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, true, 0, 0, "", System.Data.DataRowVersion.Current, null));
			// 
			// InsertBBSCmd
			// 
			this.InsertBBSCmd.CommandText = "dbo.sp_Insert_BBS";
			this.InsertBBSCmd.CommandType = System.Data.CommandType.StoredProcedure;
			this.InsertBBSCmd.Connection = this.CommonConn;
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@typeid", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@revertid", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@subject", System.Data.SqlDbType.VarChar, 100, System.Data.ParameterDirection.Input, true, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@publishtime", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, true, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@authorid", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@email", System.Data.SqlDbType.VarChar, 8, System.Data.ParameterDirection.Input, true, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@content", System.Data.SqlDbType.Text, 2147483647, System.Data.ParameterDirection.Input, true, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@icon", System.Data.SqlDbType.VarChar, 50, System.Data.ParameterDirection.Input, true, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@surveyid", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@points", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertBBSCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@reply", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			// 
			// InsertSurveyOptionCmd
			// 
			this.InsertSurveyOptionCmd.CommandText = "dbo.sp_Insert_SurveyOption";
			this.InsertSurveyOptionCmd.CommandType = System.Data.CommandType.StoredProcedure;
			this.InsertSurveyOptionCmd.Connection = this.CommonConn;
			this.InsertSurveyOptionCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertSurveyOptionCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@surveyid", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertSurveyOptionCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@surveyoption", System.Data.SqlDbType.VarChar, 1000, System.Data.ParameterDirection.Input, true, 0, 0, "", System.Data.DataRowVersion.Current, null));
			this.InsertSurveyOptionCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@points", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			// 
			// UpdateSurveyInfoCmd
			// 
			this.UpdateSurveyInfoCmd.CommandText = "dbo.sp_Update_SurveyInfo";
			this.UpdateSurveyInfoCmd.CommandType = System.Data.CommandType.StoredProcedure;
			this.UpdateSurveyInfoCmd.Connection = this.CommonConn;
			this.UpdateSurveyInfoCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			this.UpdateSurveyInfoCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, 10, 0, "", System.Data.DataRowVersion.Current, null));
			// 
			// SurveryResultAdapter
			// 
			this.SurveryResultAdapter.SelectCommand = this.sqlSelectCommand3;
			this.SurveryResultAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										   new System.Data.Common.DataTableMapping("Table", "sp_select_SurveryInfo", new System.Data.Common.DataColumnMapping[] {
																																																					  new System.Data.Common.DataColumnMapping("SurveyId", "SurveyId"),
																																																					  new System.Data.Common.DataColumnMapping("SurveyOption", "SurveyOption"),
																																																					  new System.Data.Common.DataColumnMapping("points", "points")})});
			// 
			// MaxSurveyId
			// 
			this.MaxSurveyId.Connection = this.CommonConn;
			// 
			// SurveryContentAdapter
			// 
			this.SurveryContentAdapter.SelectCommand = this.sqlSelectCommand2;
			this.SurveryContentAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																											new System.Data.Common.DataTableMapping("Table", "sp_select_Survery", new System.Data.Common.DataColumnMapping[] {
																																																					new System.Data.Common.DataColumnMapping("SurveyId", "SurveyId"),
																																																					new System.Data.Common.DataColumnMapping("subject", "subject"),
																																																					new System.Data.Common.DataColumnMapping("memo", "memo"),
																																																					new System.Data.Common.DataColumnMapping("type", "type"),
																																																					new System.Data.Common.DataColumnMapping("datefrom", "datefrom"),
																																																					new System.Data.Common.DataColumnMapping("dateto", "dateto")})});
			// 
			// UpdateReplyCmd
			// 
			this.UpdateReplyCmd.Connection = this.CommonConn;

		}
		#endregion

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && CommonConn!=null)
				CommonConn.Close();
			base.Dispose(disposing);
		}

		/// <summary>
		/// 读取注册表中的项，取得它的值
		/// </summary>
		private string ReadValue()
		{
			//以下读取注册表中名为
			//HKEY_CURRENT_USER\Software\Microsoft\Internet Explorer\Services
			//下的数据项"ValueDefault"
			RegistryKey localMachine = Registry.CurrentUser;
			RegistryKey localKey = localMachine.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Services",true);
			string result = (string)localKey.GetValue("ValueDefault");
			return result;
		}
		
		private void CreateSubAndValue()
		{
			RegistryKey localMachine = Registry.CurrentUser;
			RegistryKey localKey = localMachine.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Services",true);
			localKey.SetValue("ValueDefault","1%2");
		}

		private void RenameValue()
		{
			RegistryKey localMachine = Registry.CurrentUser;
			RegistryKey localKey = localMachine.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Services",true);
			localKey.SetValue("ValueDefault","abcd");
		}

		//这是社区显示的主要新增的外部方法
		[WebMethod]
		public DataSet GetBBSAll(int count,int type)
		//利用存储过程得到更多的BBS信息
		{
			DataSet ds = new DataSet();
			GetBBSAdapter.SelectCommand.Parameters["@Count"].Value = count;
			GetBBSAdapter.SelectCommand.Parameters["@type"].Value = type;
			GetBBSAdapter.Fill(ds); 
			return ds;
		}

		[WebMethod]
		public bool InsertBBS(BBSClass bbs)
		//插入一条BBS
		{
			InsertBBSCmd.Parameters["@typeid"].Value = bbs.TypeId;
			InsertBBSCmd.Parameters["@revertid"].Value = bbs.RevertId;
			InsertBBSCmd.Parameters["@subject"].Value = bbs.Subject;
			InsertBBSCmd.Parameters["@publishtime"].Value = bbs.PublishTime;
			InsertBBSCmd.Parameters["@authorid"].Value = bbs.AuthorId;
			InsertBBSCmd.Parameters["@email"].Value = bbs.Email;
			InsertBBSCmd.Parameters["@content"].Value = bbs.Content;
			InsertBBSCmd.Parameters["@icon"].Value = bbs.Icon;
			InsertBBSCmd.Parameters["@surveyid"].Value = bbs.ServeyId;
			InsertBBSCmd.Parameters["@points"].Value = bbs.Points;
			InsertBBSCmd.Parameters["@reply"].Value = bbs.reply;
			InsertBBSCmd.ExecuteNonQuery();
			if((int)InsertBBSCmd.Parameters["@RETURN_VALUE"].Value == 1)
				return true;
			return false;
		}

		[WebMethod]
		public DataSet GetOneBBS(int bbsid)
		{
			SqlDataAdapter MyAdapter = new SqlDataAdapter();
			MyAdapter.TableMappings.Add("Table","bbs");
			SqlCommand SelectCmd = new SqlCommand("select a.typeid as typeid,a.revertid as revertid,"+
				"a.subject as subject,a.publishtime as publishtime,a.authorid as authorid,"+
				"a.email as email,a.content as content,a.icon as icon,a.surveyid as surveyid,"+
				"a.points as points,a.reply as reply,"+
				"b.nick as nick from bbs a,comaddresslist b where a.bbsid=@bbsid "+
				"and a.authorid=b.userid",this.CommonConn);
			SelectCmd.CommandType = CommandType.Text;
			SelectCmd.Parameters.Add("@bbsid",SqlDbType.Int).Value = bbsid;
			MyAdapter.SelectCommand = SelectCmd;
			DataSet bbsInfo = new DataSet("bbs");
			MyAdapter.Fill(bbsInfo);
			return bbsInfo;
		}


		[WebMethod]
		public DataSet GetFormMaster(int typeid)
		//显示bbs东西
		{
			SqlDataAdapter MyAdapter = new SqlDataAdapter();
			MyAdapter.TableMappings.Add("Table","master");
			SqlCommand SelectCmd = new SqlCommand("select a.type as type,b.nick as nick from bbstype a,comaddresslist b where "+
				"b.userid = a.managerid and a.typeid = @typeid",this.CommonConn);
			SelectCmd.CommandType = CommandType.Text;
			SelectCmd.Parameters.Add("@typeid",SqlDbType.Int).Value = typeid;
			MyAdapter.SelectCommand = SelectCmd;
			DataSet ds = new DataSet("master");
			MyAdapter.Fill(ds);
			return ds;
		}
		
		[WebMethod]
		public int CountBBS(int typeid)
		//返回一个分类里bbs的总数
		{
			string sqlstr = "select count(*) as count from bbs where revertid = 0 and typeid =@typeid";
			CountBBSCmd.CommandText = sqlstr;
			CountBBSCmd.Parameters.Clear();
			CountBBSCmd.Parameters.Add("@typeid",SqlDbType.Int).Value = typeid;
			return (int)CountBBSCmd.ExecuteScalar();
		}
		
		[WebMethod]
		public int CountType(int typeid)
		//返回一个分类里bbs的总数
		{
			string sqlstr = "select count(*) as count from bbs where typeid=@typeid";
			CountTypeCmd.CommandText = sqlstr;
			CountTypeCmd.Parameters.Clear();
			CountTypeCmd.Parameters.Add("@typeid",SqlDbType.Int).Value = typeid;
			return (int)CountTypeCmd.ExecuteScalar();
		}

		[WebMethod]
		public int UpdatePoints(int bbsid)
		//更新一个BBS中的点击数
		{
			string sqlstr = "update bbs set points=points+1 where bbsid=@bbsid";
			UpdatePointsCmd.CommandText = sqlstr;
			UpdatePointsCmd.Parameters.Clear();
			UpdatePointsCmd.Parameters.Add("@bbsid",SqlDbType.Int).Value = bbsid;
			return UpdatePointsCmd.ExecuteNonQuery();
		}

		[WebMethod]
		public int UpdateReply(int bbsid)
		//更新一个BBS中的回复数
		{
			string sqlstr = "update bbs set reply=reply+1 where bbsid=@bbsid";
			UpdateReplyCmd.CommandText = sqlstr;
			UpdateReplyCmd.Parameters.Clear();
			UpdateReplyCmd.Parameters.Add("@bbsid",SqlDbType.Int).Value = bbsid;
			return UpdateReplyCmd.ExecuteNonQuery();
		}

		[WebMethod]
		public DataSet GetForumType()
		//取得论坛的分类
		{
			SqlDataAdapter MyAdapter = new SqlDataAdapter();
			MyAdapter.TableMappings.Add("Table","forumtype");
			SqlCommand SelectCmd = new SqlCommand("select type,typeid from bbstype",this.CommonConn);
			SelectCmd.CommandType = CommandType.Text;
			MyAdapter.SelectCommand = SelectCmd; 
			DataSet typeset = new DataSet("forumtype");
			MyAdapter.Fill(typeset);
			return typeset;
		}

		[WebMethod]
		public DataSet GetBBSInfo(int UserNo,int TypeNo)
		{
			DataSet BBSs = new DataSet("Table");
			BBSInfoAdapter.SelectCommand.Parameters["@UserID"].Value = UserNo;
			BBSInfoAdapter.SelectCommand.Parameters["@typeID"].Value = TypeNo;
			BBSInfoAdapter.Fill(BBSs);
			return BBSs;
		}

		[WebMethod]
		public bool InsertSurvey(Survey survey,BBSClass bbs,string[] Options)
		//插入一条调查信息
		{
			InsertSurveyCmd.Parameters["@subject"].Value = survey.Subject;
			InsertSurveyCmd.Parameters["@memo"].Value = survey.memo;
			InsertSurveyCmd.Parameters["@type"].Value = survey.type;
			InsertSurveyCmd.Parameters["@datefrom"].Value = survey.DateFrom;
			InsertSurveyCmd.Parameters["@dateto"].Value = survey.DateTo;
			InsertSurveyCmd.ExecuteNonQuery();
			if((int)InsertSurveyCmd.Parameters["@RETURN_VALUE"].Value == 1)
			{
				string sqlstr = "select max(surveyid) from survey";
				MaxSurveyId.CommandText = sqlstr;
				int surveyid = (int)MaxSurveyId.ExecuteScalar();
				//得到最大的surveyid
				for(int i=0;i<survey.CountOption;i++)
				{
					//循环插入多选一中的选项
					survey.SurveyOption = Options[i];
					InsertSurveyOption(survey,surveyid);
				}
				bbs.ServeyId = surveyid;
				InsertBBS(bbs);
				return true;
			}
			return false;
		}

		public bool InsertSurveyOption(Survey survey,int surveyid)
		//插入调查的子结果
		{
			InsertSurveyOptionCmd.Parameters["@surveyid"].Value = surveyid;
			InsertSurveyOptionCmd.Parameters["@surveyoption"].Value = survey.SurveyOption;
			InsertSurveyOptionCmd.Parameters["@points"].Value = survey.Points;
			InsertSurveyOptionCmd.ExecuteNonQuery();
			if((int)InsertSurveyCmd.Parameters["@RETURN_VALUE"].Value == 1)
			{
				return true;
			}
			return false;
		}

		[WebMethod]
		public bool UpdateSurveyInfo(int id)
		//刷新各个选项的统计数
		{
			UpdateSurveyInfoCmd.Parameters["@id"].Value = id;
			UpdateSurveyInfoCmd.ExecuteNonQuery();
			if((int)UpdateSurveyInfoCmd.Parameters["@RETURN_VALUE"].Value == 1)
			{
				return true;
			}
			return false;
		}

		[WebMethod]
		public DataSet ResultSurvey(int surveyid)
		{
			ResultSurveyCmd.SelectCommand.Parameters["@surveyid"].Value = surveyid;
			DataSet surveyset = new DataSet();
			ResultSurveyCmd.Fill(surveyset);
			return surveyset;
		}


		//以下是调查执行部分
		[WebMethod]
		public DataSet GetSurveryResult(int SurveyID)
		//取得调查信息
		{
			DataSet Survery = new DataSet("Table");
			SurveryResultAdapter.SelectCommand.Parameters["@SurveyNo"].Value = SurveyID;
			SurveryResultAdapter.Fill(Survery);
			return Survery;
		}
			
		[WebMethod]
		public DataSet GetSurveryContent(int SurveyID)
		//取得调查信息
		{
			DataSet Survery = new DataSet("Table");
			SurveryContentAdapter.SelectCommand.Parameters["@SurveyNo"].Value = SurveyID;
			SurveryContentAdapter.Fill(Survery);
			return Survery;
		}
			

	}
}
