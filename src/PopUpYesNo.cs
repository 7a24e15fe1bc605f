/*
 * Shows a borderless pop-up that draws a framed warning and a reboot notice, and turns the
 * operator's button press into a Yes or No event. The constructor sets the size and position. Load
 * creates the button area and a picture box holding a blank bitmap, then calls DrawFrame.
 * DrawFrame paints tiled edges, corner graphics and the warning text into that bitmap, and adds
 * the reboot label on top. The touch-calibration flag picks which click handler is attached, and
 * that handler decides whether the form hides itself after answering. Closing releases the picture
 * box, button area and label.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace WildfireOcpGui
{
	/// <summary>
	/// Summary description for PopUpYesNo.
	/// </summary>
	public class PopUpYesNo : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Raised with Utils.Button.Yes for the Go button or Utils.Button.No for Cancel; other
		/// buttons never raise it.
		/// </summary>
		public event ButtonEventArgs.ButtonEventHandler ClickEvent;
        /// <summary>
        /// Read only in the constructor, to center the pop-up horizontally on this control.
        /// </summary>
        private System.Windows.Forms.Control	m_controlParent;
		private ButtonArea			m_buttonarea;
		private PictureBox			m_pictureboxBack;
		/// <summary>
		/// Prefix added to every frame graphic name in DrawFrame; Load sets it before DrawFrame
		/// runs.
		/// </summary>
		private string				m_strResource;
		private Label				m_label;
		private Font				m_font;
		/// <summary>
		/// Chosen in the constructor and read in Load to decide which click handler the button area
		/// gets.
		/// </summary>
		private bool				m_isTouchCalConfirm;

		/// <summary>
		/// Releases only the designer container; the picture box, button area and label are
		/// released in PopUpYesNo_Close.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// 
			// PopUpYesNo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Menu = this.mainMenu1;
			this.Name = "PopUpYesNo";
			this.Text = "PopUpYesNo";
			this.Closing += new CancelEventHandler( this.PopUpYesNo_Close );
			this.Load += new EventHandler( this.PopUpYesNo_Load );
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The size and position set here are fixed in pixels and override the designer's client
		/// size.
		/// </summary>
		public PopUpYesNo(Control a_controlParent, bool a_isTouchCalConfirm)
		{
			InitializeComponent();
			m_controlParent = a_controlParent;
            m_isTouchCalConfirm = a_isTouchCalConfirm;

			FormBorderStyle = FormBorderStyle.None;
			BackColor = Utils.colorOUTLINE;
			Width = 402;
			Height = 315;
			// Centers vertically in a 630-pixel-high span: (630 - 315) / 2 = 157.
			Top = (630 - Height) / 2;
            // Example: a 480-pixel-wide parent gives (480 - 402) / 2 = 39.
            Left = (m_controlParent.Width - 402) / 2;
		}

		private void PopUpYesNo_Load( object a_objectSender, EventArgs a_eventargs )
		{
			// Each control is created only while its field is null, so a repeated Load does not
			// add duplicates.
			if( m_buttonarea == null )
			{
				m_buttonarea = new ButtonArea(this,ButtonArea.ButtonAreaStyle.MessageYesNo, 0);
                if (m_isTouchCalConfirm)
                {
                    m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButtonTouchConfirm);
                }
                else
                {
                    m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                }
			}
			// Must follow the button area, because the height below subtracts
			// m_buttonarea.AreaHeight.
			if (m_pictureboxBack == null)
			{
				m_pictureboxBack = new PictureBox();
				m_pictureboxBack.Location = new Point( ClientRectangle.X, 0 );
				m_pictureboxBack.Width = ClientRectangle.Width;
				m_pictureboxBack.Height = ClientRectangle.Height - m_buttonarea.AreaHeight;
				m_pictureboxBack.BackColor = Utils.colorMID_BACKGROUND;
				// This blank bitmap is the canvas DrawFrame paints into; DrawFrame returns early
				// when it is null or has no height.
				m_pictureboxBack.Image = new Bitmap(m_pictureboxBack.Width, m_pictureboxBack.Height);
				Utils.UseParent(ref m_pictureboxBack, this);
				m_pictureboxBack.BringToFront();
			}
			m_strResource = "FramePopUp.";

            m_font = new Font(Settings.GetCurrentFont(), 16, FontStyle.Bold);

            DrawFrame();
		}

		/// <summary>
		/// Disposes the children and nulls the fields, so a later Load would rebuild them.
		/// </summary>
		private void PopUpYesNo_Close(object sender, CancelEventArgs e)
		{
			if (m_pictureboxBack != null)
			{
				if (m_pictureboxBack.Image != null)
					m_pictureboxBack.Image.Dispose();
				m_pictureboxBack.Dispose();
				m_pictureboxBack = null;
			}
			if (m_buttonarea != null)
			{
				m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
				m_buttonarea.Dispose();
				m_buttonarea = null;
			}
			if (m_label != null)
			{
				m_label.Dispose();
				m_label = null;
			}
			if (m_font != null)
			{
				m_font.Dispose();
				m_font = null;
			}
		}

		/// <summary>
		/// Maps the button area's Go to Yes and Cancel to No; the form stays visible afterwards.
		/// </summary>
		private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
		{
			switch (a_buttoneventargs.Button)
			{
			case Utils.Button.Go: //Yes
                if (ClickEvent != null)
                    ClickEvent(this, new ButtonEventArgs(Utils.Button.Yes));
				break;
			case Utils.Button.Cancel: //No
				if (ClickEvent != null)
					ClickEvent(this, new ButtonEventArgs(Utils.Button.No));
				break;
			default:
				break;
			}
		}

        /// <summary>
        /// Same mapping as OnClickButton, but hides the form after raising the event, so the answer
        /// is reported before the pop-up disappears.
        /// </summary>
        private void OnClickButtonTouchConfirm(object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            switch (a_buttoneventargs.Button)
            {
                case Utils.Button.Go: //Yes
                    if (ClickEvent != null)
                        ClickEvent(this, new ButtonEventArgs(Utils.Button.Yes));
                    this.Hide(); 
                    break;
                case Utils.Button.Cancel: //No
                    if (ClickEvent != null)
                        ClickEvent(this, new ButtonEventArgs(Utils.Button.No));
                    this.Hide(); 
                    break;
                default:
                    break;
            }
        }

		private void OnClickItem(object a_objectSender, EventArgs a_eventargs)
		{
			OnClickButton(a_objectSender, new ButtonEventArgs(Utils.Button.Yes));
		}

		/// <summary>
		/// Example: text measured at 100 by 20 and centered on (200, 50) gives Left 150, Top 40,
		/// Width 110 (10 pixels of slack) and Height 20.
		/// </summary>
		private void CenterText(ref Label a_label, int a_centerX, int a_centerY)
		{
			Size size = Utils.GetTextSize(a_label);
			a_label.Left = a_centerX - (size.Width / 2);
			a_label.Top = a_centerY - (size.Height / 2);
			a_label.Width = size.Width + 10;
			a_label.Height = size.Height;
		}

		/// <summary>
		/// Clears the bitmap, tiles the four edge graphics, draws the corners over them, then
		/// writes the warning text. It loads eight graphics in nested try/finally blocks, so each
		/// one that loaded is disposed on every exit path.
		/// </summary>
		private void DrawFrame()
		{
			if (m_pictureboxBack.Image == null)
				return;
			if (m_pictureboxBack.Height <= 0)
				return;
			int iCounter, iTop, iBottom, iLeft, iRight, iPosition;

			Bitmap bitmapUpperLeft = Utils.GetGraphic(m_strResource + "FrameUL.png", Utils.TransparentPixel.None);
			try
			{
				Bitmap bitmapUpperRight = Utils.GetGraphic(m_strResource + "FrameUR.png", Utils.TransparentPixel.None);
				try
				{
					Bitmap bitmapLowerLeft = Utils.GetGraphic(m_strResource + "FrameLL.png", Utils.TransparentPixel.None);
					try
					{
						Bitmap bitmapLowerRight = Utils.GetGraphic(m_strResource + "FrameLR.png", Utils.TransparentPixel.None);
						try
						{
							Bitmap bitmapTop = Utils.GetGraphic(m_strResource + "FrameTop.png", Utils.TransparentPixel.None);
							try
							{
								Bitmap bitmapBottom = Utils.GetGraphic(m_strResource + "FrameBottom.png", Utils.TransparentPixel.None);
								try
								{
									Bitmap bitmapLeft = Utils.GetGraphic(m_strResource + "FrameLeft.png", Utils.TransparentPixel.None);
									try
									{
										Bitmap bitmapRight = Utils.GetGraphic(m_strResource + "FrameRight.png", Utils.TransparentPixel.None);
										try
										{
											// If any graphic failed to load, nothing is drawn and
											// no label is made, but the finally blocks still
											// dispose the graphics that did load.
											if (bitmapUpperLeft == null || bitmapUpperRight == null ||
												bitmapLowerLeft == null || bitmapLowerRight == null ||
												bitmapTop == null || bitmapBottom == null ||
												bitmapLeft == null || bitmapRight == null)
												return;

											Graphics graphics = Graphics.FromImage(m_pictureboxBack.Image);
											try
											{
												// Clears the whole canvas first, so a second call
												// does not leave earlier drawing behind.
												using (SolidBrush brushBack = new SolidBrush(Utils.colorMID_BACKGROUND))
													graphics.FillRectangle(brushBack, 0, 0, m_pictureboxBack.Image.Width, m_pictureboxBack.Image.Height);

												// Lengths of each edge left between its two corners,
												// measured along that edge.
												iTop = m_pictureboxBack.Width - bitmapUpperLeft.Width - bitmapUpperRight.Width;
												iBottom = m_pictureboxBack.Width - bitmapLowerLeft.Width - bitmapLowerRight.Width;
												iLeft = m_pictureboxBack.Height - bitmapUpperLeft.Height - bitmapLowerLeft.Height;
												iRight = m_pictureboxBack.Height - bitmapUpperRight.Height - bitmapLowerRight.Height;

												iPosition = bitmapUpperLeft.Width;
												// The count is truncated, and the loop runs one
												// extra time to fill the remainder. With 20-pixel
												// corners, a 402-pixel width and a 10-pixel tile:
												// 362 / 10 = 36, so 37 tiles run from x = 20 to 390,
												// past the 382 needed; the corner drawn later covers
												// the overrun.
												iTop = iTop / bitmapTop.Width;
												for (iCounter = 0; iCounter <= iTop; iCounter++)
												{
													graphics.DrawImage(bitmapTop, iPosition, 0);
													iPosition += bitmapTop.Width;
												}

												iPosition = bitmapUpperLeft.Height;
												iLeft = iLeft / bitmapLeft.Height;
												for (iCounter = 0; iCounter <= iLeft; iCounter++)
												{
													graphics.DrawImage(bitmapLeft, 0, iPosition);
													iPosition += bitmapLeft.Height;
												}

												iPosition = bitmapUpperRight.Height;
												iRight = iRight / bitmapRight.Height;
												for (iCounter = 0; iCounter <= iRight; iCounter++)
												{
													// Right-edge tiles are aligned so their right side
													// meets the image's right side.
													graphics.DrawImage(bitmapRight, m_pictureboxBack.Image.Width - bitmapRight.Width, iPosition);
													iPosition += bitmapRight.Height;
												}

												iPosition = bitmapLowerLeft.Width;
												iBottom = iBottom / bitmapBottom.Width;
												for (iCounter = 0; iCounter <= iBottom; iCounter++)
												{
													graphics.DrawImage(bitmapBottom, iPosition, m_pictureboxBack.Image.Height - bitmapBottom.Height);
													iPosition += bitmapBottom.Width;
												}

												// Corners are drawn after the edges so they cover
												// the tiles that overran. The color key turns one
												// exact color transparent in each corner graphic.
												ImageAttributes attr = new ImageAttributes();
												Rectangle rect = new Rectangle(0, 0, bitmapUpperLeft.Width, bitmapUpperLeft.Height);
												attr.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
												graphics.DrawImage(bitmapUpperLeft, rect, 0, 0, bitmapUpperLeft.Width, bitmapUpperLeft.Height, GraphicsUnit.Pixel, attr);

												// The right-hand corners use white as their
												// transparent color; the left-hand ones use the
												// other color.
												attr.SetColorKey(Color.White, Color.White);
												rect = new Rectangle(m_pictureboxBack.Image.Width - bitmapUpperRight.Width, 0, bitmapUpperRight.Width, bitmapUpperRight.Height);
												graphics.DrawImage(bitmapUpperRight, rect, 0, 0, bitmapUpperRight.Width, bitmapUpperRight.Height, GraphicsUnit.Pixel, attr);

												attr.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
												rect = new Rectangle(0, m_pictureboxBack.Image.Height - bitmapLowerLeft.Height, bitmapLowerLeft.Width, bitmapLowerLeft.Height);
												graphics.DrawImage(bitmapLowerLeft, rect, 0, 0, bitmapLowerLeft.Width, bitmapLowerLeft.Height, GraphicsUnit.Pixel, attr);

												attr.SetColorKey(Color.White, Color.White);
												rect = new Rectangle(m_pictureboxBack.Image.Width - bitmapLowerRight.Width, m_pictureboxBack.Image.Height - bitmapLowerRight.Height, bitmapLowerRight.Width, bitmapLowerRight.Height);
												graphics.DrawImage(bitmapLowerRight, rect, 0, 0, bitmapLowerRight.Width, bitmapLowerRight.Height, GraphicsUnit.Pixel, attr);

												// The text box starts twice Utils.BorderLeft in and
												// 40 pixels down, and is 30 pixels narrower and 70
												// pixels shorter than the picture box; DrawString
												// wraps the text inside it.
												RectangleF rectf = new RectangleF(Utils.BorderLeft + Utils.BorderLeft, 30 + 10, m_pictureboxBack.Width - 30 , m_pictureboxBack.Height - 70);
												using (SolidBrush brushText = new SolidBrush(Utils.colorMID_TEXT))
													graphics.DrawString(ResourceString.LoadStr("CHANGE_IA_WARNING"), m_font, brushText, rectf );
											}
											finally
											{
												if (graphics != null)
													graphics.Dispose();
											}

											// The label is created only once, but it is brought to
											// the front on every redraw so it stays above the
											// picture box.
											if (m_label == null)
											{
												m_label = Utils.CreateLabel(this);
												m_label.Text = ResourceString.LoadStr("REBOOT");
												m_label.Bounds = new Rectangle(m_pictureboxBack.Left + 3, m_pictureboxBack.Top + 4, m_pictureboxBack.Width - 50, 30);
												m_label.BackColor = Color.FromArgb(245, 221, 206);
											}
											m_label.BringToFront();
										}
										finally
										{
											if (bitmapRight != null)
												bitmapRight.Dispose();
										}
									}
									finally
									{
										if (bitmapLeft != null)
											bitmapLeft.Dispose();
									}
								}
								finally
								{
									if (bitmapBottom != null)
										bitmapBottom.Dispose();
								}
							}
							finally
							{
								if (bitmapTop != null)
									bitmapTop.Dispose();
							}
						}
						finally
						{
							if (bitmapLowerRight != null)
								bitmapLowerRight.Dispose();
						}
					}
					finally
					{
						if (bitmapLowerLeft != null)
							bitmapLowerLeft.Dispose();
					}
				}
				finally
				{
					if (bitmapUpperRight != null)
						bitmapUpperRight.Dispose();
				}
			}
			finally
			{
				if (bitmapUpperLeft != null)
					bitmapUpperLeft.Dispose();
			}
		}


		/// <summary>
		/// Left empty so the form skips its default background erase.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
	}
}
