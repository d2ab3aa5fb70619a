using System.Drawing;
using System.Windows.Forms;

namespace DraneTia.Forms
{
    public partial class Form_ArtImg : QUAVADEX.Forms.Form_Base
    {
        /// <summary>
        /// A null image leaves the image loaded from the designer resources in place.
        /// </summary>
        public Form_ArtImg(Bitmap img)
        {
            this.InitializeComponent();
            this.InitComponent();

            if (img != null)
            {
                // The image is stretched to fill the box, so its aspect ratio is not preserved.
                this.m_ImgBox.Image = img;
            }
        }

        /// <summary>
        /// Runs after InitializeComponent so that m_ImgBox exists when the stacking order is set.
        /// </summary>
        private void InitComponent()
        {
            this.SetChildIndex(new System.Windows.Forms.Control[]{  m_tBarWinMenuTop, 
                                                                    m_tBarWinMenuBottom,
                                                                    m_PnKB,
                                                                    m_ImgBox});

            // Ocultar os icon 'TBMID_LEFT' (icon do TBarWinMenuBottom)
            this.HideTBarWinMenuBottomLeftIcon();

            // Ocultar o icon 'KBSettings' (icon do TBarWinMenuBottom)
            this.HideTBarWinMenuBottomKBIcon();

            // Ocultar o icon 'ALL' (icon do TBarWinMenuBottom)
            this.HideTBarWinMenuBottomRightIcon();
        }
    }
}
