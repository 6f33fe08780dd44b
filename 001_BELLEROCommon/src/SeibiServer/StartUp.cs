/*
 * Publishes one shared Server object over .NET Remoting at the configured URL plus "/Server", then
 * parks the main thread so the process keeps serving calls.
 */
using System;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

using BELLERO.Common;
using BELLERO.Master2;

namespace SeibiServer
{
	/// <summary>
	/// サーバー起動処理　クライアントが登録する URL で Server を公開する
	/// </summary>
	public class StartUp
	{
		public static void Main(string[] args)
		{
			string m_ServerBaseURL	= IniFile.GetIniString("HOST", "Server", "tcp://localhost:8085");
			int port				= new Uri(m_ServerBaseURL).Port;

			ExceptionLog.WriteLog("Server Startup " + m_ServerBaseURL + "/Server");
			ChannelServices.RegisterChannel(new TcpServerChannel(port), false);
			// Mono の ServicedComponent.Dispose は例外になるので SingleCall ではなく Singleton
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(Server), "Server", WellKnownObjectMode.Singleton);

			Console.WriteLine("SeibiServer: " + m_ServerBaseURL + "/Server");
			// If Main returned, the process would exit and the listening channel would close with
			// it.
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
