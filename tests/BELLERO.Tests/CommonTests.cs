/*
 * Checks the shared client helpers against the fixture's folder: ini reading, rounding and tax
 * arithmetic, formatting, WinForms helpers, logging, lock nesting, remoting lease and connection
 * strings. Tests that change static state put it back, because the whole collection shares the
 * fixture.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Xunit;

using BELLERO.Common;
using BELLERO.Data;
using BELLERO.Master;
using BELLERO.Master2;

namespace BELLERO.Tests
{
	[Collection("Client")]
	public class CommonTests
	{
		private readonly ClientFixture fx;

		public CommonTests(ClientFixture fixture)
		{
			fx	= fixture;
		}

		[Fact]
		public void ClientStartWritesLogAndRegistersServer()
		{
			string log	= fx.ReadLog();
			Assert.Contains("::Startup", log);
			Assert.Contains("::クライアントチャンネルの設定", log);
			// The fixture's startup registered Server as a remoting client type at the HOST
			// address, with "/Server" appended.
			Assert.Equal(ClientFixture.ServerURL + "/Server", RemotingConfiguration.IsWellKnownClientType(typeof(Server)).ObjectUrl);

			// 二度目の起動は Server の登録で例外になり、メッセージを閉じると失敗を返す
			Timer timer	= new Timer() { Interval = 200 };
			int shown	= 0;
			timer.Tick	+= delegate {
				// OpenForms is copied first because closing a form changes the collection while it
				// is being enumerated.
				foreach (Form frm in new ArrayList(Application.OpenForms)) { shown++; frm.Close(); }
			};
			timer.Start();
			try {
				Assert.False(SeibiShinan.StartUp.Execute());
			}
			finally {
				timer.Dispose();
			}
			Assert.Equal(1, shown);
		}

		[Fact]
		public void IniReadsSectionsKeysAndDefaults()
		{
			// Mixed case and padding check that lookups ignore case and that values are trimmed
			// but keep their inner spaces.
			fx.WriteIni("[Other]\nName=x\n\n[Test]\n  name =  値 あり  \nNum=42\nBad=4x\nList=1, 3,5\n");
			Assert.True(IniFile.CheckIniFile());
			Assert.Equal("値 あり", IniFile.GetIniString("TEST", "NAME", "def"));
			Assert.Equal("def", IniFile.GetIniString("Test", "None", "def"));
			Assert.Equal("def", IniFile.GetIniString("None", "Name", "def"));
			Assert.Equal(42, IniFile.GetIniValue("Test", "Num", 7));
			// "4x" does not parse, so the default 7 is returned, as it is for a missing key.
			Assert.Equal(7, IniFile.GetIniValue("Test", "Bad", 7));
			Assert.Equal(7, IniFile.GetIniValue("Test", "None", 7));
			Assert.True(IniFile.CheckExistValue("Test", "List", 3));
			Assert.False(IniFile.CheckExistValue("Test", "List", 4));
			Assert.False(IniFile.CheckExistValue("Test", "None", 0));

			// The file name is pointed at a missing file and then restored; a missing file reads
			// as defaults.
			string saved			= IniFile.m_IniFileName;
			IniFile.m_IniFileName	= fx.Dir + "\\ini\\None.ini";
			Assert.False(IniFile.CheckIniFile());
			Assert.Equal("def", IniFile.GetIniString("Test", "Name", "def"));
			IniFile.m_IniFileName	= saved;
		}

		[Fact]
		public void MarumeRoundsByMode()
		{
			// Mode 0 rounds half away from zero (12.5 gives 13, -12.5 gives -13), mode 1 drops the
			// fraction, mode 2 raises any fraction (12.01 gives 13), and mode 3 is rejected.
			Assert.Equal(13, Comm.Marume(12.5m, 0));
			Assert.Equal(12, Comm.Marume(12.49m, 0));
			Assert.Equal(12, Comm.Marume(12.99m, 1));
			Assert.Equal(13, Comm.Marume(12.01m, 2));
			Assert.Equal(12, Comm.Marume(12m, 2));
			Assert.Equal(-13, Comm.Marume(-12.5m, 0));
			Assert.Throws<Exception>(() => Comm.Marume(1m, 3));
		}

		[Fact]
		public void TaxRoundsByModeInYenAndTenYen()
		{
			// Tax is amount×rate/100, so 1005 gives 100.5. Mode 1 rounds half up to 101, mode 2
			// truncates and mode 3 rounds up. Modes 4 to 6 do the same to ten yen: 1050 gives 105,
			// which becomes 110.
			Assert.Equal(101, Comm.GetTax(1005, 10, 1));
			Assert.Equal(100, Comm.GetTax(1004, 10, 1));
			Assert.Equal(100, Comm.GetTax(1009, 10, 2));
			Assert.Equal(101, Comm.GetTax(1001, 10, 3));
			Assert.Equal(110, Comm.GetTax(1050, 10, 4));
			Assert.Equal(100, Comm.GetTax(1049, 10, 5));
			Assert.Equal(110, Comm.GetTax(1001, 10, 6));
			Assert.Equal(-101, Comm.GetTax(-1005, 10, 1));
			// The product 3,000,000,000 is beyond Int32.MaxValue, yet 30000000 is expected.
			Assert.Equal(30000000, Comm.GetTax(300000000, 10, 1));
			Assert.Equal(1100, Comm.GetTaxIn(1000, 10, 1));
			Assert.Throws<Exception>(() => Comm.GetTax(1000, 10, 0));
		}

		[Fact]
		public void TaxOutOfTaxIncludedPrice()
		{
			// 1000 holds 1000×10/110 = 90.909 of tax. The expected 910 and 909 match truncating it
			// to 90 (mode 2) or raising it to 91 (mode 3), the values GetTaxInOut returns.
			Assert.Equal(1000, Comm.GetTaxOut(1100, 10, 1));
			Assert.Equal(909, Comm.GetTaxOut(1000, 10, 1));
			Assert.Equal(910, Comm.GetTaxOut(1000, 10, 2));
			Assert.Equal(909, Comm.GetTaxOut(1000, 10, 3));
			Assert.Equal(-909, Comm.GetTaxOut(-1000, 10, 4));
			Assert.Equal(90, Comm.GetTaxInOut(1000, 10, 2));
			Assert.Equal(91, Comm.GetTaxInOut(1000, 10, 3));
			Assert.Throws<Exception>(() => Comm.GetTaxOut(1000, 10, 7));
		}

		[Fact]
		public void NebikiMarumeMapsContractModes()
		{
			// Contract code i maps to expected[i]: codes 2 and 3 swap to modes 3 and 2, codes 5
			// and 6 swap to 6 and 5, and codes 0, 1 and 7 give 1.
			byte[] expected	= { 1, 1, 3, 2, 4, 6, 5, 1 };
			for (byte i = 0; i < expected.Length; i++) Assert.Equal(expected[i], Comm.GetNebikiMarume(i));
		}

		[Fact]
		public void FormatsAndParsesValues()
		{
			// Seven digits are trimmed and get a hyphen after the third digit. Hyphenated or short
			// values are kept, and the 〒 form returns "" for a blank.
			Assert.Equal("123-4567", Comm.FormatPost(" 1234567 "));
			Assert.Equal("123-4567", Comm.FormatPost("123-4567"));
			Assert.Equal("12", Comm.FormatPost("12"));
			Assert.Equal("〒123-4567", Comm.FormatPostM("1234567"));
			Assert.Equal("〒12", Comm.FormatPostM("12"));
			Assert.Equal("", Comm.FormatPostM(" "));
			// Unparsable items and strings become 0 instead of throwing; 70000 also gives 0,
			// because it is beyond Int16's 32767.
			Assert.Equal(20, Comm.GetNumValue("10,20,30", 1));
			Assert.Empty(Comm.GetValues(" "));
			Assert.Equal(new int[] { 1, 0, 3 }, Comm.GetValues("1,x,3"));
			Assert.Equal("1,2,3", Comm.ToStringValue(1, 2, 3));
			Assert.Equal(0, Comm.ToInt16("70000"));
			Assert.Equal(0, Comm.ToInt32("abc"));
			Assert.Equal(12L, Comm.ToInt64("12"));
			Assert.Equal(2.5m, Comm.ToDecimal(2.5));
			Assert.Equal(0m, Comm.ToDecimal("x"));
			Assert.Equal(0.0, Comm.ToDouble(null));
		}

		[Fact]
		public void IniOptions()
		{
			fx.WriteIni("[PDF]\nENABLE=1\n[SYSTEM]\nCODE=7\n");
			Assert.Equal(Color.FromArgb(200, 230, 255).ToArgb(), Comm.GetGenkaColor().ToArgb());
			Assert.True(Comm.GetPDFSupport());
			Assert.Equal(7, Comm.GetSystemChange());

			fx.WriteIni("[SEIKYU]\nAMIKAKE=10,20,30\n[SYSTEM]\nCODE=8\n");
			Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), Comm.GetGenkaColor().ToArgb());
			Assert.False(Comm.GetPDFSupport());
			// CODE is now 8, but 7 is still expected, so the system code is kept from its first
			// read. The colour and the PDF flag follow the rewritten ini.
			Assert.Equal(7, Comm.GetSystemChange());

			// An AMIKAKE with fewer than three parts, or with none, falls back to the Window
			// colour.
			fx.WriteIni("[SEIKYU]\nAMIKAKE=10,20\n");
			Assert.Equal(Color.FromKnownColor(KnownColor.Window), Comm.GetGenkaColor());
			fx.WriteIni("[SEIKYU]\nAMIKAKE=\n");
			Assert.Equal(Color.FromKnownColor(KnownColor.Window), Comm.GetGenkaColor());
		}

		[Fact]
		public void WinFormsHelpers()
		{
			Assert.True(Comm.CheckState2Bool(CheckState.Checked));
			Assert.False(Comm.CheckState2Bool(CheckState.Indeterminate));
			Assert.Equal(CheckState.Checked, Comm.Bool2CheckState(true));
			Assert.Equal(CheckState.Unchecked, Comm.Bool2CheckState(false));

			using (Form frm = new Form()) {
				Panel pnl	= new Panel();
				Button btn	= new Button();
				frm.Controls.Add(pnl);
				pnl.Controls.Add(btn);
				// ParentForm climbs through the panel to the form; a control with no parent
				// returns null.
				Assert.Same(frm, Comm.ParentForm(btn));
				Assert.Null(Comm.ParentForm(new Button()));
			}

			BindingContext bc	= new BindingContext();
			// For a new list the current item is the first one; an empty list gives null.
			Assert.Equal("a", Comm.GetCurrentRow(bc[new ArrayList { "a", "b" }]));
			Assert.Null(Comm.GetCurrentRow(bc[new ArrayList()]));
		}

		[Fact]
		public void ExceptionLogWritesToLogAndGlobalLog()
		{
			string global	= Path.Combine(fx.Dir, "Global.LOG");
			// While GlobalLog is set, each entry goes to both Error.LOG and that file; clearing it
			// in finally keeps later tests out of it.
			Comm.GlobalLog	= global;
			try {
				ExceptionLog.WriteLog(new InvalidOperationException("例外テスト"));
				ExceptionLog.WriteLog(new Exception("ctl"), new TextBox() { Name = "txtCode" });
				ExceptionLog.WriteLog("メッセージ");
				Comm.LogStopWatch("計測");
			}
			finally {
				Comm.GlobalLog	= "";
			}
			foreach (string log in new string[] { fx.ReadLog(), fx.ReadLog("Global.LOG") }) {
				Assert.Contains("System.InvalidOperationException: 例外テスト", log);
				Assert.Contains("\r\ntxtCode:TextBox\r\n", log);
				Assert.Contains("::メッセージ ***** \r\n", log);
				Assert.Matches(@"\s+\d+:計測 \*\*\*\*\* ", log);
			}
		}

		[Fact]
		public void LockNestRestoresOuterFlag()
		{
			// GetNest stays true while any LockNest on root is open. Disposing the inner one
			// leaves it true, and only leaving the outer one clears it.
			LockNest root	= new LockNest();
			using (new LockNest(root)) {
				Assert.True(root.GetNest());
				using (new LockNest(root)) Assert.True(root.GetNest());
				Assert.True(root.GetNest());
			}
			Assert.False(root.GetNest());
		}

		[Fact]
		public void RemoteLeaseNeverExpiresWhenSet()
		{
			// A value of 1 returns no lease, which under .NET Remoting keeps the object alive
			// indefinitely; 0 keeps a normal lease.
			fx.WriteIni("[SYSTEM]\nREMOTE_LEASE_TIMEOUT=1\n");
			Assert.Null(new ServerBase().InitializeLifetimeService());
			fx.WriteIni("[SYSTEM]\nREMOTE_LEASE_TIMEOUT=0\n");
			Assert.NotNull(new ServerBase().InitializeLifetimeService());
		}

		[Fact]
		public void ConnectionStringsBySqlLoginOrIntegrated()
		{
			Connections.ConnectionParam server	= Connections.Server, local = Connections.Local;
			try {
				// A password selects an sa login and an empty one integrated security; the
				// workstation id is "POOL" plus InitPool after ResetPool.
				Connections.Server	= new Connections.ConnectionParam("(local)\\Talsarel", "pw");
				Connections.Local	= new Connections.ConnectionParam("host\\TG", "");
				Connections.ResetPool();
				string pool			= "POOL" + Connections.InitPool;
				Connections conn	= new Connections();
				Assert.Equal("data source=(local)\\Talsarel;initial catalog=TSeibiServer;password=pw;persist security info=True;user id=sa;workstation id=" + pool + ";packet size=4096", conn.GetServerConnectionString());
				Assert.Equal("data source=host\\TG;Initial Catalog=TSeibiLocal;Integrated Security=SSPI;Persist Security Info=False;workstation id=" + pool + ";packet size=4096", conn.GetLocalConnectionString());
				Assert.Equal("TSeibiServer", conn.ServerConn.Database);
				Assert.Equal("TSeibiLocal", conn.LocalConn.Database);
				Assert.Equal(conn.GetServerConnectionString(), new Connections(new System.ComponentModel.Container()).ServerConn.ConnectionString);
			}
			finally {
				Connections.Server	= server;
				Connections.Local	= local;
			}
		}
	}
}
