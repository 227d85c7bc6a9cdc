/*
 * Abstract wizard page that stacks a banner strip above a center panel and lays both out with
 * form-layout constraints. The banner strip holds a title and a subtitle label, and its paint
 * handler draws the banner image at the strip's bottom-right corner. Derived pages put their
 * content in the public centerPanel, which centerEngine can lay out.
 */
using System;
using System.Drawing;

namespace com.elrevia.starteam.gui
{
	public abstract class BannerWizardControl : WizardControl
	{
		private System.Windows.Forms.Label titleLabel;
		private System.Windows.Forms.Label subLabel;
		private System.Windows.Forms.UserControl bannerPanel;
        public System.Windows.Forms.UserControl centerPanel;
		private FormLayoutEngine bannerEngine = new FormLayoutEngine();        
        public FormLayoutEngine centerEngine = new FormLayoutEngine();

		/// <summary>
		/// Stays null if the icon cannot be loaded; then the banner panel keeps its default size
		/// and the paint handler draws nothing.
		/// </summary>
		private System.Drawing.Image banner = null;

		public BannerWizardControl(String Title, String SubTitle) : base()
		{
			image = null;
			try
			{
				banner = com.elrevia.starteam.gui.IconCache.getIcon(new com.elrevia.starteam.gui.view.IconInfo("wizardbanner.gif"));
			}
			catch(System.Exception e)
			{			
			}                

			this.titleLabel = new System.Windows.Forms.Label();
			this.titleLabel.Text = Title;
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.BackColor = background;

			this.subLabel = new System.Windows.Forms.Label();
			this.subLabel.Text = SubTitle;
			this.subLabel.Name = "subLabel";
			this.subLabel.BackColor = background;

			this.bannerPanel = new System.Windows.Forms.UserControl();
			this.bannerPanel.Controls.Add(titleLabel);
			this.bannerPanel.Controls.Add(subLabel);
			this.bannerPanel.Name = "bannerPanel";

			if(banner != null) 
                this.bannerPanel.Size = new System.Drawing.Size(banner.Width, banner.Height);
			this.bannerPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.banner_paint);

			this.centerPanel = new System.Windows.Forms.UserControl();
			this.centerPanel.Name = "centerPanel";

			this.Controls.Add(this.bannerPanel);
			this.Controls.Add(this.centerPanel);

			bannerEngine.SetEnabled(this.bannerPanel, true);
			bannerEngine.setConstraints("titleLabel.left=form.left+24, titleLabel.top=form.top+12, subLabel.left=form.left+48, subLabel.top=titleLabel.bottom+6");
			com.elrevia.starteam.gui.TabOrder.setTabOrder("titleLabel, subLabel", bannerPanel);
			
			engine.SetEnabled(this, true);
			// The banner sits at the top at full width, and the center panel fills the rest of the
			// form 6 pixels below it.
			engine.setConstraints("bannerPanel.left=form.left, bannerPanel.top=form.top, " +
								"bannerPanel.right=form.right, centerPanel.left=form.left, " +
								"centerPanel.top=bannerPanel.bottom+6, centerPanel.bottom=form.bottom, " +
								"centerPanel.right=form.right");
			TabOrder.setTabOrder("bannerPanel, centerPanel", this);
		}
		
        public override void banner_paint(System.Object  sender, System.Windows.Forms.PaintEventArgs  e)
		{
			// Draws on graphics created from bannerPanel rather than the ones passed in the event
			// arguments.
			System.Drawing.Graphics graphics = bannerPanel.CreateGraphics();
			if(banner != null)
			{
				if(painted == false) painted = true;

				int WIDTH = bannerPanel.Size.Width;
				int HEIGHT = bannerPanel.Size.Height;
				
				int x=0, y=0;
				// Offsets align the image to the bottom-right corner. For example, a 500-wide
				// panel with a 400-wide image gives x = 100; a panel narrower than the image gives
				// x = 0.
				if(WIDTH-banner.Width > 0)
					x = WIDTH-banner.Width;
				if(HEIGHT-banner.Height > 0)
					y = HEIGHT-banner.Height;

				// The whole strip is filled with brush first, so any area the image does not cover
				// shows that fill.
				graphics.FillRectangle(brush, 0, 0, WIDTH, HEIGHT);
				graphics.DrawImage(banner, new Point(x,y));
			}
		}
	}
}
