/*
 * Gives the client tests a throwaway program folder, points the static Comm.m_AppPath and
 * IniFile.m_IniFileName at it, and runs the client startup once. Every class in the "Client"
 * collection shares this instance and its static settings, so parallel test runs are switched off.
 */
using System;
using System.IO;
using Xunit;

using BELLERO.Common;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BELLERO.Tests
{
	/// <summary>
	/// テスト用のプログラムフォルダ (ini\Shinan.ini と Error.LOG) を作り、クライアントの起動処理を一度だけ行う
	/// </summary>
	public class ClientFixture
	{
		public const string ServerURL	= "tcp://localhost:8085";
		public readonly string Dir		= Path.Combine(Path.GetTempPath(), "bellero-test-" + Guid.NewGuid().ToString("N"));

		public ClientFixture()
		{
			Directory.CreateDirectory(Path.Combine(Dir, "ini"));
			Comm.m_AppPath			= Dir;
			IniFile.m_IniFileName	= Dir + "\\ini\\Shinan.ini";
			// The ini must exist before Execute runs, because the registered server address is
			// expected to come from its HOST section.
			WriteIni("[HOST]\nServer=" + ServerURL + "\nLocal=" + ServerURL + "\n");
			SeibiShinan.StartUp.Execute();
		}

		public void WriteIni(string text)
		{
			File.WriteAllText(Path.Combine(Dir, "ini", "Shinan.ini"), text);
		}

		public string ReadLog(string name = "Error.LOG")
		{
			string path	= Path.Combine(Dir, name);
			return File.Exists(path) ? File.ReadAllText(path) : "";
		}
	}

	[CollectionDefinition("Client")]
	public class ClientCollection : ICollectionFixture<ClientFixture>
	{
	}
}
