/*
 * Web service over a SQL Server mail store with received, draft and sent boxes; a row whose marked
 * column is 1 counts as deleted until it is purged. Read methods run stored procedures through
 * adapters that InitializeComponent wires up, and count methods read each procedure's return
 * value. Write, mark, restore and purge methods all reuse the single ad hoc command sqlCmd,
 * setting its text and parameters just before they execute it. Every command runs on EMailConn,
 * which the constructor opens from the DSN app setting and Dispose closes, so the connection stays
 * open for the instance's whole life. Box methods use 1 for ReceivedBox and 2 for DraftBox, and
 * send any other value to SendedBox.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Configuration;

namespace UnionService
{
	/// <summary>
	/// EMailService 的摘要说明。
	/// </summary>
	public class EMailService : System.Web.Services.WebService
	{
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlDataAdapter MailDeletedPartInfoAdapter;
		private System.Data.SqlClient.SqlDataAdapter MailDeletedDetailInfoAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
		private System.Data.SqlClient.SqlDataAdapter MailDraftPartInfoAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
		private System.Data.SqlClient.SqlDataAdapter MailDraftDetailInfoAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand4;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand5;
		private System.Data.SqlClient.SqlDataAdapter ReceivedMailPartAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand6;
		private System.Data.SqlClient.SqlDataAdapter ReceivedMailDetailAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand7;
		private System.Data.SqlClient.SqlDataAdapter DeletedMailPartInfoAdapter;
		private System.Data.SqlClient.SqlDataAdapter SendMailDetailInfoAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand9;
		private System.Data.SqlClient.SqlDataAdapter SendMailPartInfoAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand8;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand10;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand11;
		private System.Data.SqlClient.SqlDataAdapter ReceivedNewCountAdapter;
		private System.Data.SqlClient.SqlDataAdapter ReceivedCountAdapter;
		private System.Data.SqlClient.SqlDataAdapter DeletedCountAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand12;
		private System.Data.SqlClient.SqlDataAdapter DeletedNewCountAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand13;
		private System.Data.SqlClient.SqlDataAdapter DraftCountAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand14;
		private System.Data.SqlClient.SqlDataAdapter SentCountAdapter;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand15;
		/// <summary>
		/// Ad hoc command used for every write; it has no text until a method sets CommandText, so
		/// methods that use placeholders clear Parameters and bind them again before executing.
		/// </summary>
		private System.Data.SqlClient.SqlCommand sqlCmd;
		/// <summary>
		/// Shared by every command in this class; it is opened once in the constructor rather than
		/// per call.
		/// </summary>
		private System.Data.SqlClient.SqlConnection EMailConn;

		/// <summary>
		/// InitializeComponent must run first because it creates EMailConn and the commands bound
		/// to it.
		/// </summary>
		public EMailService()
		{
			InitializeComponent();
			// Replaces the designer connection string with the DSN setting; if the key is missing,
			// AppSettings yields null, Trim throws and the service cannot be constructed.
			EMailConn.ConnectionString = System.Configuration.ConfigurationSettings.AppSettings["DSN"].Trim();
			EMailConn.Open();
		}

		/// <summary>
		/// Each adapter maps the first result set, "Table", to a table named after its procedure,
		/// with identity column mappings. The paged methods pass their own source table name to
		/// Fill, so their results go to tables named Deleted, Draft, Received or Sent instead. The
		/// deleted-detail adapter also maps Table1 and Table2 for procedures that return more than
		/// one result set.
		/// </summary>
		private void InitializeComponent()
		{
			this.DeletedMailPartInfoAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand5 = new System.Data.SqlClient.SqlCommand();
			this.EMailConn = new System.Data.SqlClient.SqlConnection();
			this.ReceivedMailPartAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand6 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand8 = new System.Data.SqlClient.SqlCommand();
			this.sqlCmd = new System.Data.SqlClient.SqlCommand();
			this.MailDeletedPartInfoAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.MailDraftDetailInfoAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand4 = new System.Data.SqlClient.SqlCommand();
			this.DraftCountAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand14 = new System.Data.SqlClient.SqlCommand();
			this.SendMailPartInfoAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.DeletedNewCountAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand13 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand10 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand11 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand15 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand7 = new System.Data.SqlClient.SqlCommand();
			this.SendMailDetailInfoAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand9 = new System.Data.SqlClient.SqlCommand();
			this.SentCountAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand12 = new System.Data.SqlClient.SqlCommand();
			this.DeletedCountAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.ReceivedMailDetailAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.MailDraftPartInfoAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.MailDeletedDetailInfoAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.ReceivedNewCountAdapter = new System.Data.SqlClient.SqlDataAdapter();
			this.ReceivedCountAdapter = new System.Data.SqlClient.SqlDataAdapter();
			// 
			// DeletedMailPartInfoAdapter
			// 
			this.DeletedMailPartInfoAdapter.SelectCommand = this.sqlSelectCommand5;
			this.DeletedMailPartInfoAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																												 new System.Data.Common.DataTableMapping("Table", "sp_select_MailDeleted", new System.Data.Common.DataColumnMapping[] {
																																																							   new System.Data.Common.DataColumnMapping("MailId", "MailId"),
																																																							   new System.Data.Common.DataColumnMapping("SentToId", "SentToId"),
																																																							   new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																							   new System.Data.Common.DataColumnMapping("MailDate", "MailDate"),
																																																							   new System.Data.Common.DataColumnMapping("FilePath", "FilePath"),
																																																							   new System.Data.Common.DataColumnMapping("HaveRead", "HaveRead"),
																																																							   new System.Data.Common.DataColumnMapping("Box", "Box")})});
			// 
			// sqlSelectCommand5
			// 
			this.sqlSelectCommand5.CommandText = "sp_select_MailDeleted";
			this.sqlSelectCommand5.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand5.Connection = this.EMailConn;
			this.sqlSelectCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// EMailConn
			// 
			this.EMailConn.ConnectionString = "data source=dbserver.example;initial catalog=myTmp;persist security info=False;user id=sa;work" +
				"station id=devstation;packet size=4096";
			// 
			// ReceivedMailPartAdapter
			// 
			this.ReceivedMailPartAdapter.SelectCommand = this.sqlSelectCommand6;
			this.ReceivedMailPartAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																											   new System.Data.Common.DataTableMapping("Table", "sp_select_ReceivedMailSub", new System.Data.Common.DataColumnMapping[] {
																																																							new System.Data.Common.DataColumnMapping("Receivedid", "Receivedid"),
																																																							new System.Data.Common.DataColumnMapping("Senderid", "Senderid"),
																																																							new System.Data.Common.DataColumnMapping("Receiverid", "Receiverid"),
																																																							new System.Data.Common.DataColumnMapping("SendTo", "SendTo"),
																																																							new System.Data.Common.DataColumnMapping("CopyTo", "CopyTo"),
																																																							new System.Data.Common.DataColumnMapping("Sendtime", "Sendtime"),
																																																							new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																							new System.Data.Common.DataColumnMapping("Exist", "Exist"),
																																																							new System.Data.Common.DataColumnMapping("NewOrOld", "NewOrOld"),
																																																							new System.Data.Common.DataColumnMapping("Marked", "Marked")})});
			// 
			// sqlSelectCommand6
			// 
			this.sqlSelectCommand6.CommandText = "sp_select_ReceivedMailSub";
			this.sqlSelectCommand6.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand6.Connection = this.EMailConn;
			this.sqlSelectCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Receiver", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// sqlSelectCommand8
			// 
			this.sqlSelectCommand8.CommandText = "sp_select_TakeMailSub";
			this.sqlSelectCommand8.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand8.Connection = this.EMailConn;
			this.sqlSelectCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand8.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SenderNo", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// sqlCmd
			// 
			this.sqlCmd.Connection = this.EMailConn;
			// 
			// MailDeletedPartInfoAdapter
			// 
			this.MailDeletedPartInfoAdapter.SelectCommand = this.sqlSelectCommand1;
			this.MailDeletedPartInfoAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																												 new System.Data.Common.DataTableMapping("Table", "sp_select_MailDeleted", new System.Data.Common.DataColumnMapping[] {
																																																							   new System.Data.Common.DataColumnMapping("MailId", "MailId"),
																																																							   new System.Data.Common.DataColumnMapping("SentToId", "SentToId"),
																																																							   new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																							   new System.Data.Common.DataColumnMapping("MailDate", "MailDate"),
																																																							   new System.Data.Common.DataColumnMapping("FilePath", "FilePath"),
																																																							   new System.Data.Common.DataColumnMapping("HaveRead", "HaveRead"),
																																																							   new System.Data.Common.DataColumnMapping("Box", "Box")})});
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "sp_select_MailDeleted";
			this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand1.Connection = this.EMailConn;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// MailDraftDetailInfoAdapter
			// 
			this.MailDraftDetailInfoAdapter.SelectCommand = this.sqlSelectCommand4;
			this.MailDraftDetailInfoAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																												 new System.Data.Common.DataTableMapping("Table", "sp_select_MailDraftInfo", new System.Data.Common.DataColumnMapping[] {
																																																								 new System.Data.Common.DataColumnMapping("Column1", "Column1"),
																																																								 new System.Data.Common.DataColumnMapping("Column2", "Column2"),
																																																								 new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																								 new System.Data.Common.DataColumnMapping("SaveTime", "SaveTime"),
																																																								 new System.Data.Common.DataColumnMapping("Content", "Content"),
																																																								 new System.Data.Common.DataColumnMapping("FilePath", "FilePath"),
																																																								 new System.Data.Common.DataColumnMapping("Priority", "Priority")})});
			// 
			// sqlSelectCommand4
			// 
			this.sqlSelectCommand4.CommandText = "sp_select_MailDraftInfo";
			this.sqlSelectCommand4.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand4.Connection = this.EMailConn;
			this.sqlSelectCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SenderId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DraftId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// DraftCountAdapter
			// 
			this.DraftCountAdapter.SelectCommand = this.sqlSelectCommand14;
			// 
			// sqlSelectCommand14
			// 
			this.sqlSelectCommand14.CommandText = "sp_select_MailDraftCount";
			this.sqlSelectCommand14.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand14.Connection = this.EMailConn;
			this.sqlSelectCommand14.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand14.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SenderId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// SendMailPartInfoAdapter
			// 
			this.SendMailPartInfoAdapter.SelectCommand = this.sqlSelectCommand8;
			this.SendMailPartInfoAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																											   new System.Data.Common.DataTableMapping("Table", "sp_select_TakeMailSub", new System.Data.Common.DataColumnMapping[] {
																																																							new System.Data.Common.DataColumnMapping("Sendedid", "Sendedid"),
																																																							new System.Data.Common.DataColumnMapping("Senderid", "Senderid"),
																																																							new System.Data.Common.DataColumnMapping("SendTo", "SendTo"),
																																																							new System.Data.Common.DataColumnMapping("CopyTo", "CopyTo"),
																																																							new System.Data.Common.DataColumnMapping("Sendtime", "Sendtime"),
																																																							new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																							new System.Data.Common.DataColumnMapping("Exist", "Exist"),
																																																							new System.Data.Common.DataColumnMapping("Marked", "Marked")})});
			// 
			// DeletedNewCountAdapter
			// 
			this.DeletedNewCountAdapter.SelectCommand = this.sqlSelectCommand13;
			// 
			// sqlSelectCommand13
			// 
			this.sqlSelectCommand13.CommandText = "sp_select_MailDeletedNewCount";
			this.sqlSelectCommand13.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand13.Connection = this.EMailConn;
			this.sqlSelectCommand13.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand13.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// sqlSelectCommand10
			// 
			this.sqlSelectCommand10.CommandText = "sp_select_MailReceivedCount";
			this.sqlSelectCommand10.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand10.Connection = this.EMailConn;
			this.sqlSelectCommand10.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand10.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReceiverId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// sqlSelectCommand11
			// 
			this.sqlSelectCommand11.CommandText = "sp_select_MailReceivedNewCount";
			this.sqlSelectCommand11.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand11.Connection = this.EMailConn;
			this.sqlSelectCommand11.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand11.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReceiverId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// sqlSelectCommand15
			// 
			this.sqlSelectCommand15.CommandText = "sp_select_MailSentCount";
			this.sqlSelectCommand15.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand15.Connection = this.EMailConn;
			this.sqlSelectCommand15.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand15.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SenderId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// sqlSelectCommand3
			// 
			this.sqlSelectCommand3.CommandText = "sp_select_MailDraftBasic";
			this.sqlSelectCommand3.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand3.Connection = this.EMailConn;
			this.sqlSelectCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SenderId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = "sp_select_MailDeletedInfo";
			this.sqlSelectCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand2.Connection = this.EMailConn;
			this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BoxId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MailId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// sqlSelectCommand7
			// 
			this.sqlSelectCommand7.CommandText = "sp_select_ReceivedMailAll";
			this.sqlSelectCommand7.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand7.Connection = this.EMailConn;
			this.sqlSelectCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand7.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ReceivedNo", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// SendMailDetailInfoAdapter
			// 
			this.SendMailDetailInfoAdapter.SelectCommand = this.sqlSelectCommand9;
			this.SendMailDetailInfoAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																											   new System.Data.Common.DataTableMapping("Table", "sp_select_TakeMailAll", new System.Data.Common.DataColumnMapping[] {
																																																							new System.Data.Common.DataColumnMapping("Sendedid", "Sendedid"),
																																																							new System.Data.Common.DataColumnMapping("Senderid", "Senderid"),
																																																							new System.Data.Common.DataColumnMapping("SendTo", "SendTo"),
																																																							new System.Data.Common.DataColumnMapping("CopyTo", "CopyTo"),
																																																							new System.Data.Common.DataColumnMapping("Sendtime", "Sendtime"),
																																																							new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																							new System.Data.Common.DataColumnMapping("Content", "Content"),
																																																							new System.Data.Common.DataColumnMapping("Filepath", "Filepath"),
																																																							new System.Data.Common.DataColumnMapping("Priority", "Priority"),
																																																							new System.Data.Common.DataColumnMapping("Marked", "Marked")})});
			// 
			// sqlSelectCommand9
			// 
			this.sqlSelectCommand9.CommandText = "sp_select_TakeMailAll";
			this.sqlSelectCommand9.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand9.Connection = this.EMailConn;
			this.sqlSelectCommand9.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand9.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SendedNo", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// SentCountAdapter
			// 
			this.SentCountAdapter.SelectCommand = this.sqlSelectCommand15;
			// 
			// sqlSelectCommand12
			// 
			this.sqlSelectCommand12.CommandText = "sp_select_MailDeletedCount";
			this.sqlSelectCommand12.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand12.Connection = this.EMailConn;
			this.sqlSelectCommand12.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.sqlSelectCommand12.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UserId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, true, ((System.Byte)(10)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			// 
			// DeletedCountAdapter
			// 
			this.DeletedCountAdapter.SelectCommand = this.sqlSelectCommand12;
			// 
			// ReceivedMailDetailAdapter
			// 
			this.ReceivedMailDetailAdapter.SelectCommand = this.sqlSelectCommand7;
			this.ReceivedMailDetailAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																												new System.Data.Common.DataTableMapping("Table", "sp_select_ReceivedMailAll", new System.Data.Common.DataColumnMapping[] {
																																																							  new System.Data.Common.DataColumnMapping("Receivedid", "Receivedid"),
																																																							  new System.Data.Common.DataColumnMapping("Senderid", "Senderid"),
																																																							  new System.Data.Common.DataColumnMapping("Receiverid", "Receiverid"),
																																																							  new System.Data.Common.DataColumnMapping("SendTo", "SendTo"),
																																																							  new System.Data.Common.DataColumnMapping("CopyTo", "CopyTo"),
																																																							  new System.Data.Common.DataColumnMapping("Sendtime", "Sendtime"),
																																																							  new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																							  new System.Data.Common.DataColumnMapping("Content", "Content"),
																																																							  new System.Data.Common.DataColumnMapping("Filepath", "Filepath"),
																																																							  new System.Data.Common.DataColumnMapping("Priority", "Priority"),
																																																							  new System.Data.Common.DataColumnMapping("NewOrOld", "NewOrOld"),
																																																							  new System.Data.Common.DataColumnMapping("Marked", "Marked")})});
			// 
			// MailDraftPartInfoAdapter
			// 
			this.MailDraftPartInfoAdapter.SelectCommand = this.sqlSelectCommand3;
			this.MailDraftPartInfoAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																												new System.Data.Common.DataTableMapping("Table", "sp_select_MailDraftBasic", new System.Data.Common.DataColumnMapping[] {
																																																							  new System.Data.Common.DataColumnMapping("DraftId", "DraftId"),
																																																							  new System.Data.Common.DataColumnMapping("Column1", "Column1"),
																																																							  new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																							  new System.Data.Common.DataColumnMapping("SaveTime", "SaveTime"),
																																																							  new System.Data.Common.DataColumnMapping("FilePath", "FilePath")})});
			// 
			// MailDeletedDetailInfoAdapter
			// 
			this.MailDeletedDetailInfoAdapter.SelectCommand = this.sqlSelectCommand2;
			this.MailDeletedDetailInfoAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																												 new System.Data.Common.DataTableMapping("Table", "sp_select_MailDeletedInfo", new System.Data.Common.DataColumnMapping[] {
																																																							   new System.Data.Common.DataColumnMapping("SenderId", "SenderId"),
																																																							   new System.Data.Common.DataColumnMapping("SentToId", "SentToId"),
																																																							   new System.Data.Common.DataColumnMapping("CopyToId", "CopyToId"),
																																																							   new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																							   new System.Data.Common.DataColumnMapping("MailDate", "MailDate"),
																																																							   new System.Data.Common.DataColumnMapping("Content", "Content"),
																																																							   new System.Data.Common.DataColumnMapping("FilePath", "FilePath"),
																																																							   new System.Data.Common.DataColumnMapping("Priority", "Priority")}),
																												 new System.Data.Common.DataTableMapping("Table1", "Table1", new System.Data.Common.DataColumnMapping[] {
																																																							 new System.Data.Common.DataColumnMapping("SenderId", "SenderId"),
																																																							 new System.Data.Common.DataColumnMapping("SentToId", "SentToId"),
																																																							 new System.Data.Common.DataColumnMapping("CopyToId", "CopyToId"),
																																																							 new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																							 new System.Data.Common.DataColumnMapping("MailDate", "MailDate"),
																																																							 new System.Data.Common.DataColumnMapping("Content", "Content"),
																																																							 new System.Data.Common.DataColumnMapping("FilePath", "FilePath"),
																																																							 new System.Data.Common.DataColumnMapping("Priority", "Priority")}),
																												 new System.Data.Common.DataTableMapping("Table2", "Table2", new System.Data.Common.DataColumnMapping[] {
																																																							 new System.Data.Common.DataColumnMapping("SenderId", "SenderId"),
																																																							 new System.Data.Common.DataColumnMapping("SentToId", "SentToId"),
																																																							 new System.Data.Common.DataColumnMapping("CopyToId", "CopyToId"),
																																																							 new System.Data.Common.DataColumnMapping("Subject", "Subject"),
																																																							 new System.Data.Common.DataColumnMapping("MailDate", "MailDate"),
																																																							 new System.Data.Common.DataColumnMapping("Content", "Content"),
																																																							 new System.Data.Common.DataColumnMapping("FilePath", "FilePath"),
																																																							 new System.Data.Common.DataColumnMapping("Priority", "Priority")})});
			// 
			// ReceivedNewCountAdapter
			// 
			this.ReceivedNewCountAdapter.SelectCommand = this.sqlSelectCommand11;
			this.ReceivedNewCountAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																											   new System.Data.Common.DataTableMapping("Table", "sp_select_MailReceivedNewCount", new System.Data.Common.DataColumnMapping[] {
																																																								  new System.Data.Common.DataColumnMapping("numb", "numb")})});
			// 
			// ReceivedCountAdapter
			// 
			this.ReceivedCountAdapter.SelectCommand = this.sqlSelectCommand10;
			this.ReceivedCountAdapter.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																											   new System.Data.Common.DataTableMapping("Table", "sp_select_MailReceivedCount", new System.Data.Common.DataColumnMapping[] {
																																																								  new System.Data.Common.DataColumnMapping("numb", "numb")})});

		}

		/// <summary>
		/// Closes the connection the constructor opened, but only on an explicit dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && EMailConn!=null)
				EMailConn.Close();
			base.Dispose(disposing);
		}

		/// <summary>
		/// A null value is bound as an empty string so that every placeholder in the statement
		/// always has a value; the SQL type is inferred from the boxed value.
		/// </summary>
		private void AddParam(string name,object value)
		{
			if(value==null)
				value="";
			this.sqlCmd.Parameters.Add(new SqlParameter(name,value));
		}

		private string AddIdParam(string id)
		{
			string name="@Id"+this.sqlCmd.Parameters.Count.ToString();
			AddParam(name,id);
			return name;
		}

		/// <summary>
		/// Fill skips StartRecord rows and keeps at most Count rows, so StartRecord 20 and Count 10
		/// return rows 21 to 30 of the procedure's result.
		/// </summary>
		[WebMethod]
		public DataSet GetDeletedMailPartInfo(int UserNo,int StartRecord,int Count)
		{
			DataSet ds = new DataSet("Table");
			this.MailDeletedPartInfoAdapter.SelectCommand.Parameters["@UserID"].Value=UserNo;
			this.MailDeletedPartInfoAdapter.Fill(ds,StartRecord,Count,"Deleted");
			return ds;
		}

		/// <summary>
		/// The unpaged Fill loads every result set the procedure returns, using the Table, Table1
		/// and Table2 mappings.
		/// </summary>
		[WebMethod]
		public DataSet GetDeletedMailDetailInfo(int BoxNo,int MailNo)
		{
			DataSet ds = new DataSet("Table");
			this.MailDeletedDetailInfoAdapter.SelectCommand.Parameters["@BoxID"].Value=BoxNo;
			this.MailDeletedDetailInfoAdapter.SelectCommand.Parameters["@MailID"].Value=MailNo;
			this.MailDeletedDetailInfoAdapter.Fill(ds);
			return ds;
		}

		[WebMethod]
		public DataSet GetDraftMailPartInfo(int SenderNo,int StartRecord,int Count)
		{
			DataSet ds = new DataSet("Table");
			this.MailDraftPartInfoAdapter.SelectCommand.Parameters["@SenderID"].Value=SenderNo;
			this.MailDraftPartInfoAdapter.Fill(ds,StartRecord,Count,"Draft");
			return ds;
		}

		[WebMethod]
		public DataSet GetDraftMailDetailInfo(int SenderNo,int DraftNo)
		{
			DataSet ds = new DataSet("Table");
			this.MailDraftDetailInfoAdapter.SelectCommand.Parameters["@SenderID"].Value=SenderNo;
			this.MailDraftDetailInfoAdapter.SelectCommand.Parameters["@DraftID"].Value=DraftNo;
			this.MailDraftDetailInfoAdapter.Fill(ds);
			return ds;
		}

		[WebMethod]
		public DataSet GetReceivedMailPartInfo(int UserNo,int StartRecord,int Count)
		{
			DataSet ds = new DataSet("Table");
			this.ReceivedMailPartAdapter.SelectCommand.Parameters["@Receiver"].Value=UserNo;
			this.ReceivedMailPartAdapter.Fill(ds,StartRecord,Count,"Received");
			return ds;
		}

		[WebMethod]
		public DataSet GetReceivedMailDetailInfo(int ReceivedID)
		{
			DataSet ds = new DataSet("Table");
			this.ReceivedMailDetailAdapter.SelectCommand.Parameters["@ReceivedNo"].Value = ReceivedID;
			this.ReceivedMailDetailAdapter.Fill(ds);
			return ds;
		}

		[WebMethod]
		public DataSet GetSendMailPartInfo(int UserNo,int StartRecord,int Count)
		{
			DataSet ds = new DataSet("Table");
			this.SendMailPartInfoAdapter.SelectCommand.Parameters["@SenderNo"].Value = UserNo;
			this.SendMailPartInfoAdapter.Fill(ds,StartRecord,Count,"Sent");
			return ds;
		}

		[WebMethod]
		public DataSet GetSendMailDetailInfo(int SendedID)
		{
			DataSet ds= new DataSet("Table");
			this.SendMailDetailInfoAdapter.SelectCommand.Parameters["@SendedNo"].Value =SendedID;
			this.SendMailDetailInfoAdapter.Fill(ds);
			return ds;
		}

		/// <summary>
		/// The count is the stored procedure's RETURN value, not a result set, so ExecuteNonQuery
		/// is enough; the cast fails if the procedure returns no value.
		/// </summary>
		[WebMethod]
		public int GetReceivedCount(int ReceiverId)
		{
			try
			{
				this.ReceivedCountAdapter.SelectCommand.Parameters["@ReceiverId"].Value=ReceiverId;
				this.ReceivedCountAdapter.SelectCommand.ExecuteNonQuery();
				return (int)this.ReceivedCountAdapter.SelectCommand.Parameters["@RETURN_VALUE"].Value;
			}
			catch(Exception e)
			{
				// Only this count method wraps failures, passing on the full exception text; the
				// other count methods let database errors propagate unchanged.
				throw new Exception("错误："+e.ToString().Trim());
			}
		}

		[WebMethod]
		public int GetReceivedNewCount(int ReceiverId)
		{
			this.ReceivedNewCountAdapter.SelectCommand.Parameters["@ReceiverId"].Value=ReceiverId;
			this.ReceivedNewCountAdapter.SelectCommand.ExecuteNonQuery();
			return (int)this.ReceivedNewCountAdapter.SelectCommand.Parameters["@RETURN_VALUE"].Value;
		}

		[WebMethod]
		public int GetDeletedCount(int UserId)
		{
			this.DeletedCountAdapter.SelectCommand.Parameters["@UserId"].Value=UserId;
			this.DeletedCountAdapter.SelectCommand.ExecuteNonQuery();
			return (int)this.DeletedCountAdapter.SelectCommand.Parameters["@RETURN_VALUE"].Value;
		}

		[WebMethod]
		public int GetDeletedNewCount(int UserId)
		{
			this.DeletedNewCountAdapter.SelectCommand.Parameters["@UserId"].Value = UserId;
			this.DeletedNewCountAdapter.SelectCommand.ExecuteNonQuery();
			return (int)this.DeletedNewCountAdapter.SelectCommand.Parameters["@RETURN_VALUE"].Value;
		}

		[WebMethod]
		public int GetDraftCount(int SenderId)
		{
			this.DraftCountAdapter.SelectCommand.Parameters["@SenderId"].Value = SenderId;
			this.DraftCountAdapter.SelectCommand.ExecuteNonQuery();
			return (int)this.DraftCountAdapter.SelectCommand.Parameters["@RETURN_VALUE"].Value;
		}

		[WebMethod]
		public int GetSentCount(int SenderId)
		{
			this.SentCountAdapter.SelectCommand.Parameters["@SenderId"].Value = SenderId;
			this.SentCountAdapter.SelectCommand.ExecuteNonQuery();
			return (int)this.SentCountAdapter.SelectCommand.Parameters["@RETURN_VALUE"].Value;
		}

		/// <summary>
		/// When WillSave is set, one sendedbox row is written, followed by one ReceivedBox row per
		/// ToIds entry. NewAccessories[i] supplies that recipient's FilePath, so it must be at
		/// least as long as ToIds. The method returns the number of rows inserted: WillSave with
		/// three ids gives 4. Inserts run one at a time, so rows written before a failure remain,
		/// and the caller gets the wrapped exception instead of a count.
		/// </summary>
		[WebMethod]
		public int SendMail(int SenderId,string Receivers,string Subject,string Copyto,string Content,short Priority,
			string FilePath,string[] ToIds,string[] NewAccessories,bool WillSave)
		{
			int ret=0;
			string str1;
			try
			{
				if(WillSave)
				{
					// The statement is assembled in pieces, and its placeholder names must match
					// the AddParam calls below; Marked is fixed at 0.
					str1="insert into sendedbox(SenderId,SendToId,CopyToId,Subject,Content,"+
						"FilePath,Priority,SendTime,Marked) values(";
					string _tmp;
					_tmp=str1+"@SenderId,@Receivers,@Copyto,@Subject,@Content,"+
						"@FilePath,";
					str1=_tmp;
					_tmp=str1+"@Priority,@SendTime,0)";
					str1=_tmp;
					this.sqlCmd.CommandText=str1;
					this.sqlCmd.Parameters.Clear();
					AddParam("@SenderId",SenderId);
					AddParam("@Receivers",Receivers);
					AddParam("@Copyto",Copyto);
					AddParam("@Subject",Subject);
					AddParam("@Content",Content);
					AddParam("@FilePath",FilePath);
					AddParam("@Priority",Priority);
					AddParam("@SendTime",DateTime.Now.ToString());
					this.sqlCmd.ExecuteNonQuery();
					ret++;
				}
				for(int i=0;i<ToIds.Length;i++)
				{
					// NewOrOld and Marked are fixed at 0 for every new received row.
					str1="Insert into ReceivedBox(SenderId,SendToId,CopyToId,Subject,Content,FilePath,Priority,SendTime,Marked,"+
						"ReceiverId,NewOrOld) values(";
					string _tmp;
					_tmp=str1+"@SenderId,@Receivers,@Copyto,@Subject,@Content,"+
						"@FilePath,";
					str1=_tmp;
					_tmp=str1+"@Priority,@SendTime,0,"+
						"@ReceiverId,0)";
					str1=_tmp;

					this.sqlCmd.CommandText=str1;
					this.sqlCmd.Parameters.Clear();
					AddParam("@SenderId",SenderId);
					AddParam("@Receivers",Receivers);
					AddParam("@Copyto",Copyto);
					AddParam("@Subject",Subject);
					AddParam("@Content",Content);
					AddParam("@FilePath",NewAccessories[i]);
					AddParam("@Priority",Priority);
					AddParam("@SendTime",DateTime.Now.ToString());
					AddParam("@ReceiverId",ToIds[i]);
					this.sqlCmd.ExecuteNonQuery();
					ret++;
				}
			}
			catch(Exception e)
			{
				throw new Exception("数据库操作失败："+e.ToString().Trim());
			}
			return ret;
		}

		/// <summary>
		/// Same flow as SendMail, except that every inserted row gets an empty FilePath literal, so
		/// no attachment arrays are needed.
		/// </summary>
		[WebMethod]
		public int SendMailWithoutAcc(int SenderId,string Receivers,string Subject,string Copyto,string Content,short Priority,
            string[] ToIds,bool WillSave)
		{
			string str1="";
			int ret=0;
			try
			{
				if(WillSave)
				{
					str1="insert into sendedbox(SenderId,SendToId,CopyToId,Subject,Content,"+
						"Priority,SendTime,Marked,FilePath) values(";
					string _tmp;
					_tmp=str1+"@SenderId,@Receivers,@Copyto,@Subject,@Content,";
					str1=_tmp;
					_tmp=str1+"@Priority,@SendTime,0,'')";
					str1=_tmp;
					this.sqlCmd.CommandText=str1;
					this.sqlCmd.Parameters.Clear();
					AddParam("@SenderId",SenderId);
					AddParam("@Receivers",Receivers);
					AddParam("@Copyto",Copyto);
					AddParam("@Subject",Subject);
					AddParam("@Content",Content);
					AddParam("@Priority",Priority);
					AddParam("@SendTime",DateTime.Now.ToString());
					this.sqlCmd.ExecuteNonQuery();
					ret++;
				}
				for(int i=0;i<ToIds.Length;i++)
				{
					str1="Insert into ReceivedBox(SenderId,SendToId,CopyToId,Subject,Content,Priority,SendTime,Marked,"+
						"ReceiverId,NewOrOld,FilePath) values(";
					string _tmp;
					_tmp=str1+"@SenderId,@Receivers,@Copyto,@Subject,@Content,";
					str1=_tmp;
					_tmp=str1+"@Priority,@SendTime,0,"+
						"@ReceiverId,0,'')";
					str1=_tmp;

					this.sqlCmd.CommandText=str1;
					this.sqlCmd.Parameters.Clear();
					AddParam("@SenderId",SenderId);
					AddParam("@Receivers",Receivers);
					AddParam("@Copyto",Copyto);
					AddParam("@Subject",Subject);
					AddParam("@Content",Content);
					AddParam("@Priority",Priority);
					AddParam("@SendTime",DateTime.Now.ToString());
					AddParam("@ReceiverId",ToIds[i]);
					this.sqlCmd.ExecuteNonQuery();
					ret++;
				}
			}
			catch(Exception e)
			{
				throw new Exception("数据库操作失败："+e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// DraftId is an int spliced into the WHERE clause. The method returns the rows affected,
		/// which is 0 when no draft has that id. SaveTime is reset to now on every edit.
		/// </summary>
		[WebMethod]
		public int EditDraft(int DraftId,string Receivers,string Subject,string Copyto,string Content,short Priority,string FilePath)
		{
			string str1="update draftbox set SentToId=@Receivers,CopyToId=@Copyto,Subject="+
				"@Subject,Content=@Content,FilePath=@FilePath"+
				",Priority=@Priority,SaveTime=@SaveTime"+
				" where draftid="+DraftId.ToString();
			this.sqlCmd.CommandText=str1;
			this.sqlCmd.Parameters.Clear();
			AddParam("@Receivers",Receivers);
			AddParam("@Copyto",Copyto);
			AddParam("@Subject",Subject);
			AddParam("@Content",Content);
			AddParam("@FilePath",FilePath);
			AddParam("@Priority",Priority);
			AddParam("@SaveTime",DateTime.Now.ToString());
			int ret;
			try
			{
				ret=this.sqlCmd.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				throw new Exception("数据库操作失败："+e.ToString());
			}
			return ret;
		}

		/// <summary>
		/// Returns the rows affected, 1 for a successful insert.
		/// </summary>
		[WebMethod]
		public int SaveDraft(int SenderId,string Receivers,string Subject,string Copyto,string Content,short Priority,string FilePath)
		{
			string str1="insert into draftbox(SenderId,SentToId,CopyToId,Subject,Content,"+
				"FilePath,Priority,SaveTime,Marked) values(";
			string _tmp;
			_tmp=str1+"@SenderId,@Receivers,@Copyto,@Subject,@Content,"+
				"@FilePath,";
			str1=_tmp;
			_tmp=str1+"@Priority,@SaveTime,0)";
			str1=_tmp;
			this.sqlCmd.CommandText=str1;
			this.sqlCmd.Parameters.Clear();
			AddParam("@SenderId",SenderId);
			AddParam("@Receivers",Receivers);
			AddParam("@Copyto",Copyto);
			AddParam("@Subject",Subject);
			AddParam("@Content",Content);
			AddParam("@FilePath",FilePath);
			AddParam("@Priority",Priority);
			AddParam("@SaveTime",DateTime.Now.ToString());
			int ret;
			try
			{
				ret=this.sqlCmd.ExecuteNonQuery();
			}
			catch(Exception e)
			{
				throw new Exception("数据库操作失败："+e.ToString().Trim());
			}
			return ret;
		}

		[WebMethod]
		public int TransferMail(int BoxId,string MailId)
		{
			if(MailId.Trim().Length==0)
				return 0;
			if(MailId.LastIndexOf(",") == MailId.Length-1)
			{
				MailId = MailId.Substring(0,MailId.Length-1);
			}

			string[] ids=MailId.Split(',');
			string str1="";
			this.sqlCmd.Parameters.Clear();
			if(BoxId==1)
			{
				str1="Update ReceivedBox set marked=1 where ";
				foreach(string id in ids)
				{
					if(id !="")
						str1=str1+"ReceivedId="+AddIdParam(id)+" or ";
				}
			}
			else if(BoxId==2)
			{
				str1+="Update DraftBox set marked=1 where ";
				foreach(string id in ids)
				{
					if(id!="")
						str1=str1+"DraftId="+AddIdParam(id)+" or ";
				}
			}
			else
			{
				str1+="Update SendedBox set marked=1 where ";
				foreach(string id in ids)
				{
					if(id !="")
						str1=str1+"SendedId="+AddIdParam(id)+" or ";
				}
			}
			str1=str1.Substring(0,str1.Length-4);
			this.sqlCmd.CommandText=str1;
			try
			{
				this.sqlCmd.ExecuteNonQuery();
			}
			catch
			{
				// Any database error is reported as 0 instead of an exception; success returns 1.
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Same id handling as TransferMail, but the rows are removed permanently and database
		/// errors propagate; false comes back only for blank input.
		/// </summary>
		[WebMethod]
		public bool DeleteMail(int BoxId,string MailId)
		{
			if(MailId.Trim().Length==0)
				return false;
			if(MailId.LastIndexOf(",") == MailId.Length-1)
			{
				MailId = MailId.Substring(0,MailId.Length-1);
			}

			string[] ids=MailId.Split(',');
			string str1="";
			this.sqlCmd.Parameters.Clear();
			if(BoxId==1)
			{
				str1="Delete From ReceivedBox where ";
				foreach(string id in ids)
				{
					if(id !="")
						str1=str1+"ReceivedId="+AddIdParam(id)+" or ";
				}
			}
			else if(BoxId==2)
			{
				str1="Delete From DraftBox where ";
				foreach(string id in ids)
				{
					if(id!="")
						str1=str1+"DraftId="+AddIdParam(id)+" or ";
				}
			}
			else
			{
				str1="Delete From SendedBox where ";
				foreach(string id in ids)
				{
					if(id !="")
						str1=str1+"SendedId="+AddIdParam(id)+" or ";
				}
			}
			str1=str1.Substring(0,str1.Length-4);
			this.sqlCmd.CommandText=str1;
			this.sqlCmd.ExecuteNonQuery();
			return true;
		}

		/// <summary>
		/// For BoxId 1 to 3, every row the user owns in that box is marked (ReceiverId for
		/// received, SenderId for drafts and sent). For BoxId 4 or more, marked rows are purged
		/// from all three boxes. UserId is an int, so the spliced text is digits only.
		/// </summary>
		[WebMethod]
		public bool ClearBox(int BoxId,int UserId)
		{
			string str1="";
			if(BoxId<4)
			{
				if(BoxId==1)
				{
					str1="Update ReceivedBox set marked=1 where ReceiverId="+UserId.ToString();
				}
				else if(BoxId==2)
				{
					str1="Update DraftBox set marked=1 where SenderId="+UserId.ToString();
				}
				else if(BoxId==3)
				{
					str1="Update SendedBox set marked=1 where SenderId="+UserId.ToString();
				}
				this.sqlCmd.CommandText=str1;
				this.sqlCmd.ExecuteNonQuery();
				return true;
			}
			// The three purges run as separate statements, so a failure part way leaves the
			// earlier boxes already purged.
			str1="Delete From ReceivedBox Where marked=1 And ReceiverId="+UserId.ToString();
			this.sqlCmd.CommandText=str1;
			this.sqlCmd.ExecuteNonQuery();
			str1="Delete From DraftBox Where marked=1 And SenderId="+UserId.ToString();
			this.sqlCmd.CommandText=str1;
			this.sqlCmd.ExecuteNonQuery();

			str1="Delete From SendedBox Where marked=1 And SenderId="+UserId.ToString();
			this.sqlCmd.CommandText=str1;
			this.sqlCmd.ExecuteNonQuery();
			return true;
		}

		/// <summary>
		/// BoxId and MailId are parallel lists, each with one trailing comma dropped, and entry i
		/// of one pairs with entry i of the other. For example, "1,3" and "12,40" clear Marked on
		/// ReceivedId 12 and SendedId 40. An id list shorter than the box list throws, and that
		/// exception is wrapped.
		/// </summary>
		[WebMethod]
		public bool RevertMail(string BoxId,string MailId)
		{
			if(MailId==null || MailId=="")
				throw new Exception("参数错误！");
			if(MailId.LastIndexOf(",") == MailId.Length-1)
			{
				MailId = MailId.Substring(0,MailId.Length-1);
			}
			if(BoxId.LastIndexOf(",") == BoxId.Length-1)
			{
				BoxId = BoxId.Substring(0,BoxId.Length-1);
			}

			string[] BoxArr = BoxId.Split(',');
			string[] IdArr = MailId.Split(',');
			string tmpSql = "";
			try
			{
				for(int i = 0;i<BoxArr.Length;i++)
				{
					// Parameters are cleared on each pass, so the single placeholder is always
					// @Id0.
					this.sqlCmd.Parameters.Clear();
					if(BoxArr.GetValue(i).ToString() == "1")
					{
						tmpSql = "Update ReceivedBox Set Marked=0 where ReceivedId="+ AddIdParam(IdArr.GetValue(i).ToString()) ;
					}
					else if(BoxArr.GetValue(i).ToString() == "2")
					{
						tmpSql = "Update DraftBox Set Marked=0 where DraftId="+ AddIdParam(IdArr.GetValue(i).ToString()) ;
					}
					else 
					{
						tmpSql = "Update SendedBox Set Marked=0 where SendedId="+ AddIdParam(IdArr.GetValue(i).ToString()) ;
					}
					this.sqlCmd.CommandText = tmpSql;
					this.sqlCmd.ExecuteNonQuery();
				}
				return true;
			}
			catch(Exception e)
			{
				throw new Exception("数据库操作失败："+e.ToString().Trim());
			}
		}

		/// <summary>
		/// Despite the names, BoxArr holds the values from MailId and is used as the mail id, while
		/// IdArr holds MailBox and picks the table. MailId "12,40" with MailBox "1,3" deletes
		/// ReceivedId 12 and SendedId 40 and returns 2, the number of statements run.
		/// </summary>
		[WebMethod]
		public int DeleteFromGarbage(string MailId,string MailBox)
		{
			if(MailId==null || MailId=="")
				throw new Exception("参数错误！");
			if(MailId.LastIndexOf(",") == MailId.Length-1)
			{
				MailId = MailId.Substring(0,MailId.Length-1);
			}
			if(MailBox.LastIndexOf(",") == MailBox.Length-1)
			{
				MailBox = MailBox.Substring(0,MailBox.Length-1);
			}

			string[] BoxArr = MailId.Split(',');
			string[] IdArr = MailBox.Split(',');
			if(BoxArr.Length != IdArr.Length)
				throw new Exception("参数错误！");
			string tmpSql = "";
			int Cnt = 0;
			try
			{
				for(int i = 0;i<BoxArr.Length;i++)
				{
					// The loop stops at the first blank box entry, so later pairs are not
					// processed.
					if(IdArr[i].Trim()=="")
						break;
					// A non-numeric entry makes Convert.ToInt32 throw a FormatException, which is
					// wrapped below; because both values are parsed to int, only digits reach the
					// SQL text.
					int boxInt = Convert.ToInt32(IdArr[i].Trim());
					int mailId = Convert.ToInt32(BoxArr[i].Trim());
					if(boxInt == 1)
					{
						tmpSql = "Delete From ReceivedBox where ReceivedId=";
					}
					else if(boxInt == 2)
					{
						tmpSql = "Delete From DraftBox where DraftId=";
					}
					else 
					{
						tmpSql = "Delete From SendedBox where SendedId=";
					}
					tmpSql += mailId.ToString();
					this.sqlCmd.CommandText = tmpSql;
					this.sqlCmd.ExecuteNonQuery();
					Cnt++;
				}
				return Cnt;
			}
			catch(Exception e)
			{
				throw new Exception("数据库操作失败："+e.ToString().Trim());
			}
		}

		/// <summary>
		/// Uses the same pairing as DeleteFromGarbage and joins the FilePath values with no
		/// separator. A missing row adds nothing, because ExecuteScalar gives null, while a NULL
		/// column gives DBNull, whose cast to string throws.
		/// </summary>
		[WebMethod]
		public string GetMailAccessories(string MailId,string MailBox)
		{
			if(MailId==null || MailId=="")
				throw new Exception("参数错误！");
			if(MailId.LastIndexOf(",") == MailId.Length-1)
			{
				MailId = MailId.Substring(0,MailId.Length-1);
			}
			if(MailBox.LastIndexOf(",") == MailBox.Length-1)
			{
				MailBox = MailBox.Substring(0,MailBox.Length-1);
			}

			string[] BoxArr = MailId.Split(',');
			string[] IdArr = MailBox.Split(',');
			if(BoxArr.Length != IdArr.Length)
				throw new Exception("参数错误！");
			string tmpSql = "";
			string Names = "";
			try
			{
				for(int i = 0;i<BoxArr.Length;i++)
				{
					if(IdArr[i].Trim()=="")
						break;
					int boxInt = Convert.ToInt32(IdArr[i].Trim());
					int mailId = Convert.ToInt32(BoxArr[i].Trim());
					if(boxInt == 1)
					{
						tmpSql = "select FilePath from ReceivedBox where ReceivedId=";
					}
					else if(boxInt == 2)
					{
						tmpSql = "select FilePath From DraftBox where DraftId=";
					}
					else 
					{
						tmpSql = "select FilePath From SendedBox where SendedId=";
					}
					tmpSql += mailId.ToString();
					this.sqlCmd.CommandText = tmpSql;
					Names += (string)this.sqlCmd.ExecuteScalar();
				}
				return Names;
			}
			catch(Exception e)
			{
				throw new Exception("数据库操作失败："+e.ToString().Trim());
			}
		}
	}
}
