namespace QUAVADEX.Forms
{
	partial class ATeste
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Resco.Controls.ScrollBar.MarginPadding marginPadding1 = new Resco.Controls.ScrollBar.MarginPadding(0, 6, 0, 0);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ATeste));
			this.vScrollBar3 = new Resco.Controls.ScrollBar.VScrollBar();
			this.scrollBarButton3Up = new Resco.Controls.ScrollBar.ScrollBarButton();
			this.scrollBarButton3Down = new Resco.Controls.ScrollBar.ScrollBarButton();
			this.scrollBarButton3UpHighlight = new Resco.Controls.ScrollBar.ScrollBarButton();
			this.scrollBarThumb3 = new Resco.Controls.ScrollBar.ScrollBarThumb();
			this.scrollBarButton3DownHighlight = new Resco.Controls.ScrollBar.ScrollBarButton();
			this.scrollBarTrack3 = new Resco.Controls.ScrollBar.ScrollBarTrack();
			this.scrollBarThumb3Highlight = new Resco.Controls.ScrollBar.ScrollBarThumb();
			this.SuspendLayout();
			// 
			// vScrollBar3
			// 
			this.vScrollBar3.ArrowButtonsLayout = ((Resco.Controls.ScrollBar.ScrollBarArrowButtonsLayout)(2));
			this.vScrollBar3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.vScrollBar3.DownButton = this.scrollBarButton3Down;
			this.vScrollBar3.DownButtonHeight = 16;
			this.vScrollBar3.DownButtonHighlight = this.scrollBarButton3DownHighlight;
			this.vScrollBar3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.vScrollBar3.HighTrack = this.scrollBarTrack3;
			this.vScrollBar3.Location = new System.Drawing.Point(222, 3);
			this.vScrollBar3.LowTrack = this.scrollBarTrack3;
			this.vScrollBar3.MaximumThumbHeight = 42;
			this.vScrollBar3.MinimumThumbHeight = 42;
			this.vScrollBar3.Name = "vScrollBar3";
			this.vScrollBar3.Size = new System.Drawing.Size(15, 288);
			this.vScrollBar3.TabIndex = 7;
			this.vScrollBar3.Thumb = this.scrollBarThumb3;
			this.vScrollBar3.ThumbHighlight = this.scrollBarThumb3Highlight;
			this.vScrollBar3.ThumbMargins = marginPadding1;
			this.vScrollBar3.TrackClickBehavior = ((Resco.Controls.ScrollBar.ScrollBarTrackClickBehavior)(1));
			this.vScrollBar3.UpButton = this.scrollBarButton3Up;
			this.vScrollBar3.UpButtonHeight = 16;
			this.vScrollBar3.UpButtonHighlight = this.scrollBarButton3UpHighlight;
			// 
			// scrollBarButton3Up
			// 
			this.scrollBarButton3Up.ArrowImage = ((System.Drawing.Image)(resources.GetObject("scrollBarButton3Up.ArrowImage")));
			this.scrollBarButton3Up.ArrowImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.scrollBarButton3Up.BorderStyle = Resco.Controls.ScrollBar.ScrollBarBorderStyle.None;
			this.scrollBarButton3Up.Image = ((System.Drawing.Image)(resources.GetObject("scrollBarButton3Up.Image")));
			// 
			// scrollBarButton3Down
			// 
			this.scrollBarButton3Down.ArrowImage = ((System.Drawing.Image)(resources.GetObject("scrollBarButton3Down.ArrowImage")));
			this.scrollBarButton3Down.ArrowImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.scrollBarButton3Down.BorderStyle = Resco.Controls.ScrollBar.ScrollBarBorderStyle.None;
			this.scrollBarButton3Down.Image = ((System.Drawing.Image)(resources.GetObject("scrollBarButton3Down.Image")));
			// 
			// scrollBarButton3UpHighlight
			// 
			this.scrollBarButton3UpHighlight.ArrowImage = ((System.Drawing.Image)(resources.GetObject("scrollBarButton3UpHighlight.ArrowImage")));
			this.scrollBarButton3UpHighlight.ArrowImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.scrollBarButton3UpHighlight.BorderStyle = Resco.Controls.ScrollBar.ScrollBarBorderStyle.None;
			this.scrollBarButton3UpHighlight.Image = ((System.Drawing.Image)(resources.GetObject("scrollBarButton3UpHighlight.Image")));
			// 
			// scrollBarThumb3
			// 
			this.scrollBarThumb3.BorderStyle = Resco.Controls.ScrollBar.ScrollBarBorderStyle.None;
			this.scrollBarThumb3.GripStyle = Resco.Controls.ScrollBar.ScrollBarThumb.ScrollBarThumbGripStyle.None;
			this.scrollBarThumb3.Image = ((System.Drawing.Image)(resources.GetObject("scrollBarThumb3.Image")));
			this.scrollBarThumb3.ImageTransparentColor = System.Drawing.Color.Magenta;
			// 
			// scrollBarButton3DownHighlight
			// 
			this.scrollBarButton3DownHighlight.ArrowImage = ((System.Drawing.Image)(resources.GetObject("scrollBarButton3DownHighlight.ArrowImage")));
			this.scrollBarButton3DownHighlight.ArrowImageTransparentColor = System.Drawing.Color.Magenta;
			this.scrollBarButton3DownHighlight.BorderStyle = Resco.Controls.ScrollBar.ScrollBarBorderStyle.None;
			this.scrollBarButton3DownHighlight.Image = ((System.Drawing.Image)(resources.GetObject("scrollBarButton3DownHighlight.Image")));
			// 
			// scrollBarTrack3
			// 
			this.scrollBarTrack3.BorderStyle = Resco.Controls.ScrollBar.ScrollBarBorderStyle.None;
			this.scrollBarTrack3.Image = ((System.Drawing.Image)(resources.GetObject("scrollBarTrack3.Image")));
			// 
			// scrollBarThumb3Highlight
			// 
			this.scrollBarThumb3Highlight.BorderStyle = Resco.Controls.ScrollBar.ScrollBarBorderStyle.None;
			this.scrollBarThumb3Highlight.GripStyle = Resco.Controls.ScrollBar.ScrollBarThumb.ScrollBarThumbGripStyle.None;
			this.scrollBarThumb3Highlight.Image = ((System.Drawing.Image)(resources.GetObject("scrollBarThumb3Highlight.Image")));
			this.scrollBarThumb3Highlight.ImageTransparentColor = System.Drawing.Color.Magenta;
			// 
			// ATeste
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.Controls.Add(this.vScrollBar3);
			this.MinimizeBox = false;
			this.Name = "ATeste";
			this.Text = "ATeste";
			this.ResumeLayout(false);

		}

		#endregion

		private Resco.Controls.ScrollBar.VScrollBar vScrollBar3;
		private Resco.Controls.ScrollBar.ScrollBarButton scrollBarButton3Down;
		private Resco.Controls.ScrollBar.ScrollBarButton scrollBarButton3DownHighlight;
		private Resco.Controls.ScrollBar.ScrollBarTrack scrollBarTrack3;
		private Resco.Controls.ScrollBar.ScrollBarThumb scrollBarThumb3;
		private Resco.Controls.ScrollBar.ScrollBarThumb scrollBarThumb3Highlight;
		private Resco.Controls.ScrollBar.ScrollBarButton scrollBarButton3Up;
		private Resco.Controls.ScrollBar.ScrollBarButton scrollBarButton3UpHighlight;
	}
}
