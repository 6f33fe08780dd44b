/*
 * Reads settings from ini\Shinan.ini under the application folder through the Win32
 * private-profile API. GetIniString is the one read path, and GetIniValue and CheckExistValue
 * build numeric and list checks on top of it. CheckIniFile only tests that the file exists.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;


namespace BELLERO.Common
{
	/// <summary>
	/// INIファイルの読み書き
	/// </summary>
	public class IniFile
	{
		[DllImport("Kernel32.dll", SetLastError=true)]
		private static extern int GetPrivateProfileString(
			string lpAppName,		//セクション名
			string lpKeyName,		//キー名
			string lpDefault,		//もしキー名がなかったら、この文字列が使われる
			StringBuilder lpReturnedString,	//受け取ったデータはここ
			int nSize,			// バッファのサイズ
			string lpFileName);	//このINIファイルにアクセス
		[DllImport("Kernel32.dll", SetLastError=true)]
		private static extern bool WritePrivateProfileString(
			string lpAppName,		//セクション名
			string lpKeyName,		//キー名
			string lpString,		//追加する文字列
			string lpFileName);	//このINIファイルにアクセス

		/// <summary>
		/// This path is built once, on first use of IniFile, so Comm.m_AppPath must already be set;
		/// Comm's static constructor assigns it before its first INI read.
		/// </summary>
		public static string m_IniFileName		= Comm.AppPath() + "\\ini\\Shinan.ini";

		public static bool CheckIniFile() {
			if (! File.Exists(IniFile.m_IniFileName)) return false;
			return true;
		}
		/// <summary>
		///INIファイルから値を取得する
		/// </summary>
		/// <param name="AppName"></param>
		/// <param name="KeyName"></param>
		/// <param name="Default"></param>
		/// <returns></returns>
		public static string GetIniString(string AppName, string KeyName, string Default)
		{
			int sz;			//結果文字列の長さ
			string strResult;	//格納するString InstanceをDefiniton

			//StringBuilderクラスのインスタンスをCapacity指定のコンストラクタで作っておかないと正しく動かない
			StringBuilder tBuilder = new StringBuilder(4096);
			// A value longer than the 4096-character buffer comes back truncated, and a missing
			// key or missing file yields Default.
			sz = GetPrivateProfileString(AppName, KeyName, Default, tBuilder, tBuilder.Capacity, m_IniFileName);//INIから値を取得
			strResult = tBuilder.ToString();

			return strResult;
		}

		public static bool CheckExistValue(string AppName, string keyName, int checkValue)
		{
			// For a list such as 1,3,5 with checkValue 3, this returns true. Entries that are not
			// integers are skipped, and that includes an empty value.
			string[]	strValue	= IniFile.GetIniString(AppName, keyName, "").Split(',');
			if(strValue.Length == 0) return false;
			foreach(string val in strValue) {
				int num;
				if(int.TryParse(val, out num) && num == checkValue) return true;
			}
			return false;
		}

		/// <summary>
		///INIファイルから値を取得する
		/// </summary>
		/// <param name="AppName"></param>
		/// <param name="KeyName"></param>
		/// <param name="Default"></param>
		/// <returns></returns>
		public static long GetIniValue(string AppName, string KeyName, long Default)
		{
			// Reads with an empty default, so a missing key can be told apart and mapped to the
			// caller's Default. Text that is not a 64-bit integer, such as abc, also yields
			// Default.
			string str = GetIniString(AppName, KeyName, "");
			if (str == "") return Default;
			try
			{
				return Convert.ToInt64(str);
			}
			catch
			{
				return Default;
			}
		}
	}

}
