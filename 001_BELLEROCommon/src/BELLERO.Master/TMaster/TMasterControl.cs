/*
 * Base class for the remotable COM+ server components. Its lease override lets the INI switch
 * SYSTEM/REMOTE_LEASE_TIMEOUT keep remote instances alive with no time limit. Any other value
 * keeps the default remoting lease.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Timers;
using System.ComponentModel.Design;
using System.EnterpriseServices;

using BELLERO.Common;

namespace BELLERO.Master
{
	/// <summary>
	/// サーバー基本定義　クライアント側で作ったマスタークラスがこのクラスを継承する
	/// このクラスもComponentを継承している
	/// </summary>
	[ComVisible(true)]
	public class ServerBase : System.EnterpriseServices.ServicedComponent
	{
		public ServerBase()
		{
		}

		public override object InitializeLifetimeService()
		{
			if (BELLERO.Common.IniFile.GetIniValue("SYSTEM", "REMOTE_LEASE_TIMEOUT", 0) == 1)
				return null; // never expire lease
			else
				return base.InitializeLifetimeService();
		}

		[ System.Obsolete("★★★ Server関連は Disposeは呼び出さないでください。") ]
		public void Dispose()
		{
			base.Dispose();
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing) {
			}
			base.Dispose(disposing);
		}
	}
}
