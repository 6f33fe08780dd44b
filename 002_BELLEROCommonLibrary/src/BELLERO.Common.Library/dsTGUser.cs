/*
 * Builds a serializable DataSet with one TGUser table: thirteen string columns, int startdate and
 * enddate, and code as primary key, so each code appears at most once.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace BELLERO.Master
{
	/// <summary>
	/// TGUser テーブルのデータセット　リモートで受け渡すのでシリアル化できること
	/// </summary>
	[Serializable]
	public class dsTGUser : DataSet
	{
		public dsTGUser()
		{
			this.DataSetName	= "dsTGUser";
			DataTable tbl		= this.Tables.Add("TGUser");
			foreach(string name in new string[] {"code", "username1", "userkana1", "username2", "userkana2", "daihyou", "daihyoukana", "post", "adr1", "adr2", "tel", "fax", "email"}) {
				tbl.Columns.Add(name, typeof(string));
			}
			tbl.Columns.Add("startdate", typeof(int));
			tbl.Columns.Add("enddate", typeof(int));
			tbl.PrimaryKey		= new DataColumn[] { tbl.Columns["code"] };
		}

		/// <summary>
		/// Deserialization runs this constructor. The base class restores the tables from the
		/// stream instead of running the column setup above.
		/// </summary>
		protected dsTGUser(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
