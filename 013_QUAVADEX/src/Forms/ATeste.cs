/*
 * Shows a small test form holding one image-skinned vertical scroll bar, all built by
 * InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace QUAVADEX.Forms
{
	public partial class ATeste : Form
	{
		public ATeste()
		{
			InitializeComponent();
		}

		#region Event Handlers
		private void vScrollBar_ValueChanged(object sender, EventArgs e)
		{
		}
		#endregion

	}
}
