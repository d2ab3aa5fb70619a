/*
 * Lists the user-editing modes as short values numbered 0 to 4.
 */
using System.Collections.Generic;
using System.Windows.Forms;


namespace QUAVADEX.Forms
{
	public enum EditUserMode : short
	{
		AddNew = 0,
		List = 1,
		ViewDetail = 2,
		ChangePwd = 3,
		ChangeUsrName = 4,
	};
}
