/*
 * Builds the strip of touch buttons at the bottom of the operator screen. The constructor picks a
 * graphics prefix and border set from the style and places a background PictureBox at the bottom
 * of the parent. It samples the centre pixel of the middle graphic as the background colour, then
 * calls LoadControls(false) to create and place the buttons. RefreshText calls LoadControls(true)
 * to relabel the existing buttons after a language change. Presses reach OnClick through Click or
 * through the MouseDown/MouseUp pair, which share m_clickeventhandled, and OnClick turns the
 * pressed button and the current style into a Utils.Button raised on ClickEvent.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WildfireOcpGui
{
  /// <summary>
  /// Class that represents the button area at the bottom of the GUI screen.
  /// </summary>
  public class ButtonArea : Control
  {
    /// <summary>
    /// Decides which background graphics, borders and buttons are built and what OnClick reports
    /// for each button; a value with no case in LoadControls gets the background only and no
    /// buttons.
    /// </summary>
    public enum ButtonAreaStyle
    {
      ScanIdle = 0,
      ScanEnabled,
      Scanning,
      SettingsPopUp,
      SettingsPopUpDone,
      MessageOk,
      MessageCancel,
      MessageRetryCancel,
      MessageScanCancel,
      MessageYesNo,
      Status,
      Sample,
      MessageLog,
      MessagePopUp,
      ScanEnabledOK,
      ScanningResume,
      CountDownPopUp,
      PrintOffsetPopUp,
      TouchCalibrationInfo
    }
    /// <summary>
    /// border
    /// </summary>
    private const int iBORDER = 6;

    /// <summary>
    /// width of buttons
    /// </summary>
    private const int iBUTTON_WIDTH = 198;

    /// <summary>
    /// amount by which status panel may indent to right
    /// </summary>
    private const int iSTATUS_SPACING = 4;

    /// <summary>
    /// These start from the shared Utils borders; the constructor sets all four to zero for pop-up,
    /// message and settings styles, so only the idle and scan styles keep them.
    /// </summary>
    private int m_iBorderLeft = Utils.BorderLeft;
    private int m_iBorderRight = Utils.BorderRight * 4;  // width of right border is scanner presentation area plus right border
    private int m_iBorderTop = Utils.BorderTop;
    private int m_iBorderBottom = Utils.BorderBottom;
    /// <summary>
    /// Horizontal offset of the left button from the background's left edge; most styles also add
    /// Utils.BorderLeft, but MessageLog does not.
    /// </summary>
    private int m_ButtonMiddleIndent = 8;
    /// <summary>
    /// Buttons are added to this control rather than to the background box, and each one is brought
    /// to front after layout so it draws above the box.
    /// </summary>
    private Control m_controlParent;
    /// <summary>
    /// Fixed at construction; LoadControls and OnClick both branch on it, so the same button
    /// reports different values in different styles.
    /// </summary>
    private ButtonAreaStyle m_buttonareastyle;
    private PictureBox m_pictureboxBack = null;
    /// <summary>
    /// Prefix such as "ButtonAreaScan." to which "AreaLeft.png", "AreaMiddle.png" and
    /// "AreaRight.png" are appended; set only in the constructor.
    /// </summary>
    private String m_strResource;
    /// <summary>
    /// Smallest top coordinate the area may take; when the computed top lies above it, LoadControls
    /// hides the background instead of drawing it.
    /// </summary>
    private int m_iMinLocationY;
    /// <summary>
    /// Left button (Go, Pause, Resume, OK, Yes, Settings or Close, depending on style); stays null
    /// for styles that create none, and OnClick identifies it by reference.
    /// </summary>
    private PictureButton m_buttonsMiddle = null;
    /// <summary>
    /// Right button (End Job, Cancel, Close or Clear, depending on style); null for ScanIdle and
    /// for styles with no case in LoadControls.
    /// </summary>
    private PictureButton m_buttonsRight = null;
    private Label m_labelMiddle = null;
    private Label m_labelRight = null;
    private int m_iButtonWidth;
    /// <summary>
    /// After each layout this holds the height of the taller of the buttons that exist.
    /// </summary>
    private int m_iButtonHeight;
    /// <summary>
    /// Colour of the centre pixel of the middle background graphic; each button uses it as
    /// BackColor, and most button images are loaded with it. It stays the default Color value if
    /// the graphic could not be loaded.
    /// </summary>
    private Color m_BackgroundColor;


    /// <summary>
    /// The order of steps matters: the style switch fills m_strResource and the borders, the
    /// background box gets its height and colour, and only then does LoadControls run, because it
    /// reads all of these.
    /// </summary>
    public ButtonArea(Control a_controlParent, ButtonAreaStyle a_buttonareastyle, int a_iMinLocationY)
    {
      int iY = 0;  // y coordinate

      // set members
      this.m_controlParent = a_controlParent;
      this.m_iMinLocationY = a_iMinLocationY;
      this.m_buttonareastyle = a_buttonareastyle;

      Bitmap bitmapMiddle;

      // Maps the style to a graphics prefix and border set; for example Scanning gives
      // "ButtonAreaScan." with borders kept, while MessageYesNo falls to the default and gives
      // "ButtonAreaSettings." with all borders zero.
      switch (this.m_buttonareastyle)
      {
        case ButtonAreaStyle.ScanIdle:
          m_strResource = "ButtonAreaIdle.";
          break;

        case ButtonAreaStyle.SettingsPopUp:
        case ButtonAreaStyle.SettingsPopUpDone:
        case ButtonAreaStyle.CountDownPopUp:
          m_strResource = "ButtonAreaPopUp.";
          m_iBorderLeft = m_iBorderRight = 0;
          m_iBorderTop = m_iBorderBottom = 0;
          break;

        case ButtonAreaStyle.ScanEnabled:
        case ButtonAreaStyle.Scanning:
        case ButtonAreaStyle.ScanEnabledOK:
        case ButtonAreaStyle.ScanningResume:
          m_strResource = "ButtonAreaScan.";
          break;

        case ButtonAreaStyle.MessageOk:
        case ButtonAreaStyle.MessageCancel:
        case ButtonAreaStyle.MessageRetryCancel:
        case ButtonAreaStyle.MessageScanCancel:
          m_iBorderLeft = m_iBorderRight = 0;
          m_iBorderTop = m_iBorderBottom = 0;
          m_strResource = "ButtonAreaMessage.";
          break;

        default:
          m_iBorderLeft = m_iBorderRight = 0;
          m_iBorderTop = m_iBorderBottom = 0;
          m_strResource = "ButtonAreaSettings.";
          break;
      }

      // PictureBox
      this.m_pictureboxBack = new PictureBox();
      // The box starts at the full parent width; LoadControls later narrows it by the left and
      // right borders.
      this.m_pictureboxBack.Width = a_controlParent.Width;
      this.m_pictureboxBack.BackColor = Utils.colorTOP_BACKGROUND;

      Utils.UseParent(ref this.m_pictureboxBack, a_controlParent);

      // The middle graphic is loaded here only for its height and centre colour, and the finally
      // block disposes of it even if placing the box throws.
      bitmapMiddle = Utils.GetGraphic(m_strResource + "AreaMiddle.png");

      try
      {
        // Puts the box against the bottom of the parent. For example, a parent 600 high and a
        // middle graphic 80 high give a Y of 520. A graphic taller than the parent would give a
        // negative Y, which is clamped to 0. Without a graphic, Y stays at the full parent height.
        iY = a_controlParent.ClientRectangle.Height;

        if (bitmapMiddle != null)
        {
          iY = iY - bitmapMiddle.Height;
          this.m_pictureboxBack.Height = bitmapMiddle.Height;
        }

        if (iY < 0)
        {
          iY = 0;
        }

        this.m_pictureboxBack.Location = new Point(this.m_iBorderLeft, iY);

        if (bitmapMiddle != null)
        {
          // Samples the exact centre; for a 400 by 80 graphic that is pixel (200, 40).
          this.m_BackgroundColor = bitmapMiddle.GetPixel(bitmapMiddle.Width / 2, bitmapMiddle.Height / 2);
        }
      }
      finally
      {
        if (bitmapMiddle != null)
        {
          bitmapMiddle.Dispose();
        }
      }

      // Creation pass: buttons, images and event handlers are made only when the argument is
      // false.
      LoadControls(false);
    }


    /// <summary>
    /// Dispose override
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // Child controls are released only on explicit disposal. Each button's handlers are removed
      // before it is disposed, and fields are set to null so a second Dispose call skips them.
      // Removing with a new delegate instance works because delegates compare equal by target and
      // method.
      if (disposing)
      {
        // dispose of the resources
        if (this.m_pictureboxBack != null)
        {
          // The background image is disposed separately because LoadControls assigns a bitmap it
          // builds itself.
          if (this.m_pictureboxBack.Image != null)
          {
            this.m_pictureboxBack.Image.Dispose();
            this.m_pictureboxBack.Image = null;
          }
          this.m_pictureboxBack.Dispose();
          this.m_pictureboxBack = null;
        }

        // Buttons
        if (this.m_buttonsMiddle != null)
        {
          this.m_buttonsMiddle.MouseDown -= new MouseEventHandler(OnMouseDownHandler);
          this.m_buttonsMiddle.MouseUp -= new MouseEventHandler(OnMouseUpHandler);
          this.m_buttonsMiddle.Dispose();
          this.m_buttonsMiddle = null;
        }

        if (this.m_buttonsRight != null)
        {
          this.m_buttonsRight.MouseDown -= new MouseEventHandler(OnMouseDownHandler);
          this.m_buttonsRight.MouseUp -= new MouseEventHandler(OnMouseUpHandler);
          this.m_buttonsRight.Dispose();
          this.m_buttonsRight = null;
        }

        if (this.m_labelMiddle != null)
        {
          this.m_labelMiddle.Dispose();
          this.m_labelMiddle = null;
        }
        if (this.m_labelRight != null)
        {
          this.m_labelRight.Dispose();
          this.m_labelRight = null;
        }
      }

      // call the parent
      base.Dispose(disposing);
    }


    /// <summary>
    /// Call after the application language changes: it reloads the button texts and resizes the
    /// buttons without creating new controls or adding handlers, so it needs the constructor to
    /// have run first.
    /// </summary>
    public void RefreshText()
    {
      LoadControls(true);
    }

    /// <summary>
    /// Raised once per press with the Utils.Button chosen by OnClick; every raise checks for null,
    /// so having no subscriber is allowed.
    /// </summary>
    public event ButtonEventArgs.ButtonEventHandler ClickEvent = null;


    /// <summary>
    /// This is the Click handler for the buttons
    /// </summary>
    /// <param name="a_objectSender"></param>
    /// <param name="a_eventargs"></param>
    private void OnClick(Object a_objectSender, EventArgs a_eventargs)
    {
      // Setting the flag first keeps the MouseUp that follows from raising the same press again.
      // The activity notification is sent for every press, even when the sender is null.
      this.m_clickeventhandled = true;

      Send.ActivityNotification();

      if (a_objectSender == null)
        return;

      // check for go or pause button
      if (a_objectSender == this.m_buttonsMiddle)
      {
        // Left button mapping: ScanningResume reports Resume, Scanning reports Pause,
        // PrintOffsetPopUp reports OK, TouchCalibrationInfo reports TouchCalibrateOK, and every
        // other style reports Go, so Settings in ScanIdle, Yes in MessageYesNo and Close in
        // MessageLog all report Go.
        if (this.m_buttonareastyle == ButtonAreaStyle.ScanningResume)
        {
          Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
          // raise the button event
          if (this.ClickEvent != null)
          {
            this.ClickEvent(this, new ButtonEventArgs(Utils.Button.Resume));
          }
        }
        else if (this.m_buttonareastyle == ButtonAreaStyle.Scanning)
        {
          Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
          // raise the button event
          if (this.ClickEvent != null)
          {
            this.ClickEvent(this, new ButtonEventArgs(Utils.Button.Pause));
          }
        }
        else if (this.m_buttonareastyle == ButtonAreaStyle.PrintOffsetPopUp)
        {
          Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
          // raise the button event
          if (this.ClickEvent != null)
          {
            this.ClickEvent(this, new ButtonEventArgs(Utils.Button.OK));
          }
        } 
        else if (this.m_buttonareastyle == ButtonAreaStyle.TouchCalibrationInfo)
        {
          Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
          // raise the button event
          if (this.ClickEvent != null)
          {
            this.ClickEvent(this, new ButtonEventArgs(Utils.Button.TouchCalibrateOK));
          }
        }
        else
          {
            Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
            // raise the button event
            if (this.ClickEvent != null)
            {
              this.ClickEvent(this, new ButtonEventArgs(Utils.Button.Go));
            }
          }
      }
      // check for clear button
      else if (a_objectSender == this.m_buttonsRight)
      {
        // For the right button the tone plays before the style check. MessageOk reports Go,
        // TouchCalibrationInfo reports TouchCalibrateCancel, and every other style reports Cancel,
        // which covers End Job, Clear and Close.
        Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
        if (this.m_buttonareastyle == ButtonAreaStyle.MessageOk)
        {
          // raise the button event
          if (this.ClickEvent != null)
          {
            this.ClickEvent(this, new ButtonEventArgs(Utils.Button.Go));
          }
        }
        else if (this.m_buttonareastyle == ButtonAreaStyle.TouchCalibrationInfo)
        {
          // raise the button event
          if (this.ClickEvent != null)
          {
            this.ClickEvent(this, new ButtonEventArgs(Utils.Button.TouchCalibrateCancel));
          }
        }
        else
        {
          // raise the button event
          if (this.ClickEvent != null)
          {
            this.ClickEvent(this, new ButtonEventArgs(Utils.Button.Cancel));
          }
        }
      }
    }


    private void OnMouseUpHandler(object a_objectSender, MouseEventArgs a_mouseeventargs)
    {
      // Raises the press only when no Click has been handled since the last MouseDown, so a press
      // whose Click did not fire still reaches OnClick.
      if (this.m_clickeventhandled == false)
      {
        this.OnClick(a_objectSender, new EventArgs()); // send an empty EventArgs
      }
    }


    private void OnMouseDownHandler(object a_objectSender, MouseEventArgs a_mouseeventargs)
    {
      // Starts a new press: it clears the flag that OnClick sets and OnMouseUpHandler reads.
      this.m_clickeventhandled = false;
    }


    /// <summary>
    /// This method loads the appropriate controls for the button area based on our current mode
    /// </summary>
    /// <param name="a_blRefreshText">indicates that we need to refresh the buttons text after changing the application language</param>
    private void LoadControls(Boolean a_blRefreshText)
    {
      // One bold 16-point font in the current language's face is used both to measure and to draw
      // the labels. Most button widths are the image width plus the measured text width; for
      // example, an image 60 wide and text measuring 85.7 give 145, because the cast truncates.
      Font font = new Font(Settings.GetCurrentFont(), 16.0F, FontStyle.Bold);
      // This temporary control only supplies a Graphics for MeasureString and is disposed at the
      // end of the method.
      Control control = new Control();
      Graphics graphics = control.CreateGraphics();
      int iX = 0;
      int iY = 0;
      SizeF sizef;

      // Top of the area is the parent's client height minus the box height and the bottom border;
      // for example, 600 - (80 + 10) = 510. The box height comes from the constructor.
      Rectangle rectBottom = this.m_pictureboxBack.Parent.ClientRectangle;
      int iYTop = rectBottom.Height - (this.m_pictureboxBack.Height + m_iBorderBottom);  // Y of pixel directly above bottom border
      this.m_iButtonWidth = Utils.ScaleNumber(iBUTTON_WIDTH);
      // On the first call each case creates its buttons, images, handlers and position; on a
      // refresh call only texts, fonts and sizes are redone on the existing buttons.
      switch (this.m_buttonareastyle)
      {
        // Close is placed on the left at the box's left edge plus the indent, and Clear starts at
        // half the box width.
        case ButtonAreaStyle.MessageLog:
          if (!a_blRefreshText)
          {
            // OK (Close) button
            this.m_buttonsMiddle = new PictureButton();
            this.m_buttonsMiddle.Parent = this.m_controlParent;
            this.m_buttonsMiddle.ForeColor = Utils.colorLABEL_TEXT;
            this.m_buttonsMiddle.BackColor = this.m_BackgroundColor;

            this.m_buttonsMiddle.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.close_up_pink.bmp", this.m_BackgroundColor);
            this.m_buttonsMiddle.PressedImage = Utils.GetGraphic("ButtonAreaButtons.close_down_pink.bmp", this.m_BackgroundColor);

            iX = this.m_pictureboxBack.Left + this.m_ButtonMiddleIndent;

            // Centres the button vertically in the box: for example, 510 + (80 - 64) / 2 = 518.
            iY = iYTop + (this.m_pictureboxBack.Height - this.m_buttonsMiddle.BackgroundImage.Height) / 2;
            this.m_buttonsMiddle.IsTextCentered = false;

            this.m_buttonsMiddle.Click += new System.EventHandler(OnClick);

            this.m_buttonsMiddle.MouseUp += new MouseEventHandler(OnMouseUpHandler);
            this.m_buttonsMiddle.MouseDown += new MouseEventHandler(OnMouseDownHandler);
          }
          else
          {
            iX = this.m_buttonsMiddle.Left;
            iY = this.m_buttonsMiddle.Top;
          }
          // The text is set outside the creation block so a refresh picks up the newly chosen
          // language.
          this.m_buttonsMiddle.Text = ResourceString.LoadStr("CLOSE");
          sizef = graphics.MeasureString(this.m_buttonsMiddle.Text, font);
          this.m_buttonsMiddle.Bounds = new Rectangle(iX, iY,
            this.m_buttonsMiddle.BackgroundImage.Width + (int)sizef.Width,
            this.m_buttonsMiddle.BackgroundImage.Height);

          this.m_buttonsMiddle.Font = font;
          this.m_buttonsMiddle.BringToFront();

          if (!a_blRefreshText)
          {
            // clear (Clear) button
            this.m_buttonsRight = new PictureButton();
            this.m_buttonsRight.Parent = this.m_controlParent;
            this.m_buttonsRight.ForeColor = Utils.colorLABEL_TEXT;
            this.m_buttonsRight.BackColor = this.m_BackgroundColor;

            this.m_buttonsRight.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.clear_up_pink.bmp", this.m_BackgroundColor);
            this.m_buttonsRight.PressedImage = Utils.GetGraphic("ButtonAreaButtons.clear_down_pink.bmp", this.m_BackgroundColor);

            iX = this.m_pictureboxBack.Width / 2;

            this.m_buttonsRight.Click += new System.EventHandler(OnClick);

            this.m_buttonsRight.MouseUp += new MouseEventHandler(OnMouseUpHandler);
            this.m_buttonsRight.MouseDown += new MouseEventHandler(OnMouseDownHandler);
            this.m_buttonsRight.IsTextCentered = false;
          }
          else
          {
            iX = this.m_buttonsRight.Left;
          }
          this.m_buttonsRight.Text = ResourceString.LoadStr("CLEAR");
          sizef = graphics.MeasureString(this.m_buttonsRight.Text, font);
          this.m_buttonsRight.Bounds = new Rectangle(iX, iY,
            this.m_buttonsRight.BackgroundImage.Width + (int)sizef.Width,
            this.m_buttonsRight.BackgroundImage.Height);

          this.m_buttonsRight.Font = font;
          this.m_buttonsRight.BringToFront();

          // Keeps the taller of the two buttons; for example, heights 64 and 70 store 70.
          this.m_iButtonHeight = this.m_buttonsRight.Height;
          if (this.m_buttonsMiddle.Height > this.m_iButtonHeight)
          {
            this.m_iButtonHeight = this.m_buttonsMiddle.Height;
          }

          break;

        // A single left button is built; its x adds Utils.BorderLeft on top of the box's left
        // position, because this style keeps its borders.
        case ButtonAreaStyle.ScanIdle:
          if (!a_blRefreshText)
          {
            this.m_buttonsMiddle = new PictureButton();
            this.m_buttonsMiddle.Parent = this.m_controlParent;
            this.m_buttonsMiddle.ForeColor = Utils.colorLABEL_TEXT;
            this.m_buttonsMiddle.BackColor = this.m_BackgroundColor;

            this.m_buttonsMiddle.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.settings_up_purple.bmp");
            this.m_buttonsMiddle.PressedImage = Utils.GetGraphic("ButtonAreaButtons.settings_up_purple.bmp");  // Disable down picture for settings
            this.m_buttonsMiddle.IsTextCentered = false;
            iX = this.m_pictureboxBack.Left + Utils.BorderLeft + this.m_ButtonMiddleIndent;

            iY = iYTop + (this.m_pictureboxBack.Height - this.m_buttonsMiddle.BackgroundImage.Height) / 2;
            this.m_buttonsMiddle.Text = ResourceString.LoadStr("SETTINGS");
            sizef = graphics.MeasureString(this.m_buttonsMiddle.Text, font);
            this.m_buttonsMiddle.Bounds = new Rectangle(iX, iY,
              this.m_buttonsMiddle.BackgroundImage.Width + (int)sizef.Width,
              this.m_buttonsMiddle.BackgroundImage.Height);
           
            this.m_buttonsMiddle.Font = font;

            this.m_buttonsMiddle.Click += new System.EventHandler(OnClick);

            this.m_buttonsMiddle.MouseUp += new MouseEventHandler(OnMouseUpHandler);
            this.m_buttonsMiddle.MouseDown += new MouseEventHandler(OnMouseDownHandler);
          }
          else
          {
            this.m_buttonsMiddle.Font = font;
            this.m_buttonsMiddle.Text = ResourceString.LoadStr("SETTINGS");
            sizef = graphics.MeasureString(this.m_buttonsMiddle.Text, font);
            this.m_buttonsMiddle.Width = this.m_buttonsMiddle.BackgroundImage.Width + (int)sizef.Width;
          }

          this.m_buttonsMiddle.BringToFront();

          this.m_iButtonHeight = this.m_buttonsMiddle.Height;

          break;

        // All four scan styles share one layout. The left button is built once with the Go images,
        // and its text, plus the images for Scanning, is then set by style; the right button
        // always reads END_JOB.
        case ButtonAreaStyle.ScanEnabled:
        case ButtonAreaStyle.Scanning:
        case ButtonAreaStyle.ScanEnabledOK:
        case ButtonAreaStyle.ScanningResume:
          if (!a_blRefreshText)
          {
            this.m_buttonsMiddle = new PictureButton();
            this.m_buttonsMiddle.Parent = this.m_controlParent;
            this.m_buttonsMiddle.ForeColor = Utils.colorLABEL_TEXT;
            this.m_buttonsMiddle.BackColor = this.m_BackgroundColor;

		    this.m_buttonsMiddle.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.go_up_green.bmp", this.m_BackgroundColor);
		    this.m_buttonsMiddle.PressedImage = Utils.GetGraphic("ButtonAreaButtons.go_down_green.bmp", this.m_BackgroundColor);

            iX = this.m_pictureboxBack.Left + Utils.BorderLeft + this.m_ButtonMiddleIndent;

            iY = iYTop + (this.m_pictureboxBack.Height - this.m_buttonsMiddle.BackgroundImage.Height) / 2;
            
            this.m_buttonsMiddle.Bounds = new Rectangle(iX, iY,
              (this.m_pictureboxBack.Width) / 2, this.m_buttonsMiddle.BackgroundImage.Height);

            this.m_buttonsMiddle.Click += new System.EventHandler(OnClick);

            this.m_buttonsMiddle.MouseUp += new MouseEventHandler(OnMouseUpHandler);
            this.m_buttonsMiddle.MouseDown += new MouseEventHandler(OnMouseDownHandler);
            this.m_buttonsMiddle.IsTextCentered = false;
          }
          else
          {
            iX = this.m_buttonsMiddle.Left;
            iY = this.m_buttonsMiddle.Top;
          }

          if (this.m_buttonareastyle == ButtonAreaStyle.ScanEnabled)
          {
            this.m_buttonsMiddle.Text = ResourceString.LoadStr("SCAN");
          }
          else if (this.m_buttonareastyle == ButtonAreaStyle.Scanning)
          {
            // Pause images replace the Go images each time this runs in the Scanning style.
            IDisposable disposableUp = this.m_buttonsMiddle.BackgroundImage;
            IDisposable disposableDown = this.m_buttonsMiddle.PressedImage;
            this.m_buttonsMiddle.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.pauseUp.bmp", this.m_BackgroundColor);
            this.m_buttonsMiddle.PressedImage = Utils.GetGraphic("ButtonAreaButtons.pauseDown.bmp", this.m_BackgroundColor);
            if (disposableUp != null)
              disposableUp.Dispose();
            if (disposableDown != null)
              disposableDown.Dispose();
            this.m_buttonsMiddle.Text = ResourceString.LoadStr("PAUSE");
          }
          else if (this.m_buttonareastyle == ButtonAreaStyle.ScanEnabledOK)
          {
            this.m_buttonsMiddle.Text = ResourceString.LoadStr("OK");
          }
          else if (this.m_buttonareastyle == ButtonAreaStyle.ScanningResume)
          {
            this.m_buttonsMiddle.Text = ResourceString.LoadStr("RESUME");
          }

          // Final left width is image width plus text width, replacing the half-box width set when
          // the button was created.
          sizef = graphics.MeasureString(this.m_buttonsMiddle.Text, font);
          this.m_buttonsMiddle.Bounds = new Rectangle(iX, iY,
            this.m_buttonsMiddle.BackgroundImage.Width + (int)sizef.Width,
            this.m_buttonsMiddle.BackgroundImage.Height);

          this.m_buttonsMiddle.Font = font;
          this.m_buttonsMiddle.BringToFront();

          if (!a_blRefreshText)
          {
            // right button
            this.m_buttonsRight = new PictureButton();
            this.m_buttonsRight.Parent = this.m_controlParent;
            this.m_buttonsRight.ForeColor = Utils.colorLABEL_TEXT;
            this.m_buttonsRight.BackColor = this.m_BackgroundColor;

            this.m_buttonsRight.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.cancel_up_green.bmp", this.m_BackgroundColor);
            this.m_buttonsRight.PressedImage = Utils.GetGraphic("ButtonAreaButtons.cancel_down_green.bmp", this.m_BackgroundColor);

            // The right button starts at the horizontal midpoint of the box.
            iX = this.m_pictureboxBack.Width/2;

            this.m_buttonsRight.Click += new System.EventHandler(OnClick);

            this.m_buttonsRight.MouseUp += new MouseEventHandler(OnMouseUpHandler);
            this.m_buttonsRight.MouseDown += new MouseEventHandler(OnMouseDownHandler);
            this.m_buttonsRight.IsTextCentered = false;
          }
          else
          {
            iX = this.m_buttonsRight.Left;
          }

          this.m_buttonsRight.Text = ResourceString.LoadStr("END_JOB");  // Document exits through right (END JOB) button 
          sizef = graphics.MeasureString(this.m_buttonsRight.Text, font);

          // Unlike the other cases, the right button's width ignores its text: it is half the box
          // width minus the image width, so a box 800 wide with an image 64 wide gives 400 - 64 =
          // 336.
          this.m_buttonsRight.Bounds = new Rectangle(iX, iY,
            ((this.m_pictureboxBack.Width/2) - this.m_buttonsRight.BackgroundImage.Width),
            this.m_buttonsRight.BackgroundImage.Height);

          this.m_buttonsRight.Font = font;
          this.m_buttonsRight.BringToFront();

          this.m_iButtonHeight = this.m_buttonsRight.Height;
          if (this.m_buttonsMiddle.Height > this.m_iButtonHeight)
          {
            this.m_iButtonHeight = this.m_buttonsMiddle.Height;
          }

          break;

        // Only a right button is built, and m_buttonsMiddle stays null. SettingsPopUp swaps the
        // cancel images for close images and reads CLOSE, while CountDownPopUp keeps the cancel
        // images and reads CANCEL.
        case ButtonAreaStyle.SettingsPopUp:
        case ButtonAreaStyle.CountDownPopUp:
          if (!a_blRefreshText)
          {
            this.m_buttonsRight = new PictureButton();
            this.m_buttonsRight.Parent = this.m_controlParent;
            this.m_buttonsRight.ForeColor = Utils.colorLABEL_TEXT;
            this.m_buttonsRight.BackColor = this.m_BackgroundColor;

            this.m_buttonsRight.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.cancel_up_pink.bmp", this.m_BackgroundColor);
            this.m_buttonsRight.PressedImage = Utils.GetGraphic("ButtonAreaButtons.cancel_down_pink.bmp", this.m_BackgroundColor);

            this.m_buttonsRight.Click += new System.EventHandler(OnClick);

            this.m_buttonsRight.MouseUp += new MouseEventHandler(OnMouseUpHandler);
            this.m_buttonsRight.MouseDown += new MouseEventHandler(OnMouseDownHandler);
            this.m_buttonsRight.IsTextCentered = false;

            if (this.m_buttonareastyle == ButtonAreaStyle.SettingsPopUp)
            {
              IDisposable disposableUp = this.m_buttonsRight.BackgroundImage;
              IDisposable disposableDown = this.m_buttonsRight.PressedImage;
              this.m_buttonsRight.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.close_up_pink.bmp", this.m_BackgroundColor);
              this.m_buttonsRight.PressedImage = Utils.GetGraphic("ButtonAreaButtons.close_down_pink.bmp", this.m_BackgroundColor);
              if (disposableUp != null)
                disposableUp.Dispose();
              if (disposableDown != null)
                disposableDown.Dispose();

              this.m_buttonsRight.Text = ResourceString.LoadStr("CLOSE");
            }
            else
            {
              this.m_buttonsRight.Text = ResourceString.LoadStr("CANCEL");
            }

            sizef = graphics.MeasureString(this.m_buttonsRight.Text, font);
            // The single button starts at the box's midpoint and is centred vertically like the
            // others.
            iX = this.m_pictureboxBack.Width / 2;

            iY = iYTop + (this.m_pictureboxBack.Height - this.m_buttonsRight.BackgroundImage.Height) / 2;

            this.m_buttonsRight.Bounds = new Rectangle(iX, iY,
              this.m_buttonsRight.BackgroundImage.Width + (int)sizef.Width,
              this.m_buttonsRight.BackgroundImage.Height);

            // With only one button, its height is the area's button height.
            this.m_iButtonHeight = this.m_buttonsRight.Height;

            this.m_buttonsRight.Font = font;
            this.m_buttonsRight.BringToFront();
          }
          else
          {
            // Update centered right button
            this.m_buttonsRight.Font = font;
            // A refresh only changes the font and text here and keeps the bounds set at creation.
            if (this.m_buttonareastyle == ButtonAreaStyle.SettingsPopUp)
            {
              this.m_buttonsRight.Text = ResourceString.LoadStr("CLOSE");
            }
            else
            {
              this.m_buttonsRight.Text = ResourceString.LoadStr("CANCEL");
            }
            // Repaints the button so the new text shows at once.
            this.m_buttonsRight.Invalidate();
          }

          break;

        // Yes on the left uses the confirm images and reports Go; Close on the right reports
        // Cancel.
        case ButtonAreaStyle.MessageYesNo:
          if (!a_blRefreshText)
          {
            this.m_buttonsMiddle = new PictureButton();
            this.m_buttonsMiddle.Parent = this.m_controlParent;
            this.m_buttonsMiddle.ForeColor = Utils.colorLABEL_TEXT;
            this.m_buttonsMiddle.BackColor = this.m_BackgroundColor;

            this.m_buttonsMiddle.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.confirm_up_pink.bmp", this.m_BackgroundColor);
            this.m_buttonsMiddle.PressedImage = Utils.GetGraphic("ButtonAreaButtons.confirm_down_pink.bmp", this.m_BackgroundColor);

            iX = this.m_pictureboxBack.Left + Utils.BorderLeft + this.m_ButtonMiddleIndent;

            iY = iYTop + (this.m_pictureboxBack.Height - this.m_buttonsMiddle.BackgroundImage.Height) / 2;
            this.m_buttonsMiddle.IsTextCentered = false;

            this.m_buttonsMiddle.Click += new System.EventHandler(OnClick);

            this.m_buttonsMiddle.MouseUp += new MouseEventHandler(OnMouseUpHandler);
            this.m_buttonsMiddle.MouseDown += new MouseEventHandler(OnMouseDownHandler);

          }
          else
          {
            iX = this.m_buttonsMiddle.Left;
            iY = this.m_buttonsMiddle.Top;
          }

          this.m_buttonsMiddle.Text = ResourceString.LoadStr("YES");
          sizef = graphics.MeasureString(this.m_buttonsMiddle.Text, font);

          this.m_buttonsMiddle.Bounds = new Rectangle(iX, iY,
            this.m_buttonsMiddle.BackgroundImage.Width + (int)sizef.Width,
            this.m_buttonsMiddle.BackgroundImage.Height);

          this.m_buttonsMiddle.Font = font;
          this.m_buttonsMiddle.BringToFront();

          this.m_iButtonHeight = this.m_buttonsMiddle.Height;

          if (!a_blRefreshText)
          {
            // right button
            this.m_buttonsRight = new PictureButton();
            this.m_buttonsRight.Parent = this.m_controlParent;
            this.m_buttonsRight.ForeColor = Utils.colorLABEL_TEXT;
            this.m_buttonsRight.BackColor = this.m_BackgroundColor;

            this.m_buttonsRight.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.close_up_pink.bmp", this.m_BackgroundColor);
            this.m_buttonsRight.PressedImage = Utils.GetGraphic("ButtonAreaButtons.close_down_pink.bmp", this.m_BackgroundColor);

            iX = this.m_pictureboxBack.Width / 2;

            this.m_buttonsRight.Click += new System.EventHandler(OnClick);

            this.m_buttonsRight.MouseUp += new MouseEventHandler(OnMouseUpHandler);
            this.m_buttonsRight.MouseDown += new MouseEventHandler(OnMouseDownHandler);
            this.m_buttonsRight.IsTextCentered = false;

          }
          else
          {
            iX = this.m_buttonsRight.Left;
          }

          this.m_buttonsRight.Text = ResourceString.LoadStr("CLOSE");
          sizef = graphics.MeasureString(this.m_buttonsRight.Text, font);

          this.m_buttonsRight.Bounds = new Rectangle(iX, iY,
            this.m_buttonsRight.BackgroundImage.Width + (int)sizef.Width,
            this.m_buttonsRight.BackgroundImage.Height);

          this.m_buttonsRight.Font = font;
          this.m_buttonsRight.BringToFront();

          this.m_iButtonHeight = this.m_buttonsRight.Height;
          if (this.m_buttonsMiddle.Height > this.m_iButtonHeight)
          {
            this.m_iButtonHeight = this.m_buttonsMiddle.Height;
          }

          break;

        // OK on the left and Cancel on the right; OnClick maps them to OK or TouchCalibrateOK and
        // to Cancel or TouchCalibrateCancel, depending on which of the two styles is active.
        case ButtonAreaStyle.PrintOffsetPopUp:
        case ButtonAreaStyle.TouchCalibrationInfo:
          {
            if (!a_blRefreshText)
            {
              // OK button
              this.m_buttonsMiddle = new PictureButton();
              this.m_buttonsMiddle.Parent = this.m_controlParent;
              this.m_buttonsMiddle.ForeColor = Utils.colorLABEL_TEXT;
              this.m_buttonsMiddle.BackColor = this.m_BackgroundColor;

              this.m_buttonsMiddle.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.confirm_up_pink.bmp", this.m_BackgroundColor);
              this.m_buttonsMiddle.PressedImage = Utils.GetGraphic("ButtonAreaButtons.confirm_down_pink.bmp", this.m_BackgroundColor);

              iX = this.m_pictureboxBack.Left + Utils.BorderLeft + this.m_ButtonMiddleIndent;

              iY = iYTop + (this.m_pictureboxBack.Height - this.m_buttonsMiddle.BackgroundImage.Height) / 2;

              this.m_buttonsMiddle.IsTextCentered = false;

              this.m_buttonsMiddle.Click += new System.EventHandler(OnClick);

              this.m_buttonsMiddle.MouseUp += new MouseEventHandler(OnMouseUpHandler);
              this.m_buttonsMiddle.MouseDown += new MouseEventHandler(OnMouseDownHandler);

            }
            else
            {
              iX = this.m_buttonsMiddle.Left;
              iY = this.m_buttonsMiddle.Top;
            }

            this.m_buttonsMiddle.Text = ResourceString.LoadStr("OK");
            sizef = graphics.MeasureString(this.m_buttonsMiddle.Text, font);

            this.m_buttonsMiddle.Bounds = new Rectangle(iX, iY,
              this.m_buttonsMiddle.BackgroundImage.Width + (int)sizef.Width,
              this.m_buttonsMiddle.BackgroundImage.Height);

            this.m_buttonsMiddle.Font = font;
            this.m_buttonsMiddle.BringToFront();

            this.m_iButtonHeight = this.m_buttonsMiddle.Height;

            if (!a_blRefreshText)
            {
              // Cancel button
              this.m_buttonsRight = new PictureButton();
              this.m_buttonsRight.Parent = this.m_controlParent;
              this.m_buttonsRight.ForeColor = Utils.colorLABEL_TEXT;
              this.m_buttonsRight.BackColor = this.m_BackgroundColor;

              this.m_buttonsRight.BackgroundImage = Utils.GetGraphic("ButtonAreaButtons.cancel_up_pink.bmp", this.m_BackgroundColor);
              this.m_buttonsRight.PressedImage = Utils.GetGraphic("ButtonAreaButtons.cancel_down_pink.bmp", this.m_BackgroundColor);

              iX = this.m_pictureboxBack.Width / 2;

              this.m_buttonsRight.Click += new System.EventHandler(OnClick);

              this.m_buttonsRight.MouseUp += new MouseEventHandler(OnMouseUpHandler);
              this.m_buttonsRight.MouseDown += new MouseEventHandler(OnMouseDownHandler);
              this.m_buttonsRight.IsTextCentered = false;

            }
            else
            {
              iX = this.m_buttonsRight.Left;
            }

            this.m_buttonsRight.Text = ResourceString.LoadStr("CANCEL");
            sizef = graphics.MeasureString(this.m_buttonsRight.Text, font);

            this.m_buttonsRight.Bounds = new Rectangle(iX, iY,
              this.m_buttonsRight.BackgroundImage.Width + (int)sizef.Width,
              this.m_buttonsRight.BackgroundImage.Height);

            this.m_buttonsRight.Font = font;
            this.m_buttonsRight.BringToFront();

            this.m_iButtonHeight = this.m_buttonsRight.Height;
            if (this.m_buttonsMiddle.Height > this.m_iButtonHeight)
            {
              this.m_iButtonHeight = this.m_buttonsMiddle.Height;
            }

            break;

          } // end case

      } // end switch (this.m_buttonareastyle)

      // If the top would lie above the minimum, the background image is freed and the box hidden,
      // and the method returns before resizing or redrawing; buttons already placed are left as
      // they are. For example, a top of 510 with a minimum of 520 hides it.
      if (iYTop < this.m_iMinLocationY)
      {
        // if it does not fit on the screen, do not display
        Bitmap bitmapPicture = this.m_pictureboxBack.Image as Bitmap;
        this.m_pictureboxBack.Image = null;

        if (bitmapPicture != null)
        {
          bitmapPicture.Dispose();
          bitmapPicture = null;
        }

        this.m_pictureboxBack.Visible = false;
        graphics.Dispose();
        control.Dispose();
        return;
      }

      // position top
      this.m_pictureboxBack.Top = iYTop;

      // width borders
      this.m_pictureboxBack.Width = this.m_pictureboxBack.Parent.ClientRectangle.Width;  // Set control width equal to parent's
      // Final width is the parent width less both borders; for example, 800 - 10 - 40 = 750, while
      // styles with zero borders get the full width.
      this.m_pictureboxBack.Width = this.m_pictureboxBack.Width - this.m_iBorderLeft;  
      this.m_pictureboxBack.Width = this.m_pictureboxBack.Width - this.m_iBorderRight;

      // Left border is included in Image as left graphic width

      Bitmap bitmapImage = null;
      // Builds one bitmap of the box width from the left, middle and right pieces. Only when this
      // succeeds is the old image disposed and replaced; on failure the previous image and
      // visibility stay.
      if (Utils.CreateImageHorizontal(this.m_strResource + "AreaLeft.png",
        this.m_strResource + "AreaMiddle.png", 
        this.m_strResource + "AreaRight.png", 
        this.m_pictureboxBack.Width,
        ref bitmapImage))
      {

        if (this.m_pictureboxBack.Image != null)
        {
          this.m_pictureboxBack.Image.Dispose();
          this.m_pictureboxBack.Image = null;
        }

        this.m_pictureboxBack.Image = bitmapImage;
        // Visibility is reapplied here, so a box hidden by an earlier failed fit check shows again
        // once it fits; m_blVisible starts true and nothing in this class changes it.
        this.m_pictureboxBack.Visible = this.m_blVisible;
      }  // end if

      graphics.Dispose();
      control.Dispose();
      control = null;
    }  // end method LoadControls()


    /// <summary>
    /// Height the area takes from the bottom of the parent: the box height plus the bottom border,
    /// for example 80 + 10 = 90. It returns 0 after Dispose, and still returns the full height
    /// while the box is hidden.
    /// </summary>
    public int AreaHeight
    {
      get
      {
        if (this.m_pictureboxBack == null)
        {
          return 0;
        }

        return this.m_pictureboxBack.Height + m_iBorderBottom;
      }
    }

    public static Color colorBTN_LABEL_IDLE = Color.FromArgb(189, 200, 231);
    public static Color colorBTN_LABEL_ENABLED = Color.FromArgb(223, 245, 217);
    public static Color colorBTN_LABEL_SCAN = Color.FromArgb(223, 245, 217);
    public static Color colorBTN_LABEL_SAMPLE = Color.FromArgb(245, 221, 206);
    /// <summary>
    /// Shared by OnMouseDownHandler, OnClick and OnMouseUpHandler so each press is reported only
    /// once.
    /// </summary>
    private bool m_clickeventhandled;
    /// <summary>
    /// Read by LoadControls when the background image is rebuilt.
    /// </summary>
    private bool m_blVisible = true;
  } // end class ButtonArea
} // end namespace WildfireOcpGui
