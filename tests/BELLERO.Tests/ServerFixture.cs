using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace BELLERO.Tests
{
	/// <summary>
	/// SQL Server の代わり (stubs/sqlserver) と SeibiServer を起動し、終わったら止める
	/// </summary>
	public class ServerFixture : IDisposable
	{
		private Process sql, server;

		public ServerFixture()
		{
			string root	= AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "BELLERO.slnx"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
			string bin	= Path.Combine(root, "bin");
			string data	= Path.Combine(Path.GetTempPath(), "bellero-sql-" + Guid.NewGuid().ToString("N"));

			// Port 0 lets the system pick an unused port, which is released for the stub to take.
			TcpListener free	= new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port			= ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();

			try {
				sql		= Start("python3", string.Format("\"{0}\" --data \"{1}\" --port {2} --script TSeibiServer=\"{3}\"",
					Path.Combine(root, "stubs", "sqlserver", "sqlserver.py"), data, port, Path.Combine(bin, "TSeibiServer.sql")), bin);
				WaitForPort(port);
				server	= Start("mono", "SeibiServer.exe", bin);
				WaitForPort(new Uri(ClientFixture.ServerURL).Port);
			}
			catch {
				Dispose();
				throw;
			}
		}

		private static Process Start(string file, string args, string dir)
		{
			ProcessStartInfo psi	= new ProcessStartInfo(file, args) { WorkingDirectory = dir, UseShellExecute = false };
			// MONO_IOMAP=all lets Mono resolve Windows-style paths.
			psi.EnvironmentVariables["MONO_IOMAP"]	= "all";
			return Process.Start(psi);
		}

		private static void WaitForPort(int port)
		{
			// 200 tries, 100 ms apart, wait about 20 seconds.
			for (int i = 0; i < 200; i++) {
				try {
					using (TcpClient c = new TcpClient("127.0.0.1", port)) return;
				}
				catch (SocketException) {
					Thread.Sleep(100);
				}
			}
			throw new TimeoutException("port " + port + " does not answer");
		}

		public void Dispose()
		{
			// Exceptions are ignored so that a process that has already exited does not stop the
			// other one from being killed.
			foreach (Process p in new Process[] { server, sql }) {
				if (p == null) continue;
				try { p.Kill(); p.WaitForExit(5000); } catch { }
			}
		}
	}
}
