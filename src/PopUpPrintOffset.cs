/*
 * Shows a borderless popup in which the operator steps a print offset up or down, then keeps or
 * drops the change. The Load handler builds the backing bitmap, frame, title, four step buttons
 * and the value label in code, and the Closing handler unhooks and disposes them again. Step
 * clicks change only a working copy held in two decimal fields, one per unit system, and redraw
 * the label. Settings and Send.PrintOffset are touched only when the button area reports OK or
 * Cancel. Settings.PrinterUnits is read again on every click to choose the field and the step
 * sizes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ButtonEventArgs = WildfireOcpGui.ButtonEventArgs;

namespace WildfireOcpGui
{
	/// <summary>
	/// Summary description for PopUpPrintOffset.
	/// </summary>
	public class PopUpPrintOffset : System.Windows.Forms.Form
	{
		// EVENTS
		public event ButtonEventArgs.ButtonEventHandler    ClickEvent;

    private System.Windows.Forms.MainMenu mainMenu1;

    // PRIVATE MEMBERS
		private ButtonArea								m_buttonarea;
		
		/// <summary>
		/// Backing picture box whose bitmap holds the painted frame; it fills the client area
		/// except the bottom AreaHeight pixels.
		/// </summary>
		private PictureBox								m_pictureboxBack;
		/// <summary>
		/// Prefix put in front of every graphic name; it must be set before DrawFrame runs, because
		/// the frame pieces are looked up with it.
		/// </summary>
		private String									m_strResource;
		/// <summary>
		/// Title label, created once inside DrawFrame and disposed in the Closing handler.
		/// </summary>
		private Label									m_label;
		private Font									m_font;

   private PictureButton							m_buttonCoarseUp;
   private PictureButton							m_buttonFineUp;
   private PictureButton							m_buttonCoarseDown;
   private PictureButton							m_buttonFineDown;
  
   private Label								  m_printOffsetLabel;
   /// <summary>
   /// Working copies, taken from Settings when the form is constructed. Step buttons change these,
   /// OK copies the one for the current units back to Settings, and Cancel reloads it from
   /// Settings.
   /// </summary>
   decimal                                        m_printOffsetInches = Settings.PrintOffsetInches;
   decimal                                        m_printOffsetMM = Settings.PrintOffsetMM;

      private System.ComponentModel.IContainer components;

   /// <summary>
   /// Runs after InitializeComponent, so these sizes replace its 638 x 455 client size; with height
   /// 420 the top comes to (640 - 10 - 420) / 2 = 105.
   /// </summary>
   public PopUpPrintOffset()
		{
			InitializeComponent();
			this.FormBorderStyle = FormBorderStyle.None;
			this.BackColor = Utils.colorOUTLINE;

			this.Width	= 402;
			this.Height = 420;

			this.Top	= (640 - 10 - this.Height) / 2;
			this.Left	= 33;
		}


		// EVENT HANDLERS
		
		private void PopUpPrintOffsetInchesTextLoad(decimal printOffsetInches)
		{
			// decimal.ToString keeps the value's scale, so 1.0m plus 0.125m shows as 1.125 and
			// 1.0m plus 1.0m as 2.0, before the unit abbreviation is appended.
			m_printOffsetLabel.Text = printOffsetInches.ToString();

			m_printOffsetLabel.Text += ResourceString.LoadStr("PRINTER_UNITS_ENGLISH_ABBREV");
		}

		private void PopUpPrintOffsetMMTextLoad(decimal printOffsetMM)
		{
			// "N0" rounds to a whole number and adds the current culture's group separators, so
			// 3.0 shows as 3 and 1234 as 1,234 in an English culture.
			m_printOffsetLabel.Text = printOffsetMM.ToString("N0");
			m_printOffsetLabel.Text += ResourceString.LoadStr("PRINTER_UNITS_METRIC_ABBREV");
		}


	/// <summary>
	/// Builds the popup's controls. The null checks stop the button area and backing from being
	/// made twice, but the step buttons and value label are always created anew. The button area
	/// must exist first because its AreaHeight sets the backing's height.
	/// </summary>
	private void PopUpPrintOffset_Load(object a_objectSender, EventArgs a_eventargs)
		{
			// Button
			if(m_buttonarea == null)
			{
				// The button area reports OK and Cancel through ClickEvent, which OnClickButton
				// handles.
				m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.PrintOffsetPopUp, 0);
			
				// Listen for events
				m_buttonarea.ClickEvent				+= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
			}

			// Backing
			if(m_pictureboxBack == null)
			{
				m_pictureboxBack						= new PictureBox();
			
			
				m_pictureboxBack.Location				= new Point(ClientRectangle.X, 0);
				m_pictureboxBack.Width					= ClientRectangle.Width;
				// The backing stops AreaHeight pixels short of the client area's bottom, so the
				// frame is drawn around the upper part only.
				m_pictureboxBack.Height					= ClientRectangle.Height - m_buttonarea.AreaHeight;

				m_pictureboxBack.BackColor				= Utils.colorMID_BACKGROUND;
				// Empty bitmap of the backing's exact size; DrawFrame paints into it and returns
				// early if it is missing or has no height.
				m_pictureboxBack.Image					= new Bitmap(m_pictureboxBack.Width, m_pictureboxBack.Height);

				Utils.UseParent(ref m_pictureboxBack, this);
				m_pictureboxBack.BringToFront();
			}

			// Get graphic name prefix
			m_strResource = "FrameSettings.";

			// Bold 16-point font in the current font family, used by the two up buttons.
			m_font = new Font(Settings.GetCurrentFont(), 16, FontStyle.Bold);

			// Draw border to bitmap
			DrawFrame();

			// Button
			Bitmap graphicPressed = Utils.GetGraphic(m_strResource + "UpDown.png");

			// Colour keying makes pure white pixels of the pressed graphic transparent, so the
			// mid-background fill drawn beneath shows through instead of white.
			ImageAttributes imageattributesPressed = new ImageAttributes();
			imageattributesPressed.SetColorKey(Color.White, Color.White);

			// Source rectangle covering the whole pressed graphic; both up buttons share it
			// because they use the same pressed graphic.
			Rectangle rectangle = new Rectangle(0, 0, graphicPressed.Width, graphicPressed.Height);
			SolidBrush solidbrushBack = new SolidBrush(Utils.colorMID_BACKGROUND);

			///////////////////////////////
//////IMAGE
//////  BUTTON
			m_buttonCoarseUp = new PictureButton();
			// Each step button shows BackgroundImage when idle and the composed PressedImage while
			// pressed.
			m_buttonCoarseUp.Visible	= true;
			m_buttonCoarseUp.Parent		= this;
			m_buttonCoarseUp.ForeColor		= Utils.colorMID_TEXT;
			m_buttonCoarseUp.Text			= "";
			m_buttonCoarseUp.Font			= m_font;
			m_buttonCoarseUp.BackgroundImage	= Utils.GetGraphic(m_strResource + "UpUp.png");

			// Pressed button does not appear flattened
			m_buttonCoarseUp.PressedImage		= new Bitmap(graphicPressed.Width, graphicPressed.Height);

			// The pressed image is made by filling with the mid-background colour and then drawing
			// the keyed graphic on top; the Graphics object is disposed right after.
			using (Graphics graphics			= Graphics.FromImage(m_buttonCoarseUp.PressedImage))
			{
				graphics.FillRectangle(solidbrushBack, 0, 0, graphicPressed.Width, graphicPressed.Height);
				graphics.DrawImage(graphicPressed, rectangle, 0, 0, graphicPressed.Width, graphicPressed.Height, GraphicsUnit.Pixel, imageattributesPressed);
			}

			// Width is set before x is computed, so the button is centred: a 400-pixel backing and
			// a 100-pixel graphic give x = (400 - 100) / 2 = 150.
			m_buttonCoarseUp.Width				= m_buttonCoarseUp.BackgroundImage.Width;

			int x				= (m_pictureboxBack.Width - m_buttonCoarseUp.Width) / 2;
			// Vertical slots measured from the backing's top: coarse up at 50, fine up at 100,
			// fine down at 240 and coarse down at 290, with the value label between them.
			int y				= m_pictureboxBack.Top + 50;

			/////////////////////

			// Listen for events
			m_buttonCoarseUp.Click		+= new EventHandler(OnClick);

			// Place control
			m_buttonCoarseUp.Bounds		= new Rectangle(x, y, m_buttonCoarseUp.BackgroundImage.Width, m_buttonCoarseUp.BackgroundImage.Height);

			// Brings the button above the backing picture box, which was itself brought to the
			// front earlier. All four buttons share OnClick, which tells them apart by reference.
			m_buttonCoarseUp.BringToFront();

			///////////////////////////////

			///////////////////////////////
//////BUTTON
//////IMAGE
//////  BUTTON
			m_buttonFineUp = new PictureButton();
			m_buttonFineUp.Visible	= true;
			m_buttonFineUp.Parent		= this;
			m_buttonFineUp.ForeColor		= Utils.colorMID_TEXT;
			m_buttonFineUp.Text			= "";
			m_buttonFineUp.Font			= m_font;
			m_buttonFineUp.BackgroundImage	= Utils.GetGraphic(m_strResource + "UpUp.png");

			// Pressed button does not appear flattened
			m_buttonFineUp.PressedImage		= new Bitmap(graphicPressed.Width, graphicPressed.Height);

			using (Graphics graphics2			= Graphics.FromImage(m_buttonFineUp.PressedImage))
			{
				graphics2.FillRectangle(solidbrushBack, 0, 0, graphicPressed.Width, graphicPressed.Height);
				graphics2.DrawImage(graphicPressed, rectangle, 0, 0, graphicPressed.Width, graphicPressed.Height, GraphicsUnit.Pixel, imageattributesPressed);
			}

			m_buttonFineUp.Width				= m_buttonFineUp.BackgroundImage.Width;

			x				= (m_pictureboxBack.Width - m_buttonFineUp.Width) / 2;
			y				= m_pictureboxBack.Top + 100;

			/////////////////////

			// Listen for events
			m_buttonFineUp.Click		+= new EventHandler(OnClick);

			// Place control
			m_buttonFineUp.Bounds		= new Rectangle(x, y, m_buttonFineUp.BackgroundImage.Width, m_buttonFineUp.BackgroundImage.Height);

			m_buttonFineUp.BringToFront();

			///////////////////////////////

			m_font = new Font(Settings.GetCurrentFont(), 50, FontStyle.Bold);

			// The label is created after the font switch to 50 points, so it and both down buttons
			// use the larger font.
			m_printOffsetLabel					= Utils.CreateLabel(this);
			
			m_printOffsetLabel.Font = m_font;
			
			// The first text comes from Settings, not from the working fields; both hold the same
			// values here unless Settings changed after construction.
			if(Settings.PrinterUnitsType.English == Settings.PrinterUnits)
			{
				PopUpPrintOffsetInchesTextLoad(Settings.PrintOffsetInches);
			}
			else
			{
				PopUpPrintOffsetMMTextLoad(Settings.PrintOffsetMM);
			}
			m_printOffsetLabel.TextAlign = ContentAlignment.TopCenter;

			// Height comes from measuring the text. The width spans the backing less
			// Utils.BorderLeft + 20 on each side, and the top centres the label on half the form
			// height, then raises it 20 pixels.
			Size size					= Utils.GetTextSize(m_printOffsetLabel);
			m_printOffsetLabel.Bounds	= new Rectangle(Utils.BorderLeft + 20, this.Height/2 - size.Height/2 - 20, m_pictureboxBack.Width - 2 * (Utils.BorderLeft + 20),size.Height);
			m_printOffsetLabel.ForeColor	= Utils.colorMID_TEXT;
			m_printOffsetLabel.BackColor	= Utils.colorMID_BACKGROUND;
			
			///////////////////////////////

			graphicPressed.Dispose();
			imageattributesPressed.Dispose();
			graphicPressed				= Utils.GetGraphic(m_strResource + "DownDown.png");

			// The pressed graphic is reloaded as DownDown.png with fresh keying, so the down
			// buttons get their own pressed images; the mid-background brush is reused.
			imageattributesPressed		= new ImageAttributes();
			imageattributesPressed.SetColorKey(Color.White, Color.White);

			rectangle					= new Rectangle(0, 0, graphicPressed.Width, graphicPressed.Height);

			///////////////////////////////
//////BUTTON
//////IMAGE
//////  BUTTON
			m_buttonFineDown = new PictureButton();
			m_buttonFineDown.Visible = true;
			m_buttonFineDown.Parent = this;
			m_buttonFineDown.ForeColor = Utils.colorMID_TEXT;
			m_buttonFineDown.Text = "";
			m_buttonFineDown.Font = m_font;
			m_buttonFineDown.BackgroundImage = Utils.GetGraphic(m_strResource + "DownUp.png");

			// Pressed button does not appear flattened
			m_buttonFineDown.PressedImage = new Bitmap(graphicPressed.Width, graphicPressed.Height);

			using (Graphics graphics3 = Graphics.FromImage(m_buttonFineDown.PressedImage))
			{
				graphics3.FillRectangle(solidbrushBack, 0, 0, graphicPressed.Width, graphicPressed.Height);
				graphics3.DrawImage(graphicPressed, rectangle, 0, 0, graphicPressed.Width, graphicPressed.Height, GraphicsUnit.Pixel, imageattributesPressed);
			}

			m_buttonFineDown.Width				= m_buttonFineDown.BackgroundImage.Width;

			x				= (m_pictureboxBack.Width - m_buttonFineDown.Width) / 2;
			y				= m_pictureboxBack.Top + 240;

			/////////////////////

			// Listen for events
			m_buttonFineDown.Click		+= new EventHandler(OnClick);

			// Place control
			m_buttonFineDown.Bounds		= new Rectangle(x, y, m_buttonFineDown.BackgroundImage.Width, m_buttonFineDown.BackgroundImage.Height);

			m_buttonFineDown.BringToFront();

			///////////////////////////////

			graphicPressed.Dispose();
			imageattributesPressed.Dispose();
			graphicPressed = Utils.GetGraphic(m_strResource + "DownDown.png");

			imageattributesPressed = new ImageAttributes();
			imageattributesPressed.SetColorKey(Color.White, Color.White);

			rectangle = new Rectangle(0, 0, graphicPressed.Width, graphicPressed.Height);

			///////////////////////////////
//////BUTTON
//////IMAGE
//////  BUTTON
			m_buttonCoarseDown = new PictureButton();
			m_buttonCoarseDown.Visible = true;
			m_buttonCoarseDown.Parent = this;
			m_buttonCoarseDown.ForeColor = Utils.colorMID_TEXT;
			m_buttonCoarseDown.Text = "";
			m_buttonCoarseDown.Font = m_font;
			m_buttonCoarseDown.BackgroundImage = Utils.GetGraphic(m_strResource + "DownUp.png");

			// Pressed button does not appear flattened
			m_buttonCoarseDown.PressedImage = new Bitmap(graphicPressed.Width, graphicPressed.Height);

			using (Graphics graphics4 = Graphics.FromImage(m_buttonCoarseDown.PressedImage))
			{
				graphics4.FillRectangle(solidbrushBack, 0, 0, graphicPressed.Width, graphicPressed.Height);
				graphics4.DrawImage(graphicPressed, rectangle, 0, 0, graphicPressed.Width, graphicPressed.Height, GraphicsUnit.Pixel, imageattributesPressed);
			}

			m_buttonCoarseDown.Width = m_buttonCoarseDown.BackgroundImage.Width;

			x				= (m_pictureboxBack.Width  - m_buttonCoarseDown.Width) / 2;
			y				= m_pictureboxBack.Top + 290;

			/////////////////////

			// Listen for events
			m_buttonCoarseDown.Click		+= new EventHandler(OnClick);

			// Place control
			m_buttonCoarseDown.Bounds = new Rectangle(x, y, m_buttonCoarseDown.BackgroundImage.Width, m_buttonCoarseDown.BackgroundImage.Height);

			m_buttonCoarseDown.BringToFront();

			graphicPressed.Dispose();
			imageattributesPressed.Dispose();
			solidbrushBack.Dispose();
		}

    /// <summary>
    /// Unhooks each handler and disposes controls and the font, setting each field to null so the
    /// null checks skip anything already gone.
    /// </summary>
    private void PopUpPrintOffset_Close(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Dispose all elements -- necessary to clean up unused GDI handles

      // Backing
      if(m_pictureboxBack != null)
      {
        Image imageBack = m_pictureboxBack.Image;
        m_pictureboxBack.Dispose();
        if(imageBack != null) imageBack.Dispose();
        m_pictureboxBack = null;
      }

      // Button
      if(m_buttonarea != null)
      {
				// Removing with a new delegate instance works because delegates compare equal when
				// their target and method match.
				m_buttonarea.ClickEvent				-= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
        m_buttonarea.Dispose();
        m_buttonarea = null;
      }

      // Label
      if(m_label != null)
      {
        m_label.Dispose();
        m_label = null;
      }

      if (m_buttonCoarseUp != null)
      {
				m_buttonCoarseUp.Click -= new EventHandler(OnClick);
        m_buttonCoarseUp.Dispose();
        m_buttonCoarseUp = null;
      }

      if (m_buttonFineUp != null)
      {
				m_buttonFineUp.Click -= new EventHandler(OnClick);
        Font fontUp = m_buttonFineUp.Font;
        m_buttonFineUp.Dispose();
        if(fontUp != null) fontUp.Dispose();
        m_buttonFineUp = null;
      }

      if (m_buttonCoarseDown != null)
      {
				m_buttonCoarseDown.Click -= new EventHandler(OnClick);
        m_buttonCoarseDown.Dispose();
        m_buttonCoarseDown = null;
      }

      if (m_buttonFineDown != null)
      {
				m_buttonFineDown.Click -= new EventHandler(OnClick);

        m_buttonFineDown.Dispose();
        m_buttonFineDown = null;
      }
      if (m_printOffsetLabel != null)
      {
        m_printOffsetLabel.Dispose();
        m_printOffsetLabel = null;
      }
      if(m_font != null)
      {
        m_font.Dispose();
        m_font = null;
      }
    }

    /// <summary>
    /// Keeps or restores the offset, sends it to Send.PrintOffset as an integer, raises ClickEvent
    /// and closes. Button values other than OK and Cancel match no case and change nothing.
    /// </summary>
    private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
    {
		  // Scales to integer hundredths: an inch value is multiplied by 100 and the cast
		  // truncates toward zero, so 1.125 sends 112 and -0.125 sends -12.
		  int hundredthsPerInch = 100;
		  // decimal(lo, mid, hi, negative, scale) with scale 5 gives 3937 x 10^-5 = 0.03937.
		  decimal inchesPerMillimetre = new decimal(3937,0,0,false,5);
		  switch(a_buttoneventargs.Button)
          {
              case Utils.Button.OK:
                  if(Settings.PrinterUnitsType.English == Settings.PrinterUnits)
	              {
		              Settings.PrintOffsetInches					= m_printOffsetInches;
		              Send.PrintOffset((int)(Settings.PrintOffsetInches * hundredthsPerInch));
	              }
	              else
	              {
		              Settings.PrintOffsetMM					  = m_printOffsetMM;
		              // Millimetres are multiplied by 0.03937 and then by 100 before truncation,
		              // so 25 mm gives 98.425 and 98 is sent.
		              Send.PrintOffset((int)(Settings.PrintOffsetMM * inchesPerMillimetre * hundredthsPerInch ));
	              }
	                  // ClickEvent is raised before Close, so subscribers see the popup while it
	                  // is still open.
	                  if (ClickEvent != null)
                  {
                      ClickEvent(this, new ButtonEventArgs(Utils.Button.OK));
                  }
                  Close();
                  break;
              // Cancel reloads the working copy and the label from Settings and sends the stored
              // value again, so the printer ends up with the last value OK saved. It raises
              // ClickEvent with Utils.Button.OK, just as OK does.
              case Utils.Button.Cancel:
                  if(Settings.PrinterUnitsType.English == Settings.PrinterUnits)
	              {
		              m_printOffsetInches = Settings.PrintOffsetInches;
					  PopUpPrintOffsetInchesTextLoad(Settings.PrintOffsetInches);
					  Send.PrintOffset((int)(Settings.PrintOffsetInches * hundredthsPerInch) );
	              }
	              else
	              {
					  m_printOffsetMM = Settings.PrintOffsetMM;
					  PopUpPrintOffsetMMTextLoad(Settings.PrintOffsetMM);
					  Send.PrintOffset((int)(Settings.PrintOffsetMM * inchesPerMillimetre * hundredthsPerInch));
	              }
                  if (ClickEvent != null)
                  {
                      ClickEvent(this, new ButtonEventArgs(Utils.Button.OK));
                  }
                  Close();
                  break;
          }
    } 

    // EVENT HANDLERS
    private void OnClickItem(object a_objectSender, EventArgs a_eventargs)
    {
      OnClickButton(a_objectSender, new ButtonEventArgs(Utils.Button.Yes));
    }

    /// <summary>
    /// Checks the sender by reference and picks the step for the current units: 1 inch or 25 mm for
    /// coarse, 0.125 inch or 3 mm for fine. A null or unknown sender changes nothing.
    /// </summary>
    private void OnClick(object a_objectSender, EventArgs a_eventargs)
    {
		  if(a_objectSender == null)
		  {
		    return;
		  }

		  if(m_buttonCoarseUp == a_objectSender)
		  {
			  if(Settings.PrinterUnitsType.English == Settings.PrinterUnits)
			  {
				  AddButtonClickInches(1.0m);
			  }
			  else
			  {
				  AddButtonClickMM(25.0m);
			  }
		  }
		  else if(m_buttonFineUp == a_objectSender)
		  {
			  if(Settings.PrinterUnitsType.English == Settings.PrinterUnits)
			  {
				  AddButtonClickInches(0.125m);
			  }
			  else
			  {
				  AddButtonClickMM(3.0m);
			  }
		  }
		  else if(m_buttonFineDown == a_objectSender)
		  {
			  if(Settings.PrinterUnitsType.English == Settings.PrinterUnits)
			  {
				  SubtractButtonClickInches(0.125m);
			  }
			  else
			  {
				  SubtractButtonClickMM(3.0m);
			  }
		  }
		  else if(m_buttonCoarseDown == a_objectSender)
		  {
			  if(Settings.PrinterUnitsType.English == Settings.PrinterUnits)
			  {
				  SubtractButtonClickInches(1.0m);
			  }
			  else
			  {
				  SubtractButtonClickMM(25.0m);
			  }
		  }
    }

	  /// <summary>
	  /// These helpers change the working copy and redraw the label. No limits are applied, so down
	  /// clicks can take the offset below zero: 0.125 minus 1.0 shows -0.875.
	  /// </summary>
	  private void AddButtonClickInches(decimal clickValueInches)
	  {
		  m_printOffsetInches += clickValueInches;
		  PopUpPrintOffsetInchesTextLoad(m_printOffsetInches);
	  }
	  private void SubtractButtonClickInches(decimal clickValueInches)
	  {
		  m_printOffsetInches -= clickValueInches;
		  PopUpPrintOffsetInchesTextLoad(m_printOffsetInches);
	  }

	  /// <summary>
	  /// The label rounds with "N0", but the field keeps the exact sum, so a stored 10.4 plus a 3
	  /// mm step holds 13.4 and shows 13.
	  /// </summary>
	  private void AddButtonClickMM(decimal clickValueMM)
	  {
		  m_printOffsetMM += clickValueMM;
		  PopUpPrintOffsetMMTextLoad(m_printOffsetMM);
	  }
	  private void SubtractButtonClickMM(decimal clickValueMM)
	  {
		  m_printOffsetMM -= clickValueMM;
		  PopUpPrintOffsetMMTextLoad(m_printOffsetMM);
	  }



    private void RefreshText()
    {
    }

    private void CenterText(ref Label a_label, int a_centerX, int a_centerY)
    {
      Size size				= Utils.GetTextSize(a_label);

      a_label.Left				= a_centerX - size.Width / 2;
      a_label.Top				= a_centerY - size.Height / 2;
      a_label.Width			= size.Width + 10;
      a_label.Height			= size.Height;
    }

    /// <summary>
    /// Paints the background colour, tiled edges and keyed corners into the backing bitmap, then
    /// makes the title label. It must run after m_strResource is set and the backing has its
    /// bitmap. It returns without drawing, and without a title, if the bitmap is missing, the
    /// height is zero or any of the eight graphics is null.
    /// </summary>
    private void DrawFrame()
    {
      if(m_pictureboxBack.Image == null)
      {
        return;
      }

      if(m_pictureboxBack.Height <= 0)
      {
        return;
      }

      using (Bitmap graphicNW		= Utils.GetGraphic(m_strResource + "FrameUL.png", Utils.TransparentPixel.None))
      using (Bitmap graphicNE		= Utils.GetGraphic(m_strResource + "FrameUR.png", Utils.TransparentPixel.None))
      using (Bitmap graphicSW		= Utils.GetGraphic(m_strResource + "FrameLL.png", Utils.TransparentPixel.None))
      using (Bitmap graphicSE		= Utils.GetGraphic(m_strResource + "FrameLR.png", Utils.TransparentPixel.None))
      using (Bitmap graphicNorth	= Utils.GetGraphic(m_strResource + "FrameTop.png", Utils.TransparentPixel.None))
      using (Bitmap graphicSouth	= Utils.GetGraphic(m_strResource + "FrameBottom.png", Utils.TransparentPixel.None))
      using (Bitmap graphicWest	= Utils.GetGraphic(m_strResource + "FrameLeft.png", Utils.TransparentPixel.None))
      using (Bitmap graphicEast	= Utils.GetGraphic(m_strResource + "FrameRight.png", Utils.TransparentPixel.None))
      {
      if(	graphicNW == null
        ||	graphicNE == null
        ||	graphicSW == null
        ||	graphicSE == null
        ||	graphicNorth == null
        ||	graphicSouth == null
        ||	graphicWest == null
        ||	graphicEast == null)
      {
        return;
      }

      using (Graphics graphics			= Graphics.FromImage(m_pictureboxBack.Image))
      {

      // Background

      // Color
      using (SolidBrush solidbrushBack = new SolidBrush(Utils.colorMID_BACKGROUND))
      graphics.FillRectangle( solidbrushBack
        , 0
        , 0
        , m_pictureboxBack.Image.Width
        , m_pictureboxBack.Image.Height );


      // Tile Horz
      int width;
      int height;
      int x					= graphicNW.Width;
      int y					= graphicNW.Height;
      int i;

      // (Top)
      width					= m_pictureboxBack.Width - graphicNW.Width - graphicNE.Width;
      width					/= graphicNorth.Width;
      for(i = 0; i <= width; i++)
      {

        graphics.DrawImage( graphicNorth
          , x
          , 0
          );
        x			+= graphicNorth.Width;
      }

      // Tile Vert

      // (Left)
      height					= m_pictureboxBack.Height - graphicNW.Height - graphicSW.Height;
      height					/= graphicWest.Height;
      for(i = 0; i <= height; i++)
      {
        graphics.DrawImage( graphicWest
          , 0
          , y
          );

        y			+= graphicWest.Height;
      }

      // (Right)
      y						= graphicNE.Height;
      height					= m_pictureboxBack.Height - graphicNE.Height - graphicSE.Height;
      height					/= graphicEast.Height;
      for(i = 0; i <= height; i++)
      {
        graphics.DrawImage( graphicEast
          , m_pictureboxBack.Image.Width - graphicEast.Width
          , y
          );

        y			+= graphicEast.Height;
      }


      // x goes back to the SW corner's width, because the top-edge loop moved it right.
      x						= graphicSW.Width;

      // (Bottom)
      width					= m_pictureboxBack.Width - graphicSW.Width - graphicSE.Width;
      width					/= graphicSouth.Width;
      for(i = 0; i <= width; i++)
      {

        graphics.DrawImage( graphicSouth
          , x
          , m_pictureboxBack.Image.Height - graphicSouth.Height
          );
        x			+= graphicSouth.Width;
      }



      // Anti-alias corners
      ImageAttributes imageattributes		= new ImageAttributes();
      Rectangle rectangle;

      // (NW)
      imageattributes.SetColorKey( Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
      rectangle		= new Rectangle( 0
        , 0
        , graphicNW.Width
        , graphicNW.Height );

      graphics.DrawImage( graphicNW
        , rectangle
        , 0
        , 0
        , graphicNW.Width
        , graphicNW.Height
        , GraphicsUnit.Pixel
        , imageattributes );

      // (NE)
      imageattributes.SetColorKey( Color.White, Color.White);
      rectangle		= new Rectangle( m_pictureboxBack.Image.Width - graphicNE.Width
        , 0
        , graphicNE.Width
        , graphicNE.Height );

      graphics.DrawImage( graphicNE
        , rectangle
        , 0
        , 0
        , graphicNE.Width
        , graphicNE.Height
        , GraphicsUnit.Pixel
        , imageattributes );

      // (SW)
      imageattributes.SetColorKey( Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
      rectangle		= new Rectangle( 0
        , m_pictureboxBack.Image.Height - graphicSW.Height
        , graphicSW.Width
        , graphicSW.Height );

      graphics.DrawImage( graphicSW
        , rectangle
        , 0
        , 0
        , graphicSW.Width
        , graphicSW.Height
        , GraphicsUnit.Pixel
        , imageattributes );

      // (SE)
      imageattributes.SetColorKey( Color.White, Color.White);
      rectangle		= new Rectangle( m_pictureboxBack.Image.Width - graphicSE.Width
        , m_pictureboxBack.Image.Height - graphicSE.Height
        , graphicSE.Width
        , graphicSE.Height );

      graphics.DrawImage( graphicSE
        , rectangle
        , 0
        , 0
        , graphicSE.Width
        , graphicSE.Height
        , GraphicsUnit.Pixel
        , imageattributes );
      imageattributes.Dispose();
      }

      // Title
      if( m_label == null )
      {
        // The title is created only on the first DrawFrame call that gets this far; later calls
        // just bring it to the front.
        m_label = Utils.CreateLabel(this);
        m_label.Text					= ResourceString.LoadStr("PRINT_OFFSET");

        m_label.Bounds					= new Rectangle( m_pictureboxBack.Left + 3, m_pictureboxBack.Top + 4, m_pictureboxBack.Width - 50, 30 );
        m_label.BackColor				= Color.FromArgb(255, 245, 221, 206);	// Seashelly peachy
      }

      // Show it (new graph may have partially overlapped old)
      m_label.BringToFront();
      }
    }

    
    /// <summary>
    /// Skipping the base call means the form never erases its background before painting.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
      // Suppresses default processing of the system
      // Behaviors set in OnPaint, specifically.  Eliminates the dash box from outlining objects while being moved
      return;
    }


		/// <summary>
		/// Only the designer's components container is disposed here; the controls built in Load
		/// are disposed by the Closing handler.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
      }
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 

			// 
			// PopUpPrintOffset
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Menu = this.mainMenu1;
			this.Name = "PopUpPrintOffset";
			this.Text = "PopUpPrintOffset";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PopUpPrintOffset_Close);
			this.Load += new System.EventHandler(this.PopUpPrintOffset_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
