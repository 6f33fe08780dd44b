/*
 * Entry point and startup sequence for the client. Main runs Form1 as the first window. Execute
 * logs the start and installs the global exception and exit handlers. It then calls InitSystem,
 * which registers the TCP remoting client channel and maps Server to the remote URL, so creating a
 * Server yields a proxy. Startup failures are logged, turned into user messages according to the
 * exception type, and reported as false. ApplicationHandler shows unhandled UI-thread exceptions
 * and exits when the user picks Abort.
 */
using System;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Data.SqlClient;

using ShinanUpdate;

using BELLERO.Common;
using BELLERO.Master;
using BELLERO.Master2;

namespace SeibiShinan
{
	/// <summary>
	/// StartUp の概要の説明です。
	/// </summary>
	public class StartUp
	{
		[STAThread]
		public static void Main(string[] args)
		{
			// Turns off WinForms cross-thread access checks for the whole process, so controls can
			// be touched from worker threads without an InvalidOperationException.
			Control.CheckForIllegalCrossThreadCalls = false; 

			const string m_ShinanPath = "";
			string m_AppPath = System.Windows.Forms.Application.StartupPath;
			Form1 frmSetup = new Form1();
			frmSetup.ShinanPath = m_ShinanPath;
			frmSetup.OwnerPath = m_AppPath;
			System.Windows.Forms.Application.Run(frmSetup);

		}
		/// <summary>
		/// メニュー画面起動処理
		/// </summary>
		public static bool Execute()
		{
			ExceptionLog.WriteLog("Startup " + Comm.AppVersion);

			ApplicationHandler appHandler = new ApplicationHandler();
			System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(appHandler.OnThreadException);
			System.Windows.Forms.Application.ApplicationExit += new EventHandler(appHandler.ApplicationExit);
		
			// システムの初期化
			return InitSystem(ref Comm.MainForm);
		}

		/// <summary>
		/// システムの初期化
		/// </summary>
		/// <returns></returns>
		private static bool InitSystem(ref Form frm)
		{
			//リモートの接続開始

			try {
				ExceptionLog.WriteLog("クライアントチャンネルの設定");

				string m_ServerBaseURL  = IniFile.GetIniString("HOST", "Server", "tcp://localhost:8085");
				string m_LocalBaseURL	= IniFile.GetIniString("HOST", "Local" , "tcp://localhost:8085");
				
				// A client channel is registered only when none exists, so a second call does not
				// try to add another TCP channel, which remoting rejects.
				if (ChannelServices.RegisteredChannels.Length == 0) {
					ExceptionLog.WriteLog("Client-RegisterChannel");
					IChannel clientChannel = new TcpClientChannel();
					ChannelServices.RegisterChannel(clientChannel, false);
				}

				// From here on, new Server() anywhere in the process returns a proxy to the object
				// published at the server URL plus /Server, not a local instance.
				RemotingConfiguration.RegisterWellKnownClientType(typeof(Server),  m_ServerBaseURL +"/" + "Server");

				if (!SystemCheck()) return false;
			} 
			catch (System.Exception ex) {
				ExceptionLog.WriteLog(ex);
				// Only a refused connection gets its own message; other socket errors fall through
				// to the generic message below.
				if (ex is SocketException) {
					SocketException SockEx = (SocketException)ex;
					if (SockEx.SocketErrorCode == SocketError.ConnectionRefused) {
						System.Windows.Forms.MessageBox.Show(null, "サーバーと接続ができませんでした。\nサーバーの状態および通信経路を確認してください。", System.Windows.Forms.MessageBoxButtons.OK);
						return false;
					}
				}
                else if (ex is System.Data.SqlClient.SqlException)
				{
					SqlException SqlEx = (SqlException)ex;
					// Here -2 is a client timeout, 17142 a paused server and 17 a server that
					// cannot be opened. Other numbers fall through to the generic message.
					switch(SqlEx.Number)
					{
						case -2:	//timeout
							System.Windows.Forms.MessageBox.Show(null, "データベース混雑中です。\nしばらく待ってからもう一度立ち上げなおしてください。", System.Windows.Forms.MessageBoxButtons.OK);
							return false;
						case 17142:	//SQL server is pauseing
							System.Windows.Forms.MessageBox.Show(null, "ＳＱＬサーバーが一時停止状態です。\nＳＱＬサーバーを再開してもう一度立ち上げなおしてください。", System.Windows.Forms.MessageBoxButtons.OK);
							return false;
						case 17:	//SQL server open error
							System.Windows.Forms.MessageBox.Show(null, "ＳＱＬサーバーと接続できませんでした。\nＳＱＬサーバーとの接続を確認して下さい。", System.Windows.Forms.MessageBoxButtons.OK);
							return false;
					}
				}
				else if (ex is System.Runtime.Remoting.RemotingException)
				{
					string strMsg2	= "サーバーとの通信で例外が発生しました。\n\n";
					strMsg2			+= ex.Message + "\n\nスタックトレース:\n" + ex.StackTrace;
					// Whichever button is chosen, startup is reported as failed.
					MessageBox.Show(strMsg2, Comm.AppTitle, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
					return false;
				}
				string strMsg	= "システム起動処理中に未定義の例外が発生しました。\n\n";
				strMsg			+= ex.Message + "\n\nスタックトレース:\n" + ex.StackTrace;
				MessageBox.Show(strMsg, Comm.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}

			return true;
		}
		private static bool SystemCheck()
		{
			//ＩＮＩファイルの存在チェック
			if (!BELLERO.Common.IniFile.CheckIniFile()) {
				System.Windows.Forms.MessageBox.Show(null, "イニシャルファイルが見つかりません。\n本システムの動作環境をご確認ください。", System.Windows.Forms.MessageBoxButtons.OK);
				return false;
			}
			return true;
		}
	}
	/// <summary>
	/// ApplicationHandler の概要の説明です。
	/// </summary>
	internal class ApplicationHandler
	{
		public void OnThreadException(object sender, ThreadExceptionEventArgs t)
		{
			DialogResult result = DialogResult.Cancel;
			try
			{
				// If showing the dialog itself throws, a minimal fallback box appears and the
				// application exits either way.
				result = this.ShowThreadExceptionDialog(t.Exception);
			}
			catch
			{
				try
				{
					MessageBox.Show("Fatal Error", "Fatal Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Hand);
				}
				finally
				{
					Application.Exit();
				}
			}

			// Exits the program when the user clicks Abort.
			if (result == DialogResult.Abort)
				Application.Exit();
		}

		public void ApplicationExit(object sender, EventArgs e)
		{
		}

		private DialogResult ShowThreadExceptionDialog(System.Exception e)
		{
			ExceptionLog.WriteLog(e);
			// The full exception is logged first. Then one level of TargetInvocationException is
			// unwrapped, so the dialog shows the cause raised inside the invoked method.
			if (e is System.Reflection.TargetInvocationException) {
				e	= e.InnerException;
			}
			string m_strMsg	= "未定義の例外が発生しました。\n\n";
			m_strMsg		+= e.Message + "\n\nスタックトレース:\n" + e.StackTrace;
			// Retry and Ignore both return to the message loop; only Abort makes OnThreadException
			// exit.
			return MessageBox.Show(m_strMsg, Comm.AppTitle, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Hand);
		}
	}

}
