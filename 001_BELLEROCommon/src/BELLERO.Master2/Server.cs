/*
 * A transactional COM+ server that loads and saves the TGUser data set. Each method creates a
 * TGUser, uses its daTGUser adapter and then disposes it. [AutoComplete] commits the transaction
 * on a normal return and aborts it when an exception escapes.
 */
using System.EnterpriseServices;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using BELLERO.Common;
using BELLERO.Master;

namespace BELLERO.Master2
{
	/// <summary>
	/// ☆☆☆ 新規Serverの書き方の約束
	/// １．関数定義はpublicで行う	新しい物は例外無くトランザクションで制御したいから
	/// ２．名前の定義はなるべく機能をイメージしやすい名前にする
	/// ３．戻り値は引数で渡すＤＳの引数名と同じにする
	/// </summary>
	[ComVisible(true)]
	[Transaction(TransactionOption.Required)]
	public class Server : ServerBase
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Server()
		{
		}

		[AutoComplete]
		public dsTGUser LoadTGUser()
		{
			dsTGUser ds					= new dsTGUser();
			TGUser Mst					= new TGUser();
			Mst.daTGUser.Fill(ds);
			Mst.Dispose();
			return ds;
		}

		[AutoComplete]
		public void UpdateTGUser(dsTGUser ds)
		{
			TGUser Mst					= new TGUser();
			Mst.daTGUser.Update(ds);
			Mst.Dispose();
		}
	}
}
