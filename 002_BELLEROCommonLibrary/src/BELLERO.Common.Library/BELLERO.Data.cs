/*
 * Builds SQL Server connection strings for several catalogs from two shared parameter sets, Server
 * and Local, plus a shared counter, InitPool, and holds two SqlConnection components that use
 * them. Each constructor must run InitializeComponent before MakeConnectionString, because the
 * first creates ServerConn and LocalConn and the second replaces their designer strings with built
 * ones. Every builder uses SQL login as sa when its set's PassWord is non-empty, and integrated
 * security otherwise. Every builder also writes POOL plus InitPool as the workstation id. Whenever
 * either connection opens, its handler sets a 5000 ms lock timeout on that session.
 */
namespace BELLERO.Data
{
	using System.ComponentModel;
	using System.Data.SqlClient;


	/// <summary>
	/// Connections の概要の説明です。
	/// </summary>
	public class Connections : System.ComponentModel.Component
	{
		public struct ConnectionParam            //端末への転送のためのstruct
		{
			public string DataSource;           
			public string PassWord;   

			public ConnectionParam(string _DataSource, string _PassWord)
			{
				DataSource = _DataSource;
				PassWord = _PassWord;
			}
		};
		/// <summary>
		/// These fields are static, so every instance and every builder reads the same values. A
		/// change to DataSource or PassWord affects only strings built afterwards, and an existing
		/// component picks it up only when MakeConnectionString runs again.
		/// </summary>
		public static  ConnectionParam Server = new ConnectionParam("(local)\\Talsarel","YOUR_PASSWORD"); 
		public static  ConnectionParam Local  = new ConnectionParam("(local)\\Talsarel","YOUR_PASSWORD");  
		/// <summary>
		/// Written into each built string as the workstation id: 0 gives POOL0, and after two
		/// ResetPool calls it gives POOL2. SqlClient pools connections by exact connection string,
		/// so a new value starts a new pool.
		/// </summary>
		public static  int InitPool = 0;                          
		public System.Data.SqlClient.SqlConnection ServerConn;
		public System.Data.SqlClient.SqlConnection LocalConn;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Connections(System.ComponentModel.IContainer container)
		{
			///
			/// これはコンポーネント デザイナのサポートに必要です。
			///
			container.Add(this);
			InitializeComponent();

			MakeConnectionString();
		}


			
		public Connections()
		{
			
			///
			/// この行はコンポーネント デザイナのサポートに必要です。
			///
			InitializeComponent();

			MakeConnectionString();

		}

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{	
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.ServerConn = new System.Data.SqlClient.SqlConnection();
			this.LocalConn = new System.Data.SqlClient.SqlConnection();

			// 
			// ServerConn
			// 
			this.ServerConn.ConnectionString = @"data source=dbhost.example\TG;initial catalog=TSeibiServer;password="""";persist security info=True;user id=sa;workstation id=workstation.example;packet size=4096";

			this.ServerConn.StateChange += new System.Data.StateChangeEventHandler(this.ServerConn_StateChange);

			// 
			// LocalConn
			// 
			this.LocalConn.ConnectionString = @"data source=dbhost.example\TG;initial catalog=TSeibiLocal;password="""";persist security info=True;user id=sa;workstation id=workstation.example;packet size=4096";

			this.LocalConn.StateChange += new System.Data.StateChangeEventHandler(this.LocalConn_StateChange);
		}
		#endregion

		/// <summary>
		/// Assigning ConnectionString on an open SqlConnection throws InvalidOperationException, so
		/// call this only while both connections are closed, for example after ResetPool or after a
		/// change to Server or Local.
		/// </summary>
		public void MakeConnectionString()
		{
			ServerConn.ConnectionString 	= GetServerConnectionString();
			LocalConn.ConnectionString 	= GetLocalConnectionString();

		}

		/// <summary>
		/// Targets the master catalog on the Local data source. With a non-empty PassWord and
		/// InitPool 1, the result names user id sa and workstation id POOL1. With an empty PassWord
		/// it uses Integrated Security=SSPI and Persist Security Info=False instead.
		/// </summary>
		public string GetMasterConnectionString()
		{
			string Result = "";

			if (Local.PassWord != "") 
				Result = "data source=" 
					+ Local.DataSource 
					+ ";initial catalog=master;password=" 
					+ Local.PassWord 
					+ ";persist security info=True;user id=sa;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
			else
				Result = 
					"data source=" + Local.DataSource + 
					";Initial Catalog=master;Integrated Security=SSPI;Persist Security Info=False;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
			
			return Result;
		}

		/// <summary>
		/// Same pattern as the master builder, but reads Server and targets the TSeibiImageFS
		/// catalog.
		/// </summary>
		public string GetServerImageFSConnectionString()
		{
			string Result = "";

			if (Server.PassWord != "") 
				Result = "data source=" 
					+ Server.DataSource 
					+ ";initial catalog=TSeibiImageFS;password=" 
					+ Server.PassWord 
					+ ";persist security info=True;user id=sa;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
			else
				Result = 
					"data source=" + Server.DataSource + 
					";Initial Catalog=TSeibiImageFS;Integrated Security=SSPI;Persist Security Info=False;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
		

			return Result;
		}

		/// <summary>
		/// MakeConnectionString assigns this to ServerConn, so the catalog chosen here is where the
		/// TGUser adapter reads and writes.
		/// </summary>
		public string GetServerConnectionString()
		{
			string Result = "";

			if (Server.PassWord != "") 
				Result = "data source=" 
					 + Server.DataSource 
					 + ";initial catalog=TSeibiServer;password=" 
					 + Server.PassWord 
					 + ";persist security info=True;user id=sa;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
			else
				Result = 
					"data source=" + Server.DataSource + 
					";Initial Catalog=TSeibiServer;Integrated Security=SSPI;Persist Security Info=False;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
			
			return Result ;
		}

        /// <summary>
        /// Reads Server but targets TBankinServer. Nothing in this class assigns its result to a
        /// connection.
        /// </summary>
        public string GetServerBkConnectionString()
        {
            string Result = "";

            if (Server.PassWord != "")
                Result = "data source="
                     + Server.DataSource
                     + ";initial catalog=TBankinServer;password="
                     + Server.PassWord
                     + ";persist security info=True;user id=sa;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
            else
                Result =
                    "data source=" + Server.DataSource +
                    ";Initial Catalog=TBankinServer;Integrated Security=SSPI;Persist Security Info=False;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";

            return Result;
        }

		/// <summary>
		/// MakeConnectionString assigns this to LocalConn, with Local supplying the data source and
		/// password for the TSeibiLocal catalog.
		/// </summary>
		public string GetLocalConnectionString()
		{
			string Result = "";

            if (Local.PassWord != "") 
					Result = "data source=" 
						+ Local.DataSource 
						+ ";initial catalog=TSeibiLocal;password=" 
						+ Local.PassWord 
						+ ";persist security info=True;user id=sa;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
				else
					Result = 
						"data source=" + Local.DataSource + 
						";Initial Catalog=TSeibiLocal;Integrated Security=SSPI;Persist Security Info=False;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
					
			return Result ;
		}

        /// <summary>
        /// The REP, ADR and FOR builders differ from GetLocalConnectionString only in the catalog
        /// name suffix, and like it they read Local.
        /// </summary>
        public string GetLocalREPConnectionString()
        {
		    string Result = "";

            if (Local.PassWord != "")
                Result = "data source="
                    + Local.DataSource
                    + ";initial catalog=TSeibiLocalREP;password="
                    + Local.PassWord
                    + ";persist security info=True;user id=sa;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
            else
                Result =
                    "data source=" + Local.DataSource +
                    ";Initial Catalog=TSeibiLocalREP;Integrated Security=SSPI;Persist Security Info=False;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";

            return Result;
        }

        public string GetLocalADRConnectionString()
        {
            string Result = "";

            if (Local.PassWord != "")
                Result = "data source="
                    + Local.DataSource
                    + ";initial catalog=TSeibiLocalADR;password="
                    + Local.PassWord
                    + ";persist security info=True;user id=sa;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
            else
                Result =
                    "data source=" + Local.DataSource +
                    ";Initial Catalog=TSeibiLocalADR;Integrated Security=SSPI;Persist Security Info=False;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";

            return Result;
        }

        public string GetLocalFORConnectionString()
        {
            string Result = "";

            if (Local.PassWord != "")
                Result = "data source="
                    + Local.DataSource
                    + ";initial catalog=TSeibiLocalFOR;password="
                    + Local.PassWord
                    + ";persist security info=True;user id=sa;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";
            else
                Result =
                    "data source=" + Local.DataSource +
                    ";Initial Catalog=TSeibiLocalFOR;Integrated Security=SSPI;Persist Security Info=False;workstation id=POOL" + InitPool.ToString() + ";packet size=4096";

            return Result;
        }

       	/// <summary>
       	/// StateChange fires on every transition, so the check runs the command only when the
       	/// connection becomes Open. SET LOCK_TIMEOUT 5000 makes later statements on this session
       	/// fail after waiting 5000 ms for a lock, instead of waiting without limit as SQL Server
       	/// does by default.
       	/// </summary>
       	private void ServerConn_StateChange(object sender, System.Data.StateChangeEventArgs e)
		{
			if (e.CurrentState == System.Data.ConnectionState.Open)
			{
				System.Data.SqlClient.SqlCommand Cmd = this.ServerConn.CreateCommand();
				Cmd.CommandText = "SET LOCK_TIMEOUT 5000";
				Cmd.ExecuteNonQuery();
			}
	
		}

		/// <summary>
		/// Applies the same 5000 ms lock timeout to LocalConn.
		/// </summary>
		private void LocalConn_StateChange(object sender, System.Data.StateChangeEventArgs e)
		{
			if (e.CurrentState == System.Data.ConnectionState.Open)
			{
				System.Data.SqlClient.SqlCommand Cmd = this.LocalConn.CreateCommand();
				Cmd.CommandText = "SET LOCK_TIMEOUT 5000";
				Cmd.ExecuteNonQuery();
			}
	
		}
		/// <summary>
		/// Only increments the counter. ServerConn and LocalConn keep their old strings and pool
		/// until MakeConnectionString is called on them.
		/// </summary>
		public static void ResetPool()
		{
			InitPool +=1;
		}

	}
}
