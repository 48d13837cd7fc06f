/*
 * Exposes a static main-form reference that the configuration dialog calls into.
 */
using DevComponents.DotNetBar;

namespace MapPlatform
{
	public partial class frmMain : Office2007Form
	{
		public static frmMain m_CurrentWin = null;
	}
}
