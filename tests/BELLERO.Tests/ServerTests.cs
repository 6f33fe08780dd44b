/*
 * Saves and loads TGUser rows through Server against the running SeibiServer. It checks that
 * values survive the round trip and that a rejected save changes nothing.
 */
using System;
using System.Data;
using Xunit;

using BELLERO.Master;
using BELLERO.Master2;

namespace BELLERO.Tests
{
	/// <summary>
	/// クライアントから SeibiServer 経由で TGUser を読み書きする
	/// </summary>
	[Collection("Client")]
	public class ServerTests : IClassFixture<ServerFixture>
	{
		/// <summary>
		/// Taking both fixtures makes xUnit run the client startup and start the server processes
		/// before these tests.
		/// </summary>
		public ServerTests(ClientFixture client, ServerFixture server)
		{
		}

		/// <summary>
		/// Returns the new row so that the caller can fill more columns.
		/// </summary>
		private static DataRow AddRow(dsTGUser ds, string code, string name, object startdate)
		{
			DataRow row			= ds.Tables["TGUser"].NewRow();
			row["code"]			= code;
			row["username1"]	= name;
			row["startdate"]	= startdate;
			ds.Tables["TGUser"].Rows.Add(row);
			return row;
		}

		[Fact]
		public void SavesAndLoadsTGUsersThroughServer()
		{
			Server srv		= new Server();
			dsTGUser ds		= new dsTGUser();
			AddRow(ds, "A001", "整備 太郎", 20260401)["userkana1"] = "ｾｲﾋﾞ ﾀﾛｳ";
			AddRow(ds, "A002", "Garage", DBNull.Value);
			srv.UpdateTGUser(ds);

			dsTGUser loaded	= srv.LoadTGUser();
			DataTable tbl	= loaded.Tables["TGUser"];
			// Rows.Find looks rows up by code, the table's primary key.
			Assert.Equal("整備 太郎", tbl.Rows.Find("A001")["username1"]);
			Assert.Equal("ｾｲﾋﾞ ﾀﾛｳ", tbl.Rows.Find("A001")["userkana1"]);
			Assert.Equal(20260401, tbl.Rows.Find("A001")["startdate"]);
			Assert.Equal(DBNull.Value, tbl.Rows.Find("A002")["startdate"]);

			// Edits and deletes on the loaded set go to the next update as modified and deleted
			// rows.
			tbl.Rows.Find("A001")["adr1"]	= "東京都港区";
			tbl.Rows.Find("A002").Delete();
			srv.UpdateTGUser(loaded);

			tbl	= srv.LoadTGUser().Tables["TGUser"];
			Assert.Equal("東京都港区", tbl.Rows.Find("A001")["adr1"]);
			Assert.Null(tbl.Rows.Find("A002"));
		}

		[Fact]
		public void DuplicateCodeFailsAndKeepsStoredRows()
		{
			Server srv		= new Server();
			dsTGUser ds		= new dsTGUser();
			AddRow(ds, "B001", "元の名前", 1);
			srv.UpdateTGUser(ds);
			string before	= srv.LoadTGUser().GetXml();

			dsTGUser dup	= new dsTGUser();
			AddRow(dup, "B001", "重複", 2);
			// B001 is already stored, so inserting it again fails with UNIQUE, and the XML
			// comparison shows that the stored rows are unchanged.
			Exception ex	= Assert.ThrowsAny<Exception>(() => srv.UpdateTGUser(dup));
			Assert.Contains("UNIQUE", ex.Message);
			Assert.Equal(before, srv.LoadTGUser().GetXml());
		}
	}
}
