/*
 * Startup window that takes its title from Comm.AppTitle and, once loaded, runs
 * SeibiShinan.StartUp.Execute, closing itself when that call reports failure; ShinanPath and
 * OwnerPath only hold strings that callers set.
 */
using System;
using System.Windows.Forms;

using BELLERO.Common;

namespace ShinanUpdate
{
	/// <summary>
	/// 起動画面　表示されたらメニュー画面起動処理を行う
	/// </summary>
	public class Form1 : Form
	{
		private string m_ShinanPath	= "";
		private string m_OwnerPath	= "";

		public string ShinanPath
		{
			get { return m_ShinanPath; }
			set { m_ShinanPath = value; }
		}

		public string OwnerPath
		{
			get { return m_OwnerPath; }
			set { m_OwnerPath = value; }
		}

		public Form1()
		{
			this.Text	= Comm.AppTitle;
			this.Load	+= new EventHandler(this.Form1_Load);
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			// 初期化に失敗したら起動をやめる
			if (!SeibiShinan.StartUp.Execute()) this.Close();
		}
	}
}
