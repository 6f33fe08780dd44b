using System;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;

using System.Windows.Forms;


namespace BELLERO.Common
{
	/// <summary>
	/// Comm の概要の説明です。
	/// </summary>
	public class Comm
	{
		public const string AUDA_TITLE		= "アウダ";
		public const string ACES_TITLE		= "アセス";
		// セキュリティ情報
		public static ushort[]		SecurityData		= new ushort[64];
		// 社員マスターの変数群
		// クライアント側のコンピュータ名

		public static string ServerComputerName			= "";
		public static string LocalComputerName			= "";
			/// <summary>
			/// EBE対応インターグループのＩＤ
			/// </summary>
		public static string ApexID			= "";
			/// <summary>
			/// EBE対応の利用権無視
			/// </summary>
		public static bool DisableDB		= false;
			/// <summary>
			/// EBE対応の一件毎削除
			/// </summary>
		public static bool DeleteDB			= false;
			/// <summary>
			/// EBE対応の顧客属性区分
			/// </summary>
		public static byte ApexDataType		= 0;
			/// <summary>
			/// EBE対応の顧客区分
			/// </summary>
		public static byte ApexUserType		= 0;
			/// <summary>
			/// EBE対応の顧客区分
			/// </summary>
		public static int ApexIDCode		= 0;
			/// <summary>
			/// EBE使用可能フラグ
			/// </summary>
		public static	bool EnableApex		= false;
		public static	bool EnableApexBk	= false;
			/// <summary>
			/// EBE対応の旧用品事前請求
			/// </summary>
		public static bool ApexOldParts		= false;
			/// <summary>
			/// プレフィックス
			/// </summary>
		public static string Prefix			= "Seibi";
			/// <summary>
			/// システムＶｅｒｓｉｏｎ情報　コンパイル時に自動生成される
			/// </summary>
		public static string AssemblyVersion	= "";
			/// <summary>
			/// サーバ機能を持つ
			/// </summary>
		public static bool m_LocalServer	= true;
			/// <summary>
			/// サーバ機能を持たない
			/// </summary>
		public static bool m_Server	= true;
			/// <summary>
			/// 部品データベースをアウダーズつける
			/// </summary>
		public static bool m_AudData		= false;
			/// <summary>
			/// 部品データベースをロゴスリングつける
			/// </summary>
		public static bool m_RepData		= false;
			/// <summary>
			/// 分量対応
			/// </summary>
		public static bool m_QtyData		= true;
			/// <summary>
			/// 車両オプション
			/// </summary>
		public static byte OptionCar		= 0;
			/// <summary>
			/// 部グループオプション
			/// </summary>
		public static byte OptionBugyou		= 0;
			/// <summary>
			/// 車検オプション
			/// </summary>
		public static byte OptionShaken		= 0;
			/// <summary>
			/// 車検エッセン
			/// </summary>
		public static bool OptionBankin		= false;
			/// <summary>
			/// QRコードオプション
			/// </summary>
		public static byte OptionQR			= 0;
			/// <summary>
			/// パスチェック　車両
			/// </summary>
		public static bool PassCar			= true;
			/// <summary>
			/// パスチェック　車検Ａ
			/// </summary>
		public static bool PassShakenA		= true;
			/// <summary>
			/// パスチェック　車検Ｂ
			/// </summary>
		public static bool PassShakenB		= true;
			/// <summary>
			/// パスチェック　整備
			/// </summary>
		public static bool PassSeibi		= true;
			/// <summary>
			/// 見積システム用
			/// </summary>
		public static bool OnlyCS			= false;
			/// <summary>
			/// 見積システム用
			/// </summary>
		public static bool OnlyBK			= false;
		public static bool ShinanMini		= false;
			/// <summary>
			/// AUDA部品データ使用する
			/// </summary>
		public static bool AudaPartsDB		= false;
			/// <summary>
			/// LOGOSLING、Infomart部品データ使用する
			/// </summary>
		public static byte RepPartsDB		= 0;
		/// <summary>
		/// 診断アシスト２ミニ
		/// </summary>
		public static bool ShinanMini2		= false;
		/// <summary>
		/// リース機能を無効にする
		/// </summary>
		public static bool LeasePass		= false;
		public static bool PointPass		= false;
		/// <summary>
		/// 分量対応 通常表示モード
		/// </summary>
		public static bool QtyData			= false;
		public static bool OptionDemo		= false;
		public static bool DisableNSR		= false;
		/// <summary>
		/// 診断アシストのタイプ（無料、有料正式、有料スピードアップ）
		/// </summary>
		public static byte ShinanType		= 0;
		public static bool YoyakuPass		= false;
		public static bool CbsPass			= false;
		public static bool SHPass			= false;
		public static bool EbePass			= false;
		public static bool NyukinPass		= true;
		public static bool SyukeiPass		= true;
		public static bool SeikyuPass		= true;
		/// <summary>
		/// お客様ＩＤ
		/// </summary>
		public static int m_SeibiCustomerID	= 0;
		private static int _kyoten_code		= 1;
		/// <summary>
		/// お客様の拠点ＩＤ
		/// </summary>
		public static int m_SeibiKyotenID	= 0;
		public static int m_SeibiPCID		= 0;
		/// <summary>
		/// 車両管理の顧客スケジューラーのボタンにコメント数を表示する
		/// </summary>
		public static bool m_CustomerComment			= false;
		/// <summary>
		/// ソフトプロテクトがかかっているかどうか
		/// </summary>
		public static bool bSoftProtect = false;
		public static bool m_501			= false;
		public static int kyoten_code	{
			get {
				return _kyoten_code;
			}
			set {
				_kyoten_code	= value;
			}
		}
		public static bool m_501_sms	= false;
		public static bool m_501_yoyaku	= false;
		public static bool m_501_shaken	= false;
		/// <summary>
		/// チェックリスト無視
		/// </summary>
		public static bool CheckPass = false;
		public static bool UsedSime = false;
		public static bool RendoMobile = false;
		public static bool RendoHanbai = false;
		/// <summary>
		/// 伝票印刷ボタンをメニューにする
		/// </summary>
		public static bool DenpyouPrintMenu	= false;
		public static bool ShohiyouKeijyo	= false;
		/// <summary>
		/// アイコン取得情報
		/// </summary>
		public static Icon	Icon		= null;
		/// <summary>
		/// ポイント機能
		/// </summary>
		public static byte OptionPoint		= 0;
		/// <summary>
		/// メッセージ表示行数上限
		/// </summary>
		public static int MaxMeisaiCount	= 500;
		public static int MenuPatternId		= 0;
		/// <summary>
		/// 起動時メニュー
		/// </summary>
		public static int StartMenu			= 0;
		/// <summary>
		/// メニュー契約明細
		/// </summary>
		public static bool m_MeisaiTotal	= false;
		/// <summary>
		/// 車検データーのタイプ
		/// </summary>
		public static int m_ShakenDataType	= 0;
		/// <summary>
		/// メニューの表示時にメニューコードを付加する
		/// </summary>
		public static bool m_DisplayMenuCode = false;
		/// <summary>
		/// 車検エッセンの明細データの有無
		/// </summary>
		public static int m_BankinMeisai =0;
		/// <summary>
		/// ベストプライス機能ｏｎ・ｏｆｆ
		/// </summary>
		public static bool m_EnableBestPrica = false;
		/// <summary>
		/// 車検エッセンのバージョン
		/// </summary>
		public static string BankinServerVersion = "";
		/// <summary>
		/// 車検エッセンのＵＲＬ
		/// </summary>
		public static string BankinServerURL = "";
		/// <summary>
		/// 防衛のフォーワードネットワーク
		/// </summary>
		public static string SeibiLocalFORVersion = "";
		public static string SeibiLocalFORURL = "";
		/// <summary>
		/// 防衛の改善プラットフォーム
		/// </summary>
		public static string SeibiLocalADRVersion = "";
		public static string SeibiLocalADRURL = "";
		/// <summary>
		/// 防衛のオーナーズホットライン
		/// </summary>
		public static string SeibiLocalOWRVersion = "";
		public static string SeibiLocalOWRURL = "";
		/// <summary>
		/// 防衛の未入庫センター
		/// </summary>
		public static string SeibiLocalNSRVersion = "";
		public static string SeibiLocalNSRURL = "";
		/// <summary>
		/// EBEサーブアシスト GIFに切り替え
		/// </summary>
		public static bool m_UseImageGIF = false;
		/// <summary>
		/// 課税対象外等の消費税処理が必要なモードかを判別する。
		/// </summary>
		public static bool LineTaxEnabled = false;
		/// <summary>
		/// システム稼働「起動時にマスターメンテナンスメニューを起動」
		/// </summary>
		public static int m_CarMasterMenType = 0;
		public static Form MainForm			= null;
		/// <summary>
        /// バックアップ終了フラグ
		/// </summary>
		public static bool FinishBackup = false;
		/// <summary>
		/// 終了フラグ
		/// </summary>
		public static bool FinishAll = false;
		/// <summary>
		/// デザインモード判定
		/// </summary>
		public static bool DesignMode = false;
		/// <summary>
		/// コンピュータ名
		/// </summary>
		public static string ComputerName = "";
		/// <summary>
		/// ログファイル
		/// </summary>
		public static string GlobalLog = "";
		/// <summary>
		/// アプリケーションのパス
		/// </summary>
		public static string m_AppPath = "";
		/// <summary>
		/// システムタイトル
		/// </summary>
		public static string AppTitle = "ＥＢＥ整備システム";
		/// <summary>
		/// アプリケーションバージョン
		/// </summary>
		public static string m_AppVersion = "";
		/// <summary>
		/// システム稼働状況
		/// </summary>
		public static string AppSubTitle = "";
		/// <summary>
		/// システム稼働状況
		/// </summary>
		public static string SystemStatus = "";
		private static bool m_SystemChange = false;
		private static int SystemChange_code = -1;
		private static System.Reflection.AssemblyName m_ShinanVersion;
		public static int SeibiCustomerID
		{
			get
			{
				return m_SeibiCustomerID;
			}
			set
			{
				if (m_SeibiCustomerID != value) 
				{
					m_SeibiCustomerID = value;
				}
			}
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Comm()
		{
		}

		/// <summary>
		/// static initializer
		/// メインフォームの起動前に呼び出される
		/// </summary>
		/// 
		private	static Stopwatch sw = null;

		/// <summary>
		/// Runs once, before the first use of any Comm member. m_AppPath must be set before the ini
		/// read below: IniFile builds its file path from Comm.AppPath() while this constructor is
		/// still running, so it sees whatever m_AppPath holds at that moment.
		/// </summary>
		static Comm()
		{
			m_AppPath = System.Windows.Forms.Application.StartupPath;

			try {
				// DesignMode is true only when the host process is named "devenv". If the process
				// lookup throws, the field keeps its initial false.
				if(System.Diagnostics.Process.GetCurrentProcess().ProcessName	!= "devenv") DesignMode = false;
				else																	DesignMode = true;
			} catch {
			}

			ComputerName = System.Windows.Forms.SystemInformation.ComputerName;
			// An absent or empty DEBUG/LOGFILE key leaves GlobalLog as "", which turns off the
			// second log copy in ExceptionLog.
			GlobalLog	= IniFile.GetIniString("DEBUG", "LOGFILE", "");
		}

		/// <summary>
		/// オブジェクトを Int16 に変換
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static short ToInt16(object val)
		{
			// Any conversion failure (bad format, overflow, unsupported type) yields 0, so 0
			// cannot be told apart from an error. Convert.ToInt16(null) also gives 0.
			short result = 0;
			try {
				result = System.Convert.ToInt16(val);
			}
			catch{}
			return result;
		}

		/// <summary>
		/// オブジェクトを Int32 に変換
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static int ToInt32(object val)
		{
			int result = 0;
			try {
				// Fractional values are rounded to even by Convert, e.g. 2.5 gives 2 and 3.5 gives
				// 4. Overflow or bad text gives 0.
				result = System.Convert.ToInt32(val);
			}
			catch{}
			return result;
		}

		/// <summary>
		/// オブジェクトを decimal に変換
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static decimal ToDecimal(object val)
		{
			decimal result = 0.0M;
			try {
				result = System.Convert.ToDecimal(val);
			}
			catch (System.Exception){}
			return result;
		}

		/// <summary>
		/// オブジェクトを double に変換
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public static double ToDouble(object val)
		{
			double result = 0.0F;
			try {
				result = System.Convert.ToDouble(val);
			}
			catch (System.Exception){}
			return result;
		}

		public static long ToInt64(object val)
		{
			long result = 0;
			try {
				result = System.Convert.ToInt64(val);
			}
			catch{}
			return result;
		}

		public static bool CheckState2Bool(System.Windows.Forms.CheckState state)
		{
			// Indeterminate maps to false, like Unchecked.
			if (state == System.Windows.Forms.CheckState.Checked) {
				return true;
			}
			else {
				return false;
			}
		}

		public static System.Windows.Forms.CheckState Bool2CheckState(bool state)
		{
			if (state == true) {
				return System.Windows.Forms.CheckState.Checked;
			}
			else {
				return System.Windows.Forms.CheckState.Unchecked;
			}
		}

		public static System.Windows.Forms.Form ParentForm(System.Windows.Forms.Control ctl)
		{
			System.Windows.Forms.Control				c	= ctl;

			// Walks up the Parent chain to the nearest Form. Returns null when ctl is null or no
			// ancestor is a Form.
			while (c != null && ! (c is System.Windows.Forms.Form)){
				c	= c.Parent;
			}

			return (System.Windows.Forms.Form)c;
		}

		public static string AppPath()
		{
			return Comm.m_AppPath;
		}

		public static string AppVersion
		{
			get
			{
				return Comm.m_AppVersion;
			}
			set
			{
				Comm.m_AppVersion = value;
			}
		}

		public static System.Reflection.AssemblyName ShinanVersion
		{
			get
			{
				return Comm.m_ShinanVersion;
			}
			set
			{
				Comm.m_ShinanVersion = value;
			}
		}



		/// <summary>
		/// 郵便番号の表示形式
		/// </summary>
		/// <param name="post">郵便番号</param>
		/// <returns>郵便番号</returns>
		public static string FormatPost(string post){
			// Throws on null. Hyphens are removed and one is put back after the third digit:
			// "123-45-67" gives "123-4567". Three or fewer digits return the trimmed input
			// unchanged.
			post = post.Trim();
			string c = post.Replace("-", string.Empty);
			if (c.Length > 3)
				return string.Format("{0}-{1}", c.Substring(0,3), c.Substring(3));
			else
				return post;
		}
		/// <summary>
		/// 郵便番号の表示形式
		/// </summary>
		/// <param name="post">郵便番号</param>
		/// <returns>郵便番号</returns>
		public static string FormatPostM(string post)
		{
			post			= post.Trim();
			string c		= post.Replace("-", string.Empty);
			// Same rule as FormatPost with a 〒 prefix. A blank input returns "", not a lone 〒.
			if (c.Length > 3)
				return string.Format("〒{0}-{1}", c.Substring(0,3), c.Substring(3));
			else if (post == "")
				return "";
			else
            return "〒" + post;
		}

		/// <summary>
		/// 金額の丸め計算
		/// </summary>
		/// <param name="val">丸め前の金額</param>
		/// <param name="_marume">丸めタイプ 0-四捨五入 1-切り捨て 2-切り上げ</param>
		/// <returns>丸め後の金額</returns>
		public static int Marume(decimal val, int _marume)
		{
			decimal marume;
			decimal nokori;
			switch(_marume){
				case 0:
					marume = 100;
					nokori = 50;
					break;
				case 1:
					marume = 100;
					nokori = 100;
					break;
				case 2:
					marume = 100;
					nokori = 1;
					break;
				default:
					throw new System.Exception("不正な丸め区分です。");
			}

			// The value is scaled by 100 and rounded to a multiple of 100, i.e. to whole yen. A
			// remainder below nokori rounds down, otherwise up. Example 12.345: a=1234.5, b=34.5.
			// Mode 0 gives 12, mode 1 gives 12, mode 2 gives 13.
			decimal a = System.Math.Abs(val * 100);
			decimal b = a%marume;

			// Rounding works on the absolute value and the sign is restored afterwards, so
			// negatives round symmetrically: -12.5 in mode 0 gives -13.
			a = b < nokori ? a - b : a + (marume-b);
			if (val < 0)
				return Convert.ToInt32(-a/100);
			else
				return Convert.ToInt32(a/100);
		}

		/// <summary>
		/// 消費税の丸め計算
		/// </summary>
		/// <param name="uriage">消費税前の金額</param>
		/// <param name="taxrate">消費稅(%)</param>
		/// <param name="marume">丸めタイプ</param>
		/// <returns></returns>
		public static int GetTax(int uriage, int taxrate, int marume)
		{
			long marumeTani;
			long nokori;
			switch (marume) {
				case 1:		// 0-切り上げ(円単位)	100/50
					marumeTani = 100;
					nokori = 50;
					break;
				case 2:		// 1-切り上げ(円単位)	100/100
					marumeTani = 100;
					nokori = 100;
					break;
				case 3:		// 2-切り上げ(円単位)	100/1
					marumeTani = 100;
					nokori = 1;
					break;
				case 4:		// 0-切り上げ(10円単位)	1000/500
					marumeTani = 1000;
					nokori = 500;
					break;
				case 5:		// 1-切り上げ(10円単位)	1000/1000
					marumeTani = 1000;
					nokori = 1000;
					break;
				case 6:		// 2-切り上げ(10円単位)	1000/1
					marumeTani = 1000;
					nokori = 1;
					break;
				default:
					throw new System.Exception("不正な丸め区分です。");
			}
            //      20140409  int を Longに変更、大きな金額が入ると消費税の計算がおかしくなった
			long a = System.Math.Abs((long)uriage * (long)taxrate);
			long b = a%marumeTani;

			a = b < nokori ? a - b : a + (marumeTani-b);

			// a is a multiple of marumeTani here, so the division by 100 is exact. A result
			// outside the int range throws OverflowException.
			if (uriage < 0)
				return Convert.ToInt32(-a/100);
			else
				return Convert.ToInt32(a/100);
		}
	/// <summary>
		/// 消費税抜きの取得を丸め計算
		/// </summary>
		/// <param name="uriage">消費税前の金額</param>
		/// <param name="taxrate">消費稅(%)</param>
		/// <param name="marume">丸めタイプ</param>
		/// <returns></returns>
		public static int GetTaxOut(int uriage, int taxrate, int marume)
		{
			long marumeTani;
			long nokori;
			// Only yen rounding happens here. The ten-yen modes share their yen counterpart: 1/4
			// round half up, 3/6 truncate, 2/5 round up any remainder.
			switch (marume) {
				case 1:		// 0-切り上げ(円単位)
				case 4:		// 0-切り上げ(10円単位)
					marumeTani = 100;
					nokori = 50;
					break;
				case 3:		// 2-切り上げ(円単位)
				case 6:		// 2-切り上げ(10円単位)
					marumeTani = 100;
					nokori = 100;
					break;
				case 2:		// 1-切り上げ(円単位)
				case 5:		// 1-切り上げ(10円単位)
					marumeTani = 100;
					nokori = 1;
					break;
				default:
					throw new System.Exception("不正な丸め区分です。");
			}

            //      20140409  int を Longに変更、大きな金額が入ると消費税の計算がおかしくなった
            long a = System.Math.Abs((long)uriage * 10000L / (100 + taxrate));
			long b = a%marumeTani;
			a = b < nokori ? a - b : a + (marumeTani-b);


			if (uriage < 0)
				return Convert.ToInt32(-a/100);
			else
				return Convert.ToInt32(a/100);
		}

		/// <summary>
		/// 消費税を含む料金を取得
		/// </summary>
		/// <param name="uriage"></param>
		/// <param name="taxrate"></param>
		/// <param name="marume"></param>
		/// <returns></returns>
		public static int GetTaxIn(int uriage, int taxrate, int marume)
		{
			return uriage + Comm.GetTax(uriage, taxrate, marume);
		}
		/// <summary>
		/// 消費税を含む料金から消費税額を取得
		/// </summary>
		/// <param name="uriage"></param>
		/// <param name="taxrate"></param>
		/// <param name="marume"></param>
		/// <returns></returns>
		public static int GetTaxInOut(int uriage, int taxrate, int marume)
		{
			// Tax contained in a tax-inclusive amount. Example 1080 at 8%: 1080 - 1000 = 80.
			return uriage - Comm.GetTaxOut(uriage, taxrate, marume);
		}

		/// <summary>
		/// 値引機能の丸め区分を返す
		/// </summary>
		/// <param name="marumekubun"></param>
		/// <returns></returns>
		public static byte GetNebikiMarume(byte marumekubun)
		{
			// 契約上丸め区分が041なのに値引き機能では何故か違うため
			byte	nebikiMarume = 1;	// 四捨五入
			// Maps 1→1, 2→3, 3→2, 4→4, 5→6, 6→5. Any other value falls back to 1.
			switch (marumekubun) {
				case 1:
					nebikiMarume = 1;  // 切上げ円単位
					break;
				case 2:
					nebikiMarume = 3;  // 切捨
					break;
				case 3:
					nebikiMarume = 2;  // 一円切捨
					break;
				case 4:
					nebikiMarume = 4;
					break;
				case 5:
					nebikiMarume = 6;
					break;
				case 6:
					nebikiMarume = 5;
					break;
			}
            return nebikiMarume;
		}

		public static Color GetGenkaColor()
		{
			// 修理明細の保険上代単価は、原価円を使用する場合 200,230,255 が登録されている
			string tmpStr = IniFile.GetIniString("SEIKYU", "AMIKAKE", "200,230,255");
			if(tmpStr == string.Empty) {
				return Color.FromKnownColor(KnownColor.Window);
			}
			string[] hairetu = tmpStr.Split(',');
			if(hairetu.Length != 3) {
				return Color.FromKnownColor(KnownColor.Window);
			}
			// A non-numeric part throws FormatException. A part outside 0-255 makes FromArgb
			// throw.
			return Color.FromArgb(Convert.ToInt32(hairetu[0]), Convert.ToInt32(hairetu[1]), Convert.ToInt32(hairetu[2]));
		}

		public static int GetNumValue(string Value, int Col)
		{
			string[]	tmsVal	= Value.Split(',');
			// Throws when Col is past the last entry or the entry is not numeric.
			return Convert.ToInt32(tmsVal[Col]);
		}

		public static int[] GetValues(string Value)
		{
			// Throws on null. Bad entries become 0 rather than failing: "1,,x,3" gives [1,0,0,3].
			if(Value.Trim() == "") {
				return new int[0];
			}

			string[]	tmsVal	= Value.Split(',');
			int[]		tmiVal	= new int[tmsVal.Length];

			for(int i = 0; i < tmsVal.Length; i++) {
				tmiVal[i]	= Comm.ToInt32(tmsVal[i]);
			}

			return tmiVal;
		}

		public static string ToStringValue(params int[] val)
		{
			string[]	tmsVal	= new string[val.Length];
			for(int i = 0; i < val.Length; i++) tmsVal[i]	= val[i].ToString();
			// Inverse of GetValues: [1,2,3] gives "1,2,3". No arguments give "".
			return string.Join(",", tmsVal);
		}

		public static object GetCurrentRow(BindingManagerBase bm)
		{
			// Position -1 means the list is empty, and reading Current would throw.
			return bm.Position == -1 ? null : bm.Current;
		}

		public static bool GetPDFSupport()
		{
			return IniFile.GetIniValue("PDF", "ENABLE", 0) == 0 ? false : true;
		}

		public static int GetSystemChange()
		{
			// SYSTEM/CODE is read only on the first call and cached. Later ini edits are not seen
			// until restart. A missing key gives -1.
			if( m_SystemChange == false ) {
				SystemChange_code = (int)IniFile.GetIniValue("SYSTEM", "CODE", -1);
				m_SystemChange = true;
			}
			return SystemChange_code;
		}

		public static void LogStopWatch(string msg)
		{
			if( sw == null ) {
				sw = new Stopwatch();
				sw.Start();
			}
			// Logs the milliseconds since the previous call (or since a ResetStopWatch stop), then
			// restarts timing. The first call logs about 0. "{0,10:#,0}" right-aligns to 10
			// characters: 1234 gives "     1,234".
			ExceptionLog.WriteLog( String.Format("{0,10:#,0}:{1}", sw.ElapsedMilliseconds, msg) );
			sw.Reset();
			sw.Start();
		}

		public static void ResetStopWatch(string msg)
		{
			if( sw == null ) {
				sw = new Stopwatch();
			}
			// Stops without clearing, so the next LogStopWatch reports the time up to this stop.
			sw.Stop();
		}
	}
}
