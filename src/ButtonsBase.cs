/*
 * Puts one picture button on a parent control for the Buttons class. Create loads the up, down
 * and optional highlight graphics from the given assembly's manifest resources under
 * GraphicPrefix, scales them by ScaleNumerator / ScaleDenominator and shows the up graphic in a
 * PictureBox that Utils.UseParent moves to the top-level form, so Location is a position on that
 * form. A press (mouse down, then mouse up) inside the touch area shows the down graphic and
 * raises Click with this object as sender. Presses are taken from the form's message loop, so a
 * press on a label lying over the area counts too, as on the device's touch screen: the touch area
 * is the picture itself until SetTouchArea gives a rectangle in parent coordinates.
 * SetKeyEvent raises Click for one key going down or up on a control's form, also taken from the
 * message loop; the highlight key only reaches a highlighted button. Hidden or disabled buttons
 * ignore both. SetLabelGraphic draws an icon and a status overlay inside the button's square,
 * inset by BorderButtonGraphic.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace WildfireOcpGui {
  public class ButtonsBase : IDisposable {

    public delegate void EventHandler( object sender, System.EventArgs e );

    /// <summary>
    ///   Raised with this object as sender for a touch or the registered key.
    /// </summary>
    public event EventHandler Click;

    /// <constructor>
    protected ButtonsBase( Assembly a_assembly, Control a_controlParent ) {
      m_assembly = a_assembly;
      m_controlParent = a_controlParent;
    }

    #region Properties set by the derived class before Create

    /// <summary>
    ///   Inset of the label graphic inside the button's square, in unscaled pixels.
    /// </summary>
    protected int BorderButtonGraphic {
      get { return m_iBorderButtonGraphic; }
      set { m_iBorderButtonGraphic = value; }
    }

    /// <summary>
    ///   A key registered through SetKeyEvent that equals this one only reaches a highlighted button.
    /// </summary>
    protected Keys HighlightKey {
      get { return m_keysHighlight; }
      set { m_keysHighlight = value; }
    }

    /// <summary>
    ///   Kept for the derived class; no caller puts text on a button, so nothing draws with it.
    /// </summary>
    protected Color TextColor {
      get { return m_colorText; }
      set { m_colorText = value; }
    }

    /// <summary>
    ///   Kept for the derived class, like TextColor.
    /// </summary>
    protected int TextPointSize {
      get { return m_iTextPointSize; }
      set { m_iTextPointSize = value; }
    }

    protected int ScaleNumerator {
      get { return m_iScaleNumerator; }
      set { m_iScaleNumerator = value; }
    }

    protected int ScaleDenominator {
      get { return m_iScaleDenominator; }
      set { m_iScaleDenominator = value; }
    }

    /// <summary>
    ///   Resource name prefix; the graphic name is appended directly, so it ends with a dot.
    /// </summary>
    protected string GraphicPrefix {
      get { return m_strGraphicPrefix; }
      set { m_strGraphicPrefix = value; }
    }

    #endregion

    /// <summary>
    ///   Loads the graphics and shows the up graphic at (a_iOffsetX, a_iOffsetY) inside the parent.
    ///   A graphic that cannot be loaded is left out, as with Utils.GetGraphic; without an up
    ///   graphic the picture is empty and Width and Height are 0.
    /// </summary>
    protected void Create( string a_strGraphicUp, string a_strGraphicDown, string a_strGraphicHighlightUp, string a_strGraphicHighlightDown, int a_iOffsetX, int a_iOffsetY ) {
      m_bitmapUp = LoadGraphic( a_strGraphicUp );
      m_bitmapDown = LoadGraphic( a_strGraphicDown );
      m_bitmapHighlightUp = LoadGraphic( a_strGraphicHighlightUp );
      m_bitmapHighlightDown = LoadGraphic( a_strGraphicHighlightDown );

      m_picturebox = new PictureBox();
      m_picturebox.Left = a_iOffsetX;
      m_picturebox.Top = a_iOffsetY;
      m_picturebox.Width = Width;
      m_picturebox.Height = Height;
      m_picturebox.BackColor = m_controlParent.BackColor;
      Utils.UseParent( ref m_picturebox, m_controlParent );
      ShowGraphic();

      m_touchfilter = new TouchFilter( this );
      Application.AddMessageFilter( m_touchfilter );
    }

    #region Key events

    /// <summary>
    ///   Raises Click when a_keys is released on a_control.
    /// </summary>
    public void SetKeyEvent( Control a_control, Keys a_keys ) {
      SetKeyEvent( a_control, a_keys, true );
    }

    /// <summary>
    ///   Raises Click when a_keys goes up (a_blKeyUp true) or down on a_control's form. Any earlier
    ///   registration of this button is removed first. The key is taken from the message loop
    ///   (see TouchFilter), whichever control of that form has the focus: the form's own KeyDown
    ///   and KeyUp miss every key once a child has the focus, and the arrow keys always, which the
    ///   form spends on moving the focus.
    /// </summary>
    public void SetKeyEvent( Control a_control, Keys a_keys, bool a_blKeyUp ) {
      ClearKeyEvent();
      if ( a_control == null )
        return;
      m_controlKey = a_control;
      m_keys = a_keys;
      m_blKeyUp = a_blKeyUp;
    }

    public void ClearKeyEvent() {
      m_controlKey = null;
    }

    #endregion

    #region Public properties

    /// <summary>
    ///   Position of the graphic on the top-level form (see Utils.UseParent).
    /// </summary>
    public Point Location {
      get {
        if ( m_picturebox == null )
          return new Point( 0, 0 );
        return m_picturebox.Location;
      }
      set {
        if ( m_picturebox != null )
          m_picturebox.Location = value;
      }
    }

    public int Width {
      get { return ( m_bitmapUp == null ) ? 0 : m_bitmapUp.Width; }
    }

    public int Height {
      get { return ( m_bitmapUp == null ) ? 0 : m_bitmapUp.Height; }
    }

    public bool Visible {
      set {
        m_blVisible = value;
        if ( m_picturebox != null )
          m_picturebox.Visible = value;
      }
    }

    /// <summary>
    ///   Shows the highlight graphics, when there are any, and lets the highlight key through.
    /// </summary>
    public bool Highlighted {
      get { return m_blHighlighted; }
      set {
        if ( m_blHighlighted == value )
          return;
        m_blHighlighted = value;
        ShowGraphic();
      }
    }

    public bool Disabled {
      set { m_blDisabled = value; }
    }

    #endregion

    /// <summary>
    ///   Sets the touch area in coordinates of the parent given to the constructor. It is checked
    ///   when the press arrives, so the parent may move afterwards.
    /// </summary>
    public void SetTouchArea( int a_iX, int a_iY, int a_iWidth, int a_iHeight ) {
      m_rectTouch = new Rectangle( a_iX, a_iY, a_iWidth, a_iHeight );
      m_blTouchArea = true;
    }

    /// <summary>
    ///   Replaces the icon and the status overlay drawn in the button's square. A name that cannot
    ///   be loaded (null, "" or a bare prefix such as "Selection.") draws nothing.
    /// </summary>
    public void SetLabelGraphic( string a_strGraphic, string a_strStatus ) {
      // Rows call this on every redraw; unchanged names keep the picture as it is.
      if ( a_strGraphic == m_strLabelGraphic && a_strStatus == m_strLabelStatus )
        return;
      m_strLabelGraphic = a_strGraphic;
      m_strLabelStatus = a_strStatus;

      if ( m_bitmapLabel != null ) {
        m_bitmapLabel.Dispose();
        m_bitmapLabel = null;
      }
      if ( m_bitmapStatus != null ) {
        m_bitmapStatus.Dispose();
        m_bitmapStatus = null;
      }
      m_bitmapLabel = LoadGraphic( a_strGraphic );
      m_bitmapStatus = LoadGraphic( a_strStatus );
      ShowGraphic();
    }

    #region Dispose

    public void Dispose() {
      Dispose( true );
      GC.SuppressFinalize( this );
    }

    /// <summary>
    ///   Only a true argument touches controls and bitmaps; the finalizer of Buttons passes false.
    ///   Fields are set to null, so a second call does nothing.
    /// </summary>
    protected virtual void Dispose( bool a_blDisposing ) {
      if ( a_blDisposing ) {
        ClearKeyEvent();
        if ( m_touchfilter != null ) {
          Application.RemoveMessageFilter( m_touchfilter );
          m_touchfilter = null;
        }
        m_controlParent = null;
        if ( m_picturebox != null ) {
          m_picturebox.Image = null;
          m_picturebox.Parent = null;
          m_picturebox.Dispose();
          m_picturebox = null;
        }
        DisposeBitmap( ref m_bitmapShown );
        DisposeBitmap( ref m_bitmapUp );
        DisposeBitmap( ref m_bitmapDown );
        DisposeBitmap( ref m_bitmapHighlightUp );
        DisposeBitmap( ref m_bitmapHighlightDown );
        DisposeBitmap( ref m_bitmapLabel );
        DisposeBitmap( ref m_bitmapStatus );
      }
    }

    private static void DisposeBitmap( ref Bitmap a_bitmap ) {
      if ( a_bitmap != null ) {
        a_bitmap.Dispose();
        a_bitmap = null;
      }
    }

    #endregion

    #region Private helpers and handlers

    /// <summary>
    ///   Loads a graphic the way Utils.GetGraphic does, but from this object's assembly and prefix,
    ///   and scales it. Returns null when the name is null or empty or no such resource exists.
    /// </summary>
    private Bitmap LoadGraphic( string a_strGraphic ) {
      if ( a_strGraphic == null || a_strGraphic == "" )
        return null;
      Stream stream = m_assembly.GetManifestResourceStream( m_strGraphicPrefix + a_strGraphic );
      if ( stream == null )
        return null;

      Bitmap bitmap;
      using ( Bitmap bitmapStream = new Bitmap( stream ) ) {
        if ( m_iScaleNumerator == m_iScaleDenominator ) {
          // A copy, so the result does not depend on the stream closed below.
          bitmap = new Bitmap( bitmapStream );
        }
        else {
          // Example: 40 * 3 / 4 = 30. A side never shrinks below one pixel.
          int iWidth = Math.Max( 1, bitmapStream.Width * m_iScaleNumerator / m_iScaleDenominator );
          int iHeight = Math.Max( 1, bitmapStream.Height * m_iScaleNumerator / m_iScaleDenominator );
          bitmap = new Bitmap( iWidth, iHeight );
          using ( Graphics graphics = Graphics.FromImage( bitmap ) )
            graphics.DrawImage( bitmapStream, 0, 0, iWidth, iHeight );
        }
      }
      stream.Close();
      return bitmap;
    }

    /// <summary>
    ///   Shows the graphic for the current state: highlight graphics when highlighted and loaded,
    ///   the down graphic while pressed, else the up graphic; then the icon and the status overlay
    ///   on top, in the square inset by the scaled BorderButtonGraphic.
    /// </summary>
    private void ShowGraphic() {
      if ( m_picturebox == null )
        return;

      Bitmap bitmapState = m_bitmapUp;
      if ( m_blPressed && m_bitmapDown != null )
        bitmapState = m_bitmapDown;
      if ( m_blHighlighted ) {
        if ( m_blPressed && m_bitmapHighlightDown != null )
          bitmapState = m_bitmapHighlightDown;
        else if ( !m_blPressed && m_bitmapHighlightUp != null )
          bitmapState = m_bitmapHighlightUp;
      }

      Bitmap bitmapNew = null;
      if ( bitmapState != null ) {
        bitmapNew = new Bitmap( bitmapState );
        int iBorder = m_iBorderButtonGraphic * m_iScaleNumerator / m_iScaleDenominator;
        Rectangle rectangle = new Rectangle( iBorder, iBorder, bitmapNew.Width - 2 * iBorder, bitmapNew.Height - 2 * iBorder );
        if ( rectangle.Width > 0 && rectangle.Height > 0 ) {
          using ( Graphics graphics = Graphics.FromImage( bitmapNew ) ) {
            if ( m_bitmapLabel != null )
              graphics.DrawImage( m_bitmapLabel, rectangle );
            if ( m_bitmapStatus != null )
              graphics.DrawImage( m_bitmapStatus, rectangle );
          }
        }
      }

      // The old picture is disposed only once the box shows its replacement.
      m_picturebox.Image = bitmapNew;
      if ( m_bitmapShown != null )
        m_bitmapShown.Dispose();
      m_bitmapShown = bitmapNew;
    }

    /// <summary>
    ///   True when a point on the screen lies in the touch area: the picture, or the rectangle
    ///   SetTouchArea gave in coordinates of the parent where it is now.
    /// </summary>
    private bool IsInTouchArea( Point a_pointScreen ) {
      if ( !m_blTouchArea )
        return m_picturebox.ClientRectangle.Contains( m_picturebox.PointToClient( a_pointScreen ) );
      return m_rectTouch.Contains( m_controlParent.PointToClient( a_pointScreen ) );
    }

    /// <summary>
    ///   A picture disposed with its form (a pop-up disposed without Close keeps its buttons)
    ///   leaves the button inert.
    /// </summary>
    private bool IsActive {
      get { return m_picturebox != null && !m_picturebox.IsDisposed && m_blVisible && !m_blDisabled; }
    }

    /// <summary>
    ///   A left button press or release on any control of the form that shows this button.
    /// </summary>
    private void OnTouch( Control a_control, bool a_blDown, Point a_pointScreen ) {
      if ( a_blDown ) {
        if ( !IsActive || a_control.TopLevelControl != m_picturebox.TopLevelControl || !IsInTouchArea( a_pointScreen ) )
          return;
        m_blPressed = true;
        ShowGraphic();
        m_picturebox.Update();
        return;
      }
      if ( !m_blPressed )
        return;
      // The up graphic is back before Click, since a handler may hide or dispose this button.
      m_blPressed = false;
      ShowGraphic();
      if ( IsActive && IsInTouchArea( a_pointScreen ) && Click != null )
        Click( this, new EventArgs() );
    }

    private class TouchFilter : IMessageFilter {
      private const int WM_LBUTTONDOWN = 0x0201;
      private const int WM_LBUTTONUP = 0x0202;
      private const int WM_KEYDOWN = 0x0100;
      private const int WM_KEYUP = 0x0101;
      private ButtonsBase m_buttonsbase;

      public TouchFilter( ButtonsBase a_buttonsbase ) {
        m_buttonsbase = a_buttonsbase;
      }

      public bool PreFilterMessage( ref System.Windows.Forms.Message a_message ) {
        if ( a_message.Msg != WM_LBUTTONDOWN && a_message.Msg != WM_LBUTTONUP && a_message.Msg != WM_KEYDOWN && a_message.Msg != WM_KEYUP )
          return false;
        Control control = Control.FromHandle( a_message.HWnd );
        if ( a_message.Msg == WM_KEYDOWN || a_message.Msg == WM_KEYUP ) {
          m_buttonsbase.OnKey( control, a_message.Msg == WM_KEYUP, (Keys)a_message.WParam.ToInt32() & Keys.KeyCode );
          return false;
        }
        if ( control == null )
          return false;
        // The point comes in the client coordinates of the control under the pen.
        int iParam = a_message.LParam.ToInt32();
        Point point = control.PointToScreen( new Point( (short)( iParam & 0xFFFF ), (short)( iParam >> 16 ) ) );
        m_buttonsbase.OnTouch( control, a_message.Msg == WM_LBUTTONDOWN, point );
        return false;
      }
    }

    /// <summary>
    ///   A key going down or up on the control with the focus (null when none has it). It counts on
    ///   the registered control's form or on the form this button shows on. A pop-up that was hidden
    ///   or closed may keep the focus under Mono without a window manager; its keys count on the
    ///   registered form while that shows, as the device gives the focus back to the form below.
    /// </summary>
    private void OnKey( Control a_control, bool a_blKeyUp, Keys a_keys ) {
      if ( m_controlKey == null || !IsActive || a_keys != m_keys || a_blKeyUp != m_blKeyUp )
        return;
      Control controlFocus = ( a_control == null ) ? null : a_control.TopLevelControl;
      Control controlForm = m_controlKey.TopLevelControl;
      if ( controlFocus != null && controlFocus.Visible ) {
        if ( controlFocus != controlForm && controlFocus != m_picturebox.TopLevelControl )
          return;
      }
      else if ( controlForm == null || !controlForm.Visible )
        return;
      if ( m_keys == m_keysHighlight && !m_blHighlighted )
        return;
      if ( Click != null )
        Click( this, new EventArgs() );
    }

    #endregion

    #region Private data

    private Assembly m_assembly;
    private Control m_controlParent;
    private PictureBox m_picturebox;
    private TouchFilter m_touchfilter;

    private int m_iBorderButtonGraphic = 0;
    private Keys m_keysHighlight = Keys.None;
    private Color m_colorText = Color.Black;
    private int m_iTextPointSize = 0;
    private int m_iScaleNumerator = 1;
    private int m_iScaleDenominator = 1;
    private string m_strGraphicPrefix = "";

    // Scaled graphics; m_bitmapShown is the composed copy the picture box shows.
    private Bitmap m_bitmapUp;
    private Bitmap m_bitmapDown;
    private Bitmap m_bitmapHighlightUp;
    private Bitmap m_bitmapHighlightDown;
    private Bitmap m_bitmapLabel;
    private Bitmap m_bitmapStatus;
    private Bitmap m_bitmapShown;
    private string m_strLabelGraphic;
    private string m_strLabelStatus;

    // Key registration: at most one control and key per button.
    private Control m_controlKey;
    private Keys m_keys = Keys.None;
    private bool m_blKeyUp = true;

    private Rectangle m_rectTouch;
    private bool m_blTouchArea = false;
    private bool m_blVisible = true;
    private bool m_blDisabled = false;
    private bool m_blHighlighted = false;
    private bool m_blPressed = false;

    #endregion
  }
}
