/*
 * Shows a fixed-size framed popup with a title and a wrapped touchscreen calibration message above
 * a button area. The constructor sets the position, bold font and message label. Load adds the
 * button area and a background picture box sized to the client height less the button area, draws
 * a tiled frame into that box's bitmap, and makes sure the title exists. A button press marks the
 * form as free to lose focus, forwards the button through ClickEvent and closes the form; until
 * then, Deactivate keeps pulling the form back to the front. UpdateMessage swaps in new text using
 * the same wrapping as the constructor.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

#endregion

namespace WildfireOcpGui {
  public class PopUpTouchMessage : Form {

    /// <summary>
    /// Raised once per button press with a new ButtonEventArgs carrying the same button, just
    /// before the form closes.
    /// </summary>
    public event ButtonEventArgs.ButtonEventHandler ClickEvent;

    /// <summary>
    ///   Handle for parent control.
    /// </summary>
    private Control m_controlParent;

    /// <summary>
    ///   Distance from top of parent to top of this window.
    /// </summary>
    private int m_yOffsetInPixels;

    private ButtonArea m_buttonarea;
    private PictureBox m_pictureboxBack;
    /// <summary>
    /// Resource name prefix that DrawFrame puts before each frame image name; Load sets it before
    /// calling DrawFrame.
    /// </summary>
    private string m_strResource;
    /// <summary>
    /// Title label, created by DrawFrame or by Load, whichever runs first while it is still null.
    /// </summary>
    private Label m_label;
    private Label m_messageLabel;

    /// <summary>
    ///   Bold font for title area.
    /// </summary>
    private System.Drawing.Font m_font;

    /// <summary>
    ///   Whether its ok for the popup to lose focus.
    ///   When its ok for the app to lose focus, the app actually WANTS to lose focus,
    ///   i.e. when the user has point and shot and the app is shutting down.
    /// </summary>
    private bool m_bOKtoLoseFocus = false;

    /// <summary>
    ///   Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    ///   MainMenu1.
    /// </summary>
    private System.Windows.Forms.MainMenu mainMenu1;

    /// <summary>
    ///   Constructor.
    /// </summary>
    public PopUpTouchMessage(Control a_controlParent, int a_iOffset) {
      // The message is loaded before InitializeComponent, but wrapping waits until m_font and the
      // final Width exist.
      string strMessage = ResourceString.LoadStr("TOUCH_STYLUS_REQUIRED_FOR_CALIBRATION");
      InitializeComponent();
      m_controlParent = a_controlParent;
      m_yOffsetInPixels = a_iOffset;

      // Top and Left are set after SetFrame, so 78 and 33 are the values that hold.
      Utils.SetFrame(this, 402, 417, a_iOffset);
      Top = 78;
      Left = 33;
      // m_font must be created before FormatString runs, because FormatString measures text with
      // it.
      m_font = new Font(Settings.GetCurrentFont(), 14, System.Drawing.FontStyle.Bold);

      m_messageLabel = Utils.CreateLabel(this);
      m_messageLabel.Font = m_font;
      // The label width and the wrap width both use Width - 30, so each wrapped chunk fits the
      // label.
      m_messageLabel.Bounds = new Rectangle(20, 60, Width - 30, 290);
      FormatString(ref strMessage, (uint)(this.Width - 30));
      m_messageLabel.Text = strMessage;
      m_messageLabel.ForeColor = Utils.colorMID_TEXT;
      m_messageLabel.BackColor = Utils.colorMID_BACKGROUND;
    }

    /// <summary>
    /// New text is wrapped the same way as the constructor's text, then Invalidate asks the label
    /// to repaint with it.
    /// </summary>
    public void UpdateMessage(string a_message) {
      FormatString(ref a_message, (uint)(this.Width - 30));
      m_messageLabel.Text = a_message;
      m_messageLabel.Invalidate();
    }

    /// <summary>
    ///   Form loading.
    /// </summary>
    private void PopUpTouchMessage_Load(object a_objectSender, EventArgs a_eventargs) {
      // The null checks keep a repeated Load from creating duplicate controls.
      if (m_buttonarea == null) {
        m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.TouchCalibrationInfo, m_yOffsetInPixels);
        m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
      }
      if (m_pictureboxBack == null) {
        m_pictureboxBack = new PictureBox();
        m_pictureboxBack.Location = new Point(ClientRectangle.X, m_yOffsetInPixels);
        m_pictureboxBack.Width = this.ClientRectangle.Width;
        // The picture box starts at the vertical offset and is shortened by the button area's
        // height, so the button area must be created first.
        m_pictureboxBack.Height = this.ClientRectangle.Height - m_buttonarea.AreaHeight;
        m_pictureboxBack.BackColor = Utils.colorMID_BACKGROUND;
        // A blank bitmap the size of the box gives DrawFrame a surface to draw on; DrawFrame does
        // nothing if Image is null.
        m_pictureboxBack.Image = new Bitmap(m_pictureboxBack.Width, m_pictureboxBack.Height);

        Utils.UseParent(ref m_pictureboxBack, this);
        m_pictureboxBack.BringToFront();
      }

      m_strResource = "FramePopUp.";
      DrawFrame();

      // This only runs when DrawFrame returned before creating the title, for example because a
      // frame image failed to load.
      if (m_label == null) {
        m_label = Utils.CreateLabel(this);
        m_label.Text = ResourceString.LoadStr("TOUCHSCREEN_CALIBRATION");
        m_label.Bounds = new Rectangle(m_pictureboxBack.Left + 3, m_pictureboxBack.Top + 4, m_pictureboxBack.Width - 50, 30);
        m_label.BackColor = System.Drawing.Color.FromArgb(245, 221, 206);
        m_label.BringToFront();
      }
      // The message label is brought to the front last, so it sits above the picture box added
      // after it.
      m_messageLabel.BringToFront();
    }

    /// <summary>
    ///   Form closing.
    /// </summary>
    private void PopUpTouchMessage_Close(object sender, System.ComponentModel.CancelEventArgs e) {
      // Releases the picture box, button area and title made in Load and nulls each one, unhooking
      // the button handler before disposal.
      if (m_pictureboxBack != null) {
        Image imageBack = m_pictureboxBack.Image;
        m_pictureboxBack.Dispose();
        m_pictureboxBack = null;
        if (imageBack != null)
          imageBack.Dispose();
      }
      if (m_buttonarea != null) {
        m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
        m_buttonarea.Dispose();
        m_buttonarea = null;
      }
      if (m_label != null) {
        m_label.Dispose();
        m_label = null;
      }
    }

    /// <summary>
    ///   Handle event generated when the user presses a button.
    /// </summary>
    private void OnClickButton(Object a_objectSender, ButtonEventArgs a_buttoneventargs) {
      // Set before raising ClickEvent and closing, so the Deactivate handler no longer pulls the
      // form back to the front.
      m_bOKtoLoseFocus = true;
      if (ClickEvent != null)
        ClickEvent(this, new ButtonEventArgs(a_buttoneventargs.Button));
      // Send.ActivityNotification runs after listeners have seen the button and before the form
      // closes.
      Send.ActivityNotification();
      Close();
    }

    private void FormatString(ref string a_string, uint a_controlWidth) {
      SizeF sizef = new SizeF(0, 0);
      SizeF sizef2 = new SizeF(0, 0);
      string strFormatted = "";
      string strTest;
      int iIndex;
      // A temporary Control supplies a Graphics used only to measure text; that Graphics is
      // disposed at the end.
      Control controlTemp = new Control();
      Graphics graphics = controlTemp.CreateGraphics();

      sizef = graphics.MeasureString(a_string, m_font);
      // If the string has no spaces, and is wider than its control...
      if (sizef.Width > (float)a_controlWidth && a_string.IndexOf(' ') == -1) {
        for (iIndex = 0; iIndex < a_string.Length; ) {
          strTest = "";
          // Characters are added one at a time until the measured width reaches the limit or the
          // text runs out.
          for (sizef2.Width = 0; sizef2.Width < (float)a_controlWidth && iIndex < a_string.Length; ) {
            strTest += a_string.Substring(iIndex++, 1);
            sizef2 = graphics.MeasureString(strTest, m_font);
          }
          // When a chunk stopped because of width, its last character overflowed. That character
          // is dropped, a space is added as a break point, and iIndex steps back so the character
          // starts the next chunk. Example: with a width of 100 and each character measuring 20,
          // ABCDEFG reaches 100 at ABCDE, keeps ABCD, then takes EFG, giving ABCD EFG.
          if (iIndex != a_string.Length) {
            strFormatted += strTest.Substring(0, strTest.Length - 1);
            strFormatted += " ";
            iIndex--;
          }
          else
            strFormatted += strTest;
        }
        a_string = strFormatted;
      }
      graphics.Dispose();
      controlTemp.Dispose();
      controlTemp = null;
    }

    /// <summary>
    /// Center a Windows Forms Label.
    /// </summary>
    private void CenterText(ref Label a_label, int a_centerX, int a_centerY) {
      // Get total size of text.
      Size size = Utils.GetTextSize(a_label);
      // Adjust by half of total size.
      a_label.Left = a_centerX - size.Width / 2;
      // Top is centred the same way as Left. Example: a centre x of 200 with text 100 wide gives
      // Left 150. The width is then padded 10 pixels beyond the measured text, while Left was
      // computed from the unpadded width.
      a_label.Top = a_centerY - size.Height / 2;
      a_label.Width = size.Width + 10;
      a_label.Height = size.Height;
    }

    /// <summary>
    ///   Draw the frame that will wrap around the edge of the picture box.
    /// </summary>
    private void DrawFrame() {
      // With no bitmap, or a box of zero or negative height, there is nothing to draw into.
      if (m_pictureboxBack.Image == null)
        return;
      if (m_pictureboxBack.Height <= 0)
        return;

      int nWidth, nNumPiecesRequired, nHeight, iOffset;

      // Load the images for the corners, top, and sides.
      using (Bitmap bitmapUL = Utils.GetGraphic(m_strResource+"FrameUL.png", Utils.TransparentPixel.None),
                    bitmapUR = Utils.GetGraphic(m_strResource+"FrameUR.png", Utils.TransparentPixel.None),
                    bitmapLL = Utils.GetGraphic(m_strResource+"FrameLL.png", Utils.TransparentPixel.None),
                    bitmapLR = Utils.GetGraphic(m_strResource+"FrameLR.png", Utils.TransparentPixel.None),
                    bitmapTop = Utils.GetGraphic(m_strResource+"FrameTop.png", Utils.TransparentPixel.None),
                    bitmapBottom = Utils.GetGraphic(m_strResource+"FrameBottom.png", Utils.TransparentPixel.None),
                    bitmapLeft = Utils.GetGraphic(m_strResource+"FrameLeft.png", Utils.TransparentPixel.None),
                    bitmapRight = Utils.GetGraphic(m_strResource+"FrameRight.png", Utils.TransparentPixel.None)) {
        // If any of the eight images is missing, the method returns before drawing and before
        // creating the title; the using block still disposes the images that did load.
        if (bitmapUL == null || bitmapUR == null || bitmapLL == null || bitmapLR == null || bitmapTop == null || bitmapBottom == null || bitmapLeft == null || bitmapRight == null)
          return;

        // Create a new Graphics object based off of the bitmap we will be copying images into.
        using (Graphics graphics = Graphics.FromImage(m_pictureboxBack.Image)) {
          // Fill the pictureBox in with the background color.
          using (SolidBrush brushBack = new SolidBrush(Utils.colorMID_BACKGROUND))
            graphics.FillRectangle(brushBack, 0, 0, m_pictureboxBack.Image.Width, m_pictureboxBack.Image.Height);

          // Draw the bars along the top.
          nWidth = m_pictureboxBack.Width - bitmapUL.Width - bitmapUR.Width;
          // Each edge span is the box size minus the two corners at its ends: the top uses UL and
          // UR, the bottom LL and LR, the left UL and LL, and the right UR and LR.
          nNumPiecesRequired = m_pictureboxBack.Width - bitmapLL.Width - bitmapLR.Width;
          nHeight = m_pictureboxBack.Height - bitmapUL.Height - bitmapLL.Height;
          int nVertHeight = m_pictureboxBack.Height - bitmapUR.Height - bitmapLR.Height;
          iOffset = bitmapUL.Width;
          // Each span becomes a whole tile count, rounded down, and the loop's <= draws one tile
          // more, so the span is covered to its end. Example: box width 402, corners 20 wide and
          // tiles 10 wide give a span of 362, so the count is 36 and 37 tiles cover x = 20 to 390.
          // The UR corner drawn later covers the overlap.
          nWidth /= bitmapTop.Width;
          for (int i = 0; i <= nWidth; i++) {
            graphics.DrawImage(bitmapTop, iOffset, 0);
            iOffset += bitmapTop.Width;
          }
          iOffset = bitmapUL.Height;
          nHeight /= bitmapLeft.Height;
          for (int i = 0; i <= nHeight; i++) {
            graphics.DrawImage(bitmapLeft, 0, iOffset);
            iOffset += bitmapLeft.Height;
          }
          iOffset = bitmapUR.Height;
          nVertHeight /= bitmapRight.Height;
          for (int i = 0; i <= nVertHeight; i++) {
            graphics.DrawImage(bitmapRight, m_pictureboxBack.Image.Width - bitmapRight.Width, iOffset);
            iOffset += bitmapRight.Height;
          }
          iOffset = bitmapLL.Width;
          nNumPiecesRequired /= bitmapBottom.Width;
          for (int i = 0; i <= nNumPiecesRequired; i++) {
            graphics.DrawImage(bitmapBottom, iOffset, m_pictureboxBack.Image.Height - bitmapBottom.Height);
            iOffset += bitmapBottom.Width;
          }

          // Next, draw the corners and transparent them.
          ImageAttributes imageAttribute = new ImageAttributes();
          Rectangle rect = new Rectangle(0, 0, bitmapUL.Width, bitmapUL.Height);
          imageAttribute.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
          graphics.DrawImage(bitmapUL, rect, 0, 0, bitmapUL.Width, bitmapUL.Height, GraphicsUnit.Pixel, imageAttribute);

          imageAttribute.SetColorKey(Color.White, Color.White);
          rect = new Rectangle(m_pictureboxBack.Image.Width - bitmapUR.Width, 0, bitmapUR.Width, bitmapUR.Height);
          graphics.DrawImage(bitmapUR, rect, 0, 0, bitmapUR.Width, bitmapUR.Height, GraphicsUnit.Pixel, imageAttribute);

          imageAttribute.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
          rect = new Rectangle(0, m_pictureboxBack.Image.Height - bitmapLL.Height, bitmapLL.Width, bitmapLL.Height);
          graphics.DrawImage(bitmapLL, rect, 0, 0, bitmapLL.Width, bitmapLL.Height, GraphicsUnit.Pixel, imageAttribute);

          imageAttribute.SetColorKey(Color.White, Color.White);
          rect = new Rectangle(m_pictureboxBack.Image.Width - bitmapLR.Width, m_pictureboxBack.Image.Height - bitmapLR.Height, bitmapLR.Width, bitmapLR.Height);
          graphics.DrawImage(bitmapLR, rect, 0, 0, bitmapLR.Width, bitmapLR.Height, GraphicsUnit.Pixel, imageAttribute);
        }

        // The title is created here if missing and is always brought to the front, so it sits
        // above the newly drawn picture box.
        if (m_label == null) {
          m_label = Utils.CreateLabel(this);
          m_label.Text = ResourceString.LoadStr("TOUCHSCREEN_CALIBRATION");
          m_label.Bounds = new Rectangle(m_pictureboxBack.Left + 3, m_pictureboxBack.Top + 4, m_pictureboxBack.Width - 50, 30);
          m_label.BackColor = System.Drawing.Color.FromArgb(245, 221, 206);
        }
        m_label.BringToFront();
      }
    }

    /// <summary>
    /// OnPaintBackground OVERRIDE.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e) {
    }

    /// <summary>
    ///   Form deactivate - always show 
    /// </summary>
    private void PopUpTouchMessage_Deactivate(object sender, System.EventArgs e) {
      // Until a button press sets m_bOKtoLoseFocus, losing activation brings the form back to the
      // front.
      if (m_bOKtoLoseFocus == false)
        BringToFront();
    }

    /// <summary>
    ///   Note Windows Forms designer
    /// </summary>
    protected override void Dispose(bool disposing) {
      // components is disposed only on the explicit path; when disposing is false only the base
      // cleanup runs.
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
      if (disposing && m_font != null) {
        m_font.Dispose();
        m_font = null;
      }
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
        // PopUpTouchMessage
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(638, 455);
        this.Menu = this.mainMenu1;
        this.Name = "PopUpTouchMessage";
        this.Text = "PopUpTouchMessage";
        this.Closing += new System.ComponentModel.CancelEventHandler(this.PopUpTouchMessage_Close);
        this.Load += new System.EventHandler(this.PopUpTouchMessage_Load);
        this.Deactivate += new System.EventHandler(this.PopUpTouchMessage_Deactivate);
        this.ResumeLayout(false);

    }
    #endregion
  }
}
