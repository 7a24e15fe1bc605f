/*
 * Builds an image-address panel whose background box, four picture buttons and their caption
 * labels are all added to the parent control rather than to this control, so this object mainly
 * owns and coordinates them. The constructor lays the pieces out from the bottom up, starting at
 * the background box, then seeds the captions and values from Settings. SetIAFieldDefinitions
 * stores which level each of the four positions stands for. Both UpdateIAFields, which does the
 * highlighting, and OnClick, which sends increment requests, read that shared array.
 * UpdateIAFields takes a dotted four-part address, a batch count and the current level, while
 * button clicks send an increment for their position's level through Send.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace WildfireOcpGui
{
  /// <summary> Image Address area</summary>

  public class ImageAddressArea : Control
  {
    #region Constants
    //
    // Constants
    //

    /// <summary>
    /// Button color IDLE state
    /// </summary>
    public static Color colorBTN_LABEL_IDLE    = Color.FromArgb( 189, 200, 231 );
    /// <summary>
    /// Button color Enabled state
    /// </summary>
    public static Color colorBTN_LABEL_ENABLED = Color.FromArgb( 223, 245, 217 );
    /// <summary>
    /// Button color Scanning state
    /// </summary>
    public static Color colorBTN_LABEL_SCAN    = Color.FromArgb( 223, 245, 217 );
    /// <summary>
    /// Button color Sample state
    /// </summary>
    public static Color colorBTN_LABEL_SAMPLE  = Color.FromArgb( 245, 221, 206 );

    /// <summary>
    /// Left border padding
    /// </summary>
    private const int iBORDER = 6;
    /// <summary>
    /// Button width
    /// </summary>
    private const int iBUTTON_WIDTH = 198; 
    /// <summary>
    /// Status spacing
    /// </summary>
    private const int iSTATUS_SPACING = 4;
     
    /// <summary>
    /// Used to identify different use of the Seetings button area, such as when different coloring is needed.
    /// </summary>
    public enum ButtonAreaStyle { ScanIdle,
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
                                  Sample
				 };

    #endregion

    #region General Thread Methods

    /// <summary>
    /// ImageAddressArea constructor
    /// </summary> 
    public ImageAddressArea( Control a_controlParent, int a_iMinLocationY)
    {
      Color colorInvisible = Color.Transparent;

      m_controlParent    = a_controlParent;
      m_iMinLocationY    = a_iMinLocationY;

      // Both fonts take the current font family from Settings. RefreshText rebuilds the label
      // font, so a later font change reaches the captions, but the button font is set only here.
      m_IAButtonFont  = new Font( Settings.GetCurrentFont(), 11.0f, FontStyle.Bold );
      m_IALabelFont  =  new Font( Settings.GetCurrentFont(), 16.0f, FontStyle.Bold );
     
      if( m_pictureboxBack == null)
      {
        m_pictureboxBack              = new System.Windows.Forms.PictureBox();
        m_pictureboxBack.Visible      = false;
        // The background box is placed in parent coordinates at m_iMinLocationY. Its width is
        // inset by one left border and by m_iBorderRight, which is four right borders.
        m_pictureboxBack.Location     = new Point( m_iBorderLeft, m_iMinLocationY );
        m_pictureboxBack.Width        = m_controlParent.Width - m_iBorderLeft - m_iBorderRight;
        // This fixed height of 120 becomes the area's reported height through m_iButtonHeight and
        // AreaHeight.
        m_pictureboxBack.Height       = 120;
        m_pictureboxBack.BackColor    = Utils.colorMID_BACKGROUND;
        Utils.UseParent( ref m_pictureboxBack, this );
        m_controlParent.Controls.Add( m_pictureboxBack );
        m_pictureboxBack.BringToFront();
      }

      m_iButtonHeight            = m_pictureboxBack.Height;
      m_strResource              = "IAArea.";
      
      m_rectSelectArea           = new Rectangle();

      Utils.DrawFrame( ref m_pictureboxBack, m_strResource, ref m_rectSelectArea );

      // The batch caption is anchored to the bottom of the background box. It must be laid out
      // before the buttons, because their vertical position is computed from its Top.
      m_labelBatch                  = Utils.CreateLabel( this );
      m_labelBatch.Visible          = false;
      m_labelBatch.Text             = ResourceString.LoadStr( "BATCH_COUNT" );
      m_labelBatch.Font             = m_IALabelFont;
      Size size                     = Utils.GetTextSize( m_labelBatch );

      m_labelBatch.Height           = size.Height;
      m_labelBatch.Width            = size.Width + Utils.BorderRight;
      m_labelBatch.Top              = m_pictureboxBack.Bottom - size.Height - Utils.BorderBottom - 2;
      m_labelBatch.Left             = m_pictureboxBack.Left + Utils.BorderLeft + 2;
      m_labelBatch.BackColor        = Utils.colorMID_BACKGROUND;
      m_labelBatch.ForeColor        = Utils.colorMID_TEXT;
      m_controlParent.Controls.Add( m_labelBatch );
      m_labelBatch.BringToFront();

      m_labelBatchNumber                  = Utils.CreateLabel( this );
      m_labelBatchNumber.Visible          = false;
      m_labelBatchNumber.Text             = "0";
      m_labelBatch.Font                   = m_IALabelFont;
      size                                = Utils.GetTextSize( m_labelBatchNumber );
      m_labelBatchNumber.Height           = size.Height;
      // The width fits ten copies of the measured "0", which is enough for the ten digits of the
      // largest UInt32 count, 4294967295.
      m_labelBatchNumber.Width            = size.Width * 10 + Utils.BorderRight;
      m_labelBatchNumber.Top              = m_labelBatch.Top;
      m_labelBatchNumber.Left             = m_labelBatch.Right + Utils.BorderLeft;
      m_labelBatchNumber.BackColor        = Utils.colorMID_BACKGROUND;
      m_labelBatchNumber.ForeColor        = Utils.colorMID_TEXT;
      m_controlParent.Controls.Add( m_labelBatchNumber );
      m_labelBatchNumber.BringToFront();

      //
      // Create the Image Address buttons
      //
      m_iButtonWidth = (m_pictureboxBack.Width - Utils.BorderLeft * 4) / 4;

      int curPositionToAssignX;

      m_buttonA              = new PictureButton();
      m_buttonA.Visible      = false;
      // Each button is parented to m_controlParent, so it appears on the parent and not inside
      // this control.
      m_buttonA.Parent       = m_controlParent;
      m_buttonA.ForeColor    = Utils.colorMID_TEXT;    
      m_buttonA.Text         = "A";
      m_buttonA.Font         = m_IAButtonFont;
      m_buttonA.Width        = m_iButtonWidth;
      m_buttonA.BackgroundImage = Utils.GetGraphic( "IAButtons.IAButtonUp.png" );
      m_buttonA.PressedImage    = Utils.GetGraphic( "IAButtons.IAButtonDown.png" );
      curPositionToAssignX      = m_iBorderLeft + Utils.BorderLeft;
      // All four buttons share this Y, which puts their bottom edge BorderTop above the batch
      // caption.
      int curPositionToAssignY = m_labelBatch.Top - Utils.BorderTop - m_buttonA.BackgroundImage.Height;
      m_buttonA.Bounds       = new Rectangle( curPositionToAssignX, curPositionToAssignY, m_buttonA.BackgroundImage.Width, m_buttonA.BackgroundImage.Height );
      // All four buttons share one OnClick handler, which tells them apart by comparing the sender
      // with each button field.
      m_buttonA.Click       += new System.EventHandler( OnClick );
      m_buttonA.BringToFront();

      // X advances after each button, so B, C and D each sit one step to the right of the previous
      // button.
      curPositionToAssignX   += m_iButtonWidth;

      m_labelA                  = Utils.CreateLabel( this );
      m_labelA.Visible          = false;
      m_labelA.Font             = m_IALabelFont;
      m_labelA.Text             = ResourceString.LoadStr("IA_FIXED");
      // Captions are centered over the button's horizontal middle, 12 pixels above its top, and
      // RefreshText uses the same rule. This initial text is replaced once SetIAFieldDefinitions
      // runs at the end of the constructor.
      Utils.CenterText( ref m_labelA, (m_buttonA.Left + m_buttonA.Right)/2, m_buttonA.Top - 12);
      m_labelA.BackColor        = Utils.colorMID_BACKGROUND;
      m_labelA.ForeColor        = Utils.colorMID_TEXT;
      m_controlParent.Controls.Add( m_labelA );
      m_labelA.BringToFront();

      m_buttonB              = new PictureButton();    
      m_buttonB.Visible      = false;
      m_buttonB.Parent       = m_controlParent;
      m_buttonB.ForeColor    = Utils.colorMID_TEXT;
      m_buttonB.Text         = "1";
      m_buttonB.Font         = m_IAButtonFont;
      m_buttonB.Width        = m_iButtonWidth;
      m_buttonB.BackgroundImage = Utils.GetGraphic( "IAButtons.IAButtonUp.png" );
      m_buttonB.PressedImage    = Utils.GetGraphic( "IAButtons.IAButtonDown.png" );
      m_buttonB.Bounds       = new Rectangle( curPositionToAssignX, curPositionToAssignY, m_buttonB.BackgroundImage.Width, m_buttonB.BackgroundImage.Height );
      m_buttonB.Click       += new System.EventHandler( OnClick );
      m_buttonB.BringToFront();

      curPositionToAssignX   += m_iButtonWidth;

      m_labelB                  = Utils.CreateLabel( this );
      m_labelB.Visible          = false;
      m_labelB.Font             = m_IALabelFont;
      m_labelB.Text             = ResourceString.LoadStr("IA_LEVEL_3");
      Utils.CenterText( ref m_labelB, (m_buttonB.Left + m_buttonB.Right)/2, m_buttonB.Top - 12);
      m_labelB.BackColor        = Utils.colorMID_BACKGROUND;
      m_labelB.ForeColor        = Utils.colorMID_TEXT;
      m_controlParent.Controls.Add( m_labelB );
      m_labelB.BringToFront();

      m_buttonC              = new PictureButton();
      m_buttonC.Visible      = false;
      m_buttonC.Parent       = m_controlParent;
      m_buttonC.ForeColor    = Utils.colorMID_TEXT;
      m_buttonC.Text         = "0";
      m_buttonC.Font         = m_IAButtonFont;
      m_buttonC.Width        = m_iButtonWidth;
      m_buttonC.BackgroundImage = Utils.GetGraphic( "IAButtons.IAButtonUp.png" );
      m_buttonC.PressedImage    = Utils.GetGraphic( "IAButtons.IAButtonDown.png" );
      m_buttonC.Bounds       = new Rectangle( curPositionToAssignX, curPositionToAssignY, m_buttonC.BackgroundImage.Width, m_buttonC.BackgroundImage.Height );
      m_buttonC.Click       += new System.EventHandler( OnClick );
      m_buttonC.BringToFront();

      curPositionToAssignX   += m_iButtonWidth;
     
      m_labelC                  = Utils.CreateLabel( this );
      m_labelC.Visible          = false;
      m_labelC.Font             = m_IALabelFont;
      m_labelC.Text             = ResourceString.LoadStr("IA_LEVEL_2");
      Utils.CenterText( ref m_labelC, (m_buttonC.Left + m_buttonC.Right)/2, m_buttonC.Top - 12);
      m_labelC.BackColor        = Utils.colorMID_BACKGROUND;
      m_labelC.ForeColor        = Utils.colorMID_TEXT;
      m_controlParent.Controls.Add( m_labelC );
      m_labelC.BringToFront();

      m_buttonD              = new PictureButton();    
      m_buttonD.Visible      = false;
      m_buttonD.Parent       = m_controlParent;
      m_buttonD.ForeColor    = Utils.colorMID_TEXT;
      m_buttonD.Text         = "0";
      m_buttonD.Font         = m_IAButtonFont;
      m_buttonD.Width        = m_iButtonWidth;
      m_buttonD.BackgroundImage = Utils.GetGraphic( "IAButtons.IAButtonUp.png" );
      m_buttonD.PressedImage    = Utils.GetGraphic( "IAButtons.IAButtonDown.png" );
      m_buttonD.Bounds       = new Rectangle( curPositionToAssignX, curPositionToAssignY, m_buttonD.BackgroundImage.Width, m_buttonD.BackgroundImage.Height );
      m_buttonD.Click       += new System.EventHandler( OnClick );
      m_buttonD.BringToFront();

      m_labelD                  = Utils.CreateLabel( this );
      m_labelD.Visible          = false;
      m_labelD.Font             = m_IALabelFont;
      m_labelD.Text             = ResourceString.LoadStr("IA_LEVEL_1");
      Utils.CenterText( ref m_labelD, (m_buttonD.Left + m_buttonD.Right)/2, m_buttonD.Top - 12);
      m_labelD.BackColor        = Utils.colorMID_BACKGROUND;
      m_labelD.ForeColor        = Utils.colorMID_TEXT;
      m_controlParent.Controls.Add( m_labelD );
      m_labelD.BringToFront();    

      // This must come after every button and label exists, because SetIAFieldDefinitions calls
      // RefreshText, which touches all of them.
      SetIAFieldDefinitions( (int)Settings.FieldLevelA, (int)Settings.FieldLevelB, (int)Settings.FieldLevelC, (int)Settings.FieldLevelD );
      // The last argument, 0, means no patch tone plays during construction.
      UpdateIAFields( Settings.NextImageAddress, Settings.BatchCount, Settings.NextImageAddressLevel, 0 );

      // The batch labels stay hidden here even in image-address mode. They appear only through
      // ShowBatchCount or a positive batch passed to UpdateIAFields.
      if( Settings.ImageAddressMode )
      {
        MakeVisible();
      }
      else
      {
        MakeInvisible();
      }
    }//ImageAddressArea()

    /// <summary>
    /// Deconstructor
    /// </summary>
    ~ImageAddressArea()
    {
      // The finalizer goes through the same Dispose override, which leaves the child controls
      // alone when not disposing and then suppresses further finalization.
      Dispose( false );
      
    }  //~ImageAddressArea()

    /// <summary>Dispose Graphic Objects</summary>
    protected override void Dispose( bool disposing )
    {
          if ( disposing )
          {
            // Dispose of GDI+ objects

            if ( m_buttonA != null )
            {
                // Each child is disposed once and its field set to null, so a repeated Dispose
                // skips it. The other methods dereference these fields without checks, so none of
                // them may be called after disposal.
                m_buttonA.Dispose();
                m_buttonA = null;
            }

            // Dispose of GDI+ objects

            if ( m_buttonB != null )
            {
                m_buttonB.Dispose();
                m_buttonB = null;
            }

            // Dispose of GDI+ objects

            if ( m_buttonC != null )
            {
                m_buttonC.Dispose();
                m_buttonC = null;
            }

            // Dispose of GDI+ objects

            if ( m_buttonD != null )
            {
                m_buttonD.Dispose();
                m_buttonD = null;
            }

            // Dispose of GDI+ objects

            if ( m_labelA != null )
            {
                m_labelA.Dispose();
                m_labelA = null;
            }

            // Dispose of GDI+ objects

            if ( m_labelB != null )
            {
                m_labelB.Dispose();
                m_labelB = null;
            }

            // Dispose of GDI+ objects

            if ( m_labelC != null )
            {
                m_labelC.Dispose();
                m_labelC = null;
            }

            // Dispose of GDI+ objects

            if ( m_labelD != null )
            {
                m_labelD.Dispose();
                m_labelD = null;
            }

            // Dispose of GDI+ objects

            if ( m_labelBatch != null )
            {
                m_labelBatch.Dispose();
                m_labelBatch = null;
            }

            if ( m_labelBatchNumber != null )
            {
                m_labelBatchNumber.Dispose();
                m_labelBatchNumber = null;
            }

            if ( m_pictureboxBack != null )
            {
                m_pictureboxBack.Dispose();
                m_pictureboxBack = null;
            }

            if ( m_IAButtonFont != null )
            {
                m_IAButtonFont.Dispose();
                m_IAButtonFont = null;
            }

            if ( m_IALabelFont != null )
            {
                m_IALabelFont.Dispose();
                m_IALabelFont = null;
            }
          }

            // Base disposal runs after the children are released, and SuppressFinalize stops the
            // finalizer from running Dispose again.
            base.Dispose( disposing );

            GC.SuppressFinalize( this );
     }//Dispose()
    
  
    /// <summary>Public, non-static methods</summary>

    // <summary> Display Image Address Area </summary>
    public void MakeVisible()
    {
        // The batch caption and number are not shown here. After MakeInvisible they stay hidden
        // until a positive batch arrives or ShowBatchCount(true) is called.
        m_pictureboxBack.Visible = true;

        m_buttonA.Visible = true;
        m_buttonB.Visible = true;
        m_buttonC.Visible = true;
        m_buttonD.Visible = true;

        m_labelA.Visible = true;
        m_labelB.Visible = true;
        m_labelC.Visible = true;
        m_labelD.Visible = true;

    }//MakeVisible()

    // <summary> Hide Image Address Area </summary>
    public void MakeInvisible()
    {
      m_pictureboxBack.Visible        = false;
      m_labelBatch.Visible            = false;
      m_labelBatchNumber.Visible      = false;
      m_buttonA.Visible               = false;
      m_buttonB.Visible               = false;
      m_buttonC.Visible               = false;
      m_buttonD.Visible               = false;
      m_labelA.Visible                = false;
      m_labelB.Visible                = false;
      m_labelC.Visible                = false;
      m_labelD.Visible                = false;

    }//MakeInvisible()

  /// <summary> Set the UDDS fields on the Immage Address Area </summary>
  public void SetIAFieldDefinitions( int a_fieldA, int a_fieldB, int a_fieldC, int a_fieldD )
  {
  	// Indexes 0 to 3 map to buttons A to D.
  	if ( m_fieldDefinition != null )
     {
       m_fieldDefinition[ 0 ] = a_fieldA;
       m_fieldDefinition[ 1 ] = a_fieldB;
       m_fieldDefinition[ 2 ] = a_fieldC;
       m_fieldDefinition[ 3 ] = a_fieldD;

       // The captions depend on the definitions, so they are redrawn straight away.
       RefreshText();
     }
   }//SetIAFieldDefinitions()

   /// <summary> Set the display text for the Immage Address Area </summary>
   public void RefreshText()
   {
      // A new Font is created on each call so that a changed font family from Settings is applied.
      Font oldLabelFont = m_IALabelFont;
      m_IALabelFont  =  new Font( Settings.GetCurrentFont(), 16.0f, FontStyle.Bold );


      m_labelA.Font    = m_IALabelFont;
      m_labelB.Font    = m_IALabelFont;
      m_labelC.Font    = m_IALabelFont;
      m_labelD.Font    = m_IALabelFont;
      m_labelBatch.Font    = m_IALabelFont;
      m_labelBatchNumber.Font    = m_IALabelFont;

      if ( oldLabelFont != null )
      {
        oldLabelFont.Dispose();
      }

      // Each caption's text comes from its position's definition and is then recentered, because a
      // new text length changes the centered Left.
      m_labelA.Text     = GetTitleFromDefinition( m_fieldDefinition[ 0 ] );
      Utils.CenterText( ref m_labelA, (m_buttonA.Left + m_buttonA.Right) / 2, m_buttonA.Top - 12 );

      m_labelB.Text     = GetTitleFromDefinition( m_fieldDefinition[ 1 ] );
      Utils.CenterText( ref m_labelB, (m_buttonB.Left + m_buttonB.Right) / 2, m_buttonB.Top - 12 );

      m_labelC.Text     = GetTitleFromDefinition( m_fieldDefinition[ 2 ] );
      Utils.CenterText( ref m_labelC, (m_buttonC.Left + m_buttonC.Right) / 2, m_buttonC.Top - 12 );

      m_labelD.Text     = GetTitleFromDefinition( m_fieldDefinition[ 3 ] );
      Utils.CenterText( ref m_labelD, (m_buttonD.Left + m_buttonD.Right) / 2, m_buttonD.Top - 12 );

      // The batch caption is reloaded and remeasured because its resource text length may change.
      // The number label is then realigned to the caption's right edge.
      m_labelBatch.Text = ResourceString.LoadStr("BATCH_COUNT");

      Size size = Utils.GetTextSize( m_labelBatch );
      m_labelBatch.Height = size.Height;
      m_labelBatch.Width  = size.Width + Utils.BorderRight;
      m_labelBatch.Top    = m_pictureboxBack.Bottom - size.Height - Utils.BorderBottom - 2;
      m_labelBatch.Left   = m_pictureboxBack.Left + Utils.BorderLeft + 2;

      size                = Utils.GetTextSize( m_labelBatchNumber );
      m_labelBatchNumber.Height           = size.Height;
      m_labelBatchNumber.Width            = size.Width * 10 + Utils.BorderRight;
      m_labelBatchNumber.Top              = m_labelBatch.Top;
      m_labelBatchNumber.Left             = m_labelBatch.Right + Utils.BorderLeft;     
    }//RefreshText()

    public void ShowBatchCount(bool isEnabled)
    {
      // The caption and the number always toggle together.
      m_labelBatch.Visible = isEnabled;
      m_labelBatchNumber.Visible = isEnabled;
    }//ShowBatchCount()

   /// <summary> UpdateIAFields </summary>     
    
   // Update fields from the server
   public void UpdateIAFields( string a_imageAddress, UInt32 a_batch, UInt32 a_level, UInt32 a_is_patch_confirmation_tone  )
   {
      string imageAddress = a_imageAddress;
      string [] splitImageAddress;
      char[] splitChar = {'.'};

      splitImageAddress = imageAddress.Split( splitChar );

      m_buttonA.UpdateText( splitImageAddress[ 0 ] );
      m_buttonB.UpdateText( splitImageAddress[ 1 ] );
      m_buttonC.UpdateText( splitImageAddress[ 2 ] );
      m_buttonD.UpdateText( splitImageAddress[ 3 ] );

      // All four positions are reset to normal text first, so the level highlighted before loses
      // its selection color.
      m_buttonD.ForeColor    = Utils.colorMID_TEXT;
      m_labelD.ForeColor     = Utils.colorMID_TEXT;

      m_buttonC.ForeColor    = Utils.colorMID_TEXT;
      m_labelC.ForeColor     = Utils.colorMID_TEXT;

      m_buttonB.ForeColor    = Utils.colorMID_TEXT;
      m_labelB.ForeColor     = Utils.colorMID_TEXT;
 
      m_buttonA.ForeColor    = Utils.colorMID_TEXT;
      m_labelA.ForeColor     = Utils.colorMID_TEXT;
      
      // Positions are checked from D back to A and only the first match is highlighted, so if two
      // positions share a definition the rightmost one wins. Example: definitions {0,3,2,1} with
      // a_level 2 highlight C. If nothing matches, no position is highlighted.
      if ( m_fieldDefinition[ 3 ] == a_level )
      {
        m_buttonD.ForeColor    = Utils.colorMID_TEXT_SEL;
        m_labelD.ForeColor     = Utils.colorMID_TEXT_SEL;
      }
      else if ( m_fieldDefinition[ 2 ] == a_level )
      {
        m_buttonC.ForeColor    = Utils.colorMID_TEXT_SEL;
        m_labelC.ForeColor     = Utils.colorMID_TEXT_SEL;
      }
      else if ( m_fieldDefinition[ 1 ] == a_level )
      {
        m_buttonB.ForeColor    = Utils.colorMID_TEXT_SEL;
        m_labelB.ForeColor     = Utils.colorMID_TEXT_SEL;
      }
       else if ( m_fieldDefinition[ 0 ] == a_level )
      {
        m_buttonA.ForeColor    = Utils.colorMID_TEXT_SEL;
        m_labelA.ForeColor     = Utils.colorMID_TEXT_SEL;
      }

      // Only the exact value 1 plays the patch tone; any other value plays nothing.
      if (1 == a_is_patch_confirmation_tone)
      {
        Settings.PlayEvent( Settings.ToneEvent.PatchDetected );
      }

      // A zero batch leaves the earlier number and the labels' visibility unchanged, since nothing
      // here hides them.
      if (a_batch >0)
      {
        m_labelBatchNumber.Text = a_batch.ToString();
        ShowBatchCount(true);
      }
   }//UpdateIAFields()

   /// <summary> Event handlers </summary>

    // <summary> OnClick </summary>
    private void OnClick( object a_objectSender, EventArgs a_eventargs )
    {
      // The activity notification goes out on every click, before the Enabled check, so presses on
      // a disabled area still count as activity.
      Send.ActivityNotification();

      if ( !Enabled )
      {
        return;
      }

      if ( a_objectSender == null )
      {
        return;
      }

      if ( a_objectSender == m_buttonA )
      {
        // A definition of 0 marks a fixed position, whose button sends no increment and plays no
        // tone. Otherwise the definition itself is the level number passed to IncrementIA.
        if ( m_fieldDefinition[ 0 ] != 0 )
        {
          Send.IncrementIA( (UInt32)m_fieldDefinition[ 0 ] );
          Settings.PlayEvent( Settings.ToneEvent.ButtonPress );
        }
      }
       else if ( a_objectSender == m_buttonB )
      {
        if ( m_fieldDefinition[ 1 ] != 0 )
        {
          Send.IncrementIA( (UInt32)m_fieldDefinition[ 1 ] );
          Settings.PlayEvent( Settings.ToneEvent.ButtonPress );
        }
      }
       else if ( a_objectSender == m_buttonC )
      {
        if ( m_fieldDefinition[ 2 ] != 0 )
        {
          Send.IncrementIA( (UInt32)m_fieldDefinition[ 2 ] );
          Settings.PlayEvent( Settings.ToneEvent.ButtonPress );
        }
      }
       else if ( a_objectSender == m_buttonD )
      {
        if ( m_fieldDefinition[ 3 ] != 0 )
        {
          Send.IncrementIA( (UInt32)m_fieldDefinition[ 3 ] );
          Settings.PlayEvent( Settings.ToneEvent.ButtonPress );
        }
      }
    } //OnClick()

    // <summary> Get Level Title From Definition </summary>
    private string GetTitleFromDefinition( int a_level )
    {
      string title;

      // 0 maps to the fixed title, and 1 and 2 map to their level titles. Every other value,
      // including 3, negatives and anything larger, falls through to the level-3 title.
      if( a_level == 0 )
      {
        title =  ResourceString.LoadStr( "IA_FIXED" );
      }
      else if( 1 == a_level )
      {
        title =  ResourceString.LoadStr( "IA_LEVEL_1" );
      }
      else if( 2 == a_level )
      {
        title =  ResourceString.LoadStr( "IA_LEVEL_2" );
      }
      else
      {
        title =  ResourceString.LoadStr( "IA_LEVEL_3" );
      }

       return title;
    } //GetTitleFromDefinition()

    #endregion

    #region Properties

    // <summary> AreaHeight </summary>
    public Int32 AreaHeight
    {
      get
      {
        // This reports the background box height, 120, not the height of the button images.
        return m_iButtonHeight;
      }
    } //AreaHeight

    #endregion

    #region Private Members

    //
    // Private member variables
    //

    int m_iBorderLeft     = Utils.BorderLeft;
    /// <summary>
    /// Four right borders of padding, used only to narrow the background box.
    /// </summary>
    int m_iBorderRight    = 4 * Utils.BorderRight;
    int m_iBorderTop      = Utils.BorderTop;
    int m_iBorderBottom   = Utils.BorderBottom;

    Control m_controlParent;

    PictureBox m_pictureboxBack;
    /// <summary>
    /// Passed by reference to Utils.DrawFrame in the constructor.
    /// </summary>
    Rectangle m_rectSelectArea;
    PictureButton m_buttonA;
    PictureButton m_buttonB;
    PictureButton m_buttonC;
    PictureButton m_buttonD;

    /// <summary>
    /// The Y of the background box's top edge, in parent coordinates.
    /// </summary>
    int       m_iMinLocationY;
    int       m_iButtonWidth;
    int       m_iButtonHeight;

    /// <summary>
    /// Per-position level definitions for A to D, shared by RefreshText, UpdateIAFields and
    /// OnClick, where 0 means fixed.
    /// </summary>
    int[]     m_fieldDefinition  = new int[4];

    Font       m_IAButtonFont;
    Font       m_IALabelFont;

    /// <summary>
    /// The resource prefix handed to Utils.DrawFrame.
    /// </summary>
    string     m_strResource;
    Label      m_labelA;
    Label      m_labelB;
    Label      m_labelC;
    Label      m_labelD;
    Label      m_labelBatch;
    Label      m_labelBatchNumber;
 
    #endregion
  }//ImageAddressArea
}
