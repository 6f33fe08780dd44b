/*
 * Wraps the TGUser table in a SqlDataAdapter whose four commands all use the inherited ServerConn,
 * which the implicit base constructor has already created and pointed at TSeibiServer. Update and
 * delete match on the original code, and insert and update then re-read the row by its current
 * code.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BELLERO.Data;

namespace BELLERO.Master
{
	

	public class TGUser : BELLERO.Data.Connections
	{
		public System.Data.SqlClient.SqlDataAdapter daTGUser;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;

		public TGUser(System.ComponentModel.IContainer container)
		{
			//
			// Windows.Forms クラス コンポーネント デザイナ サポートに必要です。
			//
			container.Add(this);
			InitializeComponent();
		}
		public TGUser()
		{
			//
			// Windows.Forms クラス コンポーネント デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.daTGUser = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			// 
			// daTGUser
			// 
			this.daTGUser.DeleteCommand = this.sqlDeleteCommand1;
			this.daTGUser.InsertCommand = this.sqlInsertCommand1;
			this.daTGUser.SelectCommand = this.sqlSelectCommand1;
			this.daTGUser.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																				new System.Data.Common.DataTableMapping("Table", "TGUser", new System.Data.Common.DataColumnMapping[] {
																																										   new System.Data.Common.DataColumnMapping("code", "code"),
																																										   new System.Data.Common.DataColumnMapping("username1", "username1"),
																																										   new System.Data.Common.DataColumnMapping("userkana1", "userkana1"),
																																										   new System.Data.Common.DataColumnMapping("username2", "username2"),
																																										   new System.Data.Common.DataColumnMapping("userkana2", "userkana2"),
																																										   new System.Data.Common.DataColumnMapping("daihyou", "daihyou"),
																																										   new System.Data.Common.DataColumnMapping("daihyoukana", "daihyoukana"),
																																										   new System.Data.Common.DataColumnMapping("post", "post"),
																																										   new System.Data.Common.DataColumnMapping("adr1", "adr1"),
																																										   new System.Data.Common.DataColumnMapping("adr2", "adr2"),
																																										   new System.Data.Common.DataColumnMapping("tel", "tel"),
																																										   new System.Data.Common.DataColumnMapping("fax", "fax"),
																																										   new System.Data.Common.DataColumnMapping("email", "email"),
																																										   new System.Data.Common.DataColumnMapping("startdate", "startdate"),
																																										   new System.Data.Common.DataColumnMapping("enddate", "enddate")})});
			this.daTGUser.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM TGUser WHERE (code = @Original_code)";
			this.sqlDeleteCommand1.Connection = this.ServerConn;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_code", System.Data.SqlDbType.VarChar, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "code", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = @"INSERT INTO TGUser(code, username1, userkana1, username2, userkana2, daihyou, daihyoukana, post, adr1, adr2, tel, fax, email, startdate, enddate) VALUES (@code, @username1, @userkana1, @username2, @userkana2, @daihyou, @daihyoukana, @post, @adr1, @adr2, @tel, @fax, @email, @startdate, @enddate); SELECT code, username1, userkana1, username2, userkana2, daihyou, daihyoukana, post, adr1, adr2, tel, fax, email, startdate, enddate FROM TGUser WHERE (code = @code)";
			this.sqlInsertCommand1.Connection = this.ServerConn;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@code", System.Data.SqlDbType.VarChar, 8, "code"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@username1", System.Data.SqlDbType.VarChar, 40, "username1"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@userkana1", System.Data.SqlDbType.VarChar, 40, "userkana1"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@username2", System.Data.SqlDbType.VarChar, 40, "username2"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@userkana2", System.Data.SqlDbType.VarChar, 40, "userkana2"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@daihyou", System.Data.SqlDbType.VarChar, 24, "daihyou"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@daihyoukana", System.Data.SqlDbType.VarChar, 24, "daihyoukana"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@post", System.Data.SqlDbType.VarChar, 8, "post"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@adr1", System.Data.SqlDbType.VarChar, 40, "adr1"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@adr2", System.Data.SqlDbType.VarChar, 40, "adr2"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tel", System.Data.SqlDbType.VarChar, 16, "tel"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fax", System.Data.SqlDbType.VarChar, 16, "fax"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@email", System.Data.SqlDbType.VarChar, 30, "email"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@startdate", System.Data.SqlDbType.Int, 4, "startdate"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@enddate", System.Data.SqlDbType.Int, 4, "enddate"));
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT code, username1, userkana1, username2, userkana2, daihyou, daihyoukana, " +
				"post, adr1, adr2, tel, fax, email, startdate, enddate FROM TGUser";
			this.sqlSelectCommand1.Connection = this.ServerConn;
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = @"UPDATE TGUser SET code = @code, username1 = @username1, userkana1 = @userkana1, username2 = @username2, userkana2 = @userkana2, daihyou = @daihyou, daihyoukana = @daihyoukana, post = @post, adr1 = @adr1, adr2 = @adr2, tel = @tel, fax = @fax, email = @email, startdate = @startdate, enddate = @enddate WHERE (code = @Original_code); SELECT code, username1, userkana1, username2, userkana2, daihyou, daihyoukana, post, adr1, adr2, tel, fax, email, startdate, enddate FROM TGUser WHERE (code = @code)";
			this.sqlUpdateCommand1.Connection = this.ServerConn;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@code", System.Data.SqlDbType.VarChar, 8, "code"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@username1", System.Data.SqlDbType.VarChar, 40, "username1"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@userkana1", System.Data.SqlDbType.VarChar, 40, "userkana1"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@username2", System.Data.SqlDbType.VarChar, 40, "username2"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@userkana2", System.Data.SqlDbType.VarChar, 40, "userkana2"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@daihyou", System.Data.SqlDbType.VarChar, 24, "daihyou"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@daihyoukana", System.Data.SqlDbType.VarChar, 24, "daihyoukana"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@post", System.Data.SqlDbType.VarChar, 8, "post"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@adr1", System.Data.SqlDbType.VarChar, 40, "adr1"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@adr2", System.Data.SqlDbType.VarChar, 40, "adr2"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tel", System.Data.SqlDbType.VarChar, 16, "tel"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@fax", System.Data.SqlDbType.VarChar, 16, "fax"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@email", System.Data.SqlDbType.VarChar, 30, "email"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@startdate", System.Data.SqlDbType.Int, 4, "startdate"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@enddate", System.Data.SqlDbType.Int, 4, "enddate"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_code", System.Data.SqlDbType.VarChar, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "code", System.Data.DataRowVersion.Original, null));
		}
		#endregion


	}

}
