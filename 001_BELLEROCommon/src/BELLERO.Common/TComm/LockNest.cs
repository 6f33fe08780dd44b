/*
 * Nests a boolean busy flag. Constructing with an outer LockNest saves that object's flag and sets
 * it true, and Dispose puts the saved value back, so nested scopes unwind in order. Passing null
 * throws.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace BELLERO.Common
{
	/// <summary>
	/// LockNest の概要の説明です。
	/// </summary>
	public class LockNest :Component
	{
		private LockNest m_nest	= null;
		private	bool bNest	= false;
		public LockNest()
		{
			m_nest	= null;
			bNest	= false;
		}

		public LockNest(LockNest nest)
		{
			m_nest	= nest;
			bNest	= m_nest.GetNest();
			m_nest.SetNest(true);
		}

		public void SetNest(bool nest)
		{
			bNest	= nest;
		}
		public bool GetNest()
		{
			return bNest;
		}

		protected override void Dispose(bool disposing)
		{
			if(m_nest != null) m_nest.SetNest(bNest);
			base.Dispose(disposing);
		}
	}
}
