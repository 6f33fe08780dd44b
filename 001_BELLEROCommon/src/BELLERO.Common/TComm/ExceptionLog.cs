/*
 * Appends exception reports and text messages to Error.LOG in the application folder. When
 * Comm.GlobalLog names a file, the same entry is also appended there. Each entry starts with a
 * header line that holds the local time, the customer ID padded to four digits, the first
 * SecurityData word and the computer name. Exception entries begin with dashes and message entries
 * with asterisks. Every file operation sits inside a try whose failure is swallowed, so logging
 * never throws to the caller.
 */
using System;
using System.Windows.Forms;

namespace BELLERO.Common
{
	/// <summary>
	/// 例外のログをファイルへ
	/// </summary>
	public class ExceptionLog
	{
		public ExceptionLog()
		{
		}
		/// <summary>
		/// 例外のｌｏｇを取る
		/// </summary>
		/// <param name="e"></param>
		public static void WriteLog(System.Exception e)
		{
			// Passes no control, so no control-name line is written.
			WriteLog(e, null);
		}

		/// <summary>
		/// 例外のｌｏｇを取る
		/// </summary>
		/// <param name="e"></param>
		public static void WriteLog(System.Exception e, System.Windows.Forms.Control ctl)
		{
			System.IO.StreamWriter s;
			try {
					s		= new System.IO.StreamWriter(BELLERO.Common.Comm.AppPath() + "\\" + "Error.LOG", true);
					// The format {0:0###} pads the customer ID to at least four digits, so 42
					// becomes 0042; the writer is opened in append mode.
					s.Write("----- " + DateTime.Now.ToString("u") + ":" + string.Format("{0:0###}({1})", BELLERO.Common.Comm.SeibiCustomerID, BELLERO.Common.Comm.SecurityData[0]) + ":" + BELLERO.Common.Comm.ComputerName + "\r\n");
					if(ctl != null) s.Write(ctl.Name + ":" + ctl.GetType().Name + "\r\n");
					s.Write(e.ToString() + "\r\n");
					s.Flush();
					s.Close();
			} catch {
			}

			// This has its own try, so a failure on the local file does not stop the copy to the
			// shared log.
			try {
				if(Comm.GlobalLog != "") {
					s		= new System.IO.StreamWriter(Comm.GlobalLog, true);
					s.Write("----- " + DateTime.Now.ToString("u") + ":" + string.Format("{0:0###}({1})", BELLERO.Common.Comm.SeibiCustomerID, BELLERO.Common.Comm.SecurityData[0]) + ":" + BELLERO.Common.Comm.ComputerName + "\r\n");
					if(ctl != null) s.Write(ctl.Name + ":" + ctl.GetType().Name + "\r\n");
					s.Write(e.ToString() + "\r\n");
					s.Flush();
					s.Close();
				}
			} catch {
			}
		}

		/// <summary>
		/// メッセージのｌｏｇを取る
		/// </summary>
		/// <param name="Text"></param>
		public static void WriteLog(string Text)
		{
			System.IO.StreamWriter s;
			try {
				s		= new System.IO.StreamWriter(BELLERO.Common.Comm.AppPath() + "\\" + "Error.LOG", true);
				// The message sits on the header line itself, framed by asterisks, with no
				// separate body.
				s.Write("***** " + DateTime.Now.ToString("u") + ":" + string.Format("{0:0###}({1})", BELLERO.Common.Comm.SeibiCustomerID, BELLERO.Common.Comm.SecurityData[0]) + ":" + BELLERO.Common.Comm.ComputerName + "::" + Text + " ***** \r\n");
				s.Flush();
				s.Close();
			} catch {
			}

			try {
				if(Comm.GlobalLog != "") {
					s		= new System.IO.StreamWriter(Comm.GlobalLog, true);
					s.Write("***** " + DateTime.Now.ToString("u") + ":" + string.Format("{0:0###}({1})", BELLERO.Common.Comm.SeibiCustomerID, BELLERO.Common.Comm.SecurityData[0]) + ":" + BELLERO.Common.Comm.ComputerName + "::" + Text + " ***** \r\n");
					s.Flush();
					s.Close();
				}
			} catch {
			}
		}
	}
}
