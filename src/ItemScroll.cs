/*
 * Builds and drives a scrolling list of item rows for a touch console. The rows are drawn as
 * picture boxes, Buttons and labels over a framed background picture box. The constructor picks
 * frame resources by style and builds a fixed pool of row controls, one per possible visible row;
 * SetItems then binds a Groups entry list to those rows, offset by the first item in view. Arrow,
 * row, spin and key clicks all end in DoScroll, which moves the highlight, applies the selection
 * rule for the style, redraws rows through DoScrollItem and raises Click and ScrollChange.
 * UpdateView re-lays everything out from the parent size and, by style, shows the general list, a
 * single text line, a min/max spinner or a scan preview. The row lists m_arraylistArea,
 * m_arraylistButtons, m_arraylistDesc, m_arraylistActual and m_arraylistPopUp are parallel, so one
 * index names one visible row in each.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

/**************************************************************************************************\
*
*   CLASS:        ItemScroll
*
*   DESCRIPTION:  This class will display a number of lines — each with a labels and a radio button
*                 (or just plain lables). The user will be able scroll up or down until all lines
*                 have been seen. If they user selects an item with a pop-up then another screen
*                 will appear in front of this one.
*
*   USED IN:      Use directly.
*
\**************************************************************************************************/

namespace WildfireOcpGui
{
/// <summary>
/// Row controls never move; scrolling only changes which item's text and graphics each row shows.
/// The constructor must run before SetItems, and Dispose releases every control and bitmap the
/// object created.
/// </summary>
public class ItemScroll : ScrollManager, System.IDisposable
{
   private const int iBUTTON_OFFSET = 6;                 // Offset of text buttons from the frame.
   private const int iTEXT_OFFSET = 4;                   // Offset of text next to the radio button.
   /// <summary>
   /// Besides its scan-layout role, this value is also the scaled height given to the min, max and
   /// units labels of the range spinner.
   /// </summary>
   private const int iSCAN_TEXT_MIN_HEIGHT = 30;         // Minimum height for the text.
   /// <summary>
   /// In the scan layout the preview is hidden when the select area is narrower than twice this
   /// width, for example under 160 pixels.
   /// </summary>
   private const int iSCAN_IMAGE_MIN_WIDTH = 80;         // Minimum width for the image.

/// <summary>
/// The style chooses the frame resources in the constructor, the selection rule in DoScroll, the
/// row graphics in DoScrollItem and the layout in UpdateView; SetItems replaces it with the style
/// of the groups it is given.
/// </summary>
public enum ItemStyle
{
   Destination,                   // ARP destinations.
   Settings,                      // User settings.
   SettingsNoSelect,              // No selections are possible.
   SettingsJustText,              // No buttons, bigger font, top line only
   SettingsRange,                 // No buttons, bigger font, only visible line is highlighted
   SettingsPopUpRange,            // No buttons, just text with pop-ups; only visible line is highlighted
   SettingsPopUp,                 // User settings with pop-up options.
   SettingsPopUpNoSel,            // Pop-up options with no selections.
   SettingsPopUpSel,              // Pop-up options with only one option active at a time.
   ReviewDestination,             // View list of ARP destinations.
   ReviewSettings,                // View list of various settings.
   Scanning,                      // View a big preview of the scanned image.
   StatusDestination,             // View list of ARP destinations.
   IdleNoSelect,                  // No buttons, top line only
   SpecialMode,                   // Special mode
   GreenPopUp                     // Every item can have a pop-up button
};

   private bool m_blVisible = true;                      // Should be visible.
   private System.Windows.Forms.Control m_controlParent; // Parent of the buttons.
   /// <summary>
   /// Holds the Entries list from the last SetItems call, indexed by absolute item position rather
   /// than by row; it is null when no groups or an empty group was set.
   /// </summary>
   private ArrayList m_arraylistItems;                   // List of groups.
   private int m_iBorderLeft = Utils.BorderLeft;         // Space to the left of the picture box.
   /// <summary>
   /// Four times the standard right border; the Settings family of styles zeroes both borders so
   /// the background spans the parent's width.
   /// </summary>
   private int m_iBorderRight = 4 * Utils.BorderRight;   // Space to the right of the picture box.
   /// <summary>
   /// Set in the constructor from the label's left edge plus the gap between button and label;
   /// UpdateGeneral hides the arrows and track when the arrow column would start left of this.
   /// </summary>
   private int m_iMinArrowOffset;                        // Minimum offset for the buttons.
   private int m_iOffsetBottom;                          // Offset to below the bottom of the frame.
   private PictureBox m_pictureboxBack;                  // Group defined by a group.
   private Buttons m_buttonsUp;                          // Scroll list up.
   private Buttons m_buttonsDown;                        // Scroll list down.
   private Label m_labelFrame;                           // Title for the REVIEW_DESTINATIONS
   private Bitmap m_bitmapHighlight;                     // Highlight connecting area and button.
   /// <summary>
   /// One picture box per row; a row shows m_bitmapHighlight as its image only while it holds the
   /// highlighted item.
   /// </summary>
   private ArrayList m_arraylistArea;                    // Sections that make up the picture box.
   private ArrayList m_arraylistButtons;                 // Vector with buttons in all sections.
   /// <summary>
   /// The upper (or centred) description label of each row, parallel to m_arraylistArea.
   /// </summary>
   private ArrayList m_arraylistDesc;                    // List of selections options descriptions.
   /// <summary>
   /// The lower label of each row that shows the item's Actual value, parallel to m_arraylistArea.
   /// </summary>
   private ArrayList m_arraylistActual;                  // List of current selections for the above.
   private PictureBox m_pictureboxSpin;                  // Region of the spin control.
   private Buttons m_buttonsSpin;                        // Spin buttons.
   private Label m_labelSpin;                            // Spin label.
   private Label m_labelMax;                             // Label of maximum value.
   private Label m_labelMin;                             // Label of minimum value.
   private Label m_labelUnits;                           // Units of value.
   private ItemStyle m_itemstyle;                        // List style.
   private string m_strResource = "";                    // Resource group for the group.
   private string m_strButtons = "";                     // Resource group for the buttons.
   private string m_strUnits = "";                       // Units for the SPINNER.
   private Size m_sizeButton = new Size(0, 0);           // Size of each list button.
   private Size m_sizeArrow = new Size(0, 0);            // Size of the up arrow.
   private PictureBox m_pictureboxScroll;                // Scroll object.
   private Bitmap m_bitmapScrollBack;                    // Scroll background.
   private Bitmap m_bitmapScrollThumb;                   // Scroll thumb.
   /// <summary>
   /// Starts as the border plus the frame graphics' left width and top height; Utils.DrawFrame
   /// rewrites it by reference on each UpdateView, and every later layout step measures from it.
   /// </summary>
   private Rectangle m_rectSelectArea = new Rectangle(0, 0, 0, 0);   // Top visible margin
   /// <summary>
   /// Pop-up markers, one per row, each parented to that row's description label; only created for
   /// the styles that set blIsRadio.
   /// </summary>
   private ArrayList m_arraylistPopUp;                   // List of pop-up pictureboxes.
   private Bitmap m_bitmapPopUp;                         // Rising buton graphic.
   private Bitmap m_bitmapPopUpS;                        // Descending arrow graphic.
   private Label m_labelPage;                            // Page name.
   private Label m_labelSheet;                           // Sheet number.
   private PictureBox m_pictureboxImage;                 // Scan image viewer.
   /// <summary>
   /// CreateScroll caches the index, height and item count it last drew with, and compares them to
   /// decide what to rebuild; the -1 start forces the first composite.
   /// </summary>
   private int m_iScrollIdx = -1;                        // Index of current selected item.
   private int m_iScrollHeight;                          // Scroll height it was created.
   private int m_iScrollItems;                           // Scroll items it was created.
   /// <summary>
   /// True when the thumb computed from track height divided by item count was smaller than its end
   /// caps and was enlarged, which switches CreateScroll to slot-based positioning.
   /// </summary>
   private bool m_blThumbMin;                            // Scroll thumb minimum size.
   private Font m_Font;                                  // Selected font.
   private Font m_fontTitle;                             // Title font.


   /// <summary>
   /// a_iOffsetHeight is the top of the list inside the parent, a_iOffsetBottom the space left
   /// below it, and a_iMaxItems the number of row controls built; that row count is fixed for the
   /// life of the object. a_isTextCentered selects a single centred text line per row instead of a
   /// description line above an actual-value line.
   /// </summary>
   public ItemScroll(Control a_controlParent, int a_iOffsetHeight, int a_iOffsetBottom,
      int a_iMaxItems, ItemStyle a_itemstyle, bool a_isTextCentered)
   {
      PictureBox pictureboxItem = null;
      Buttons    buttonsItem = null;
      Label      labelItem = null;
      int        iX, iY;
      bool        blIsRadio = false;

       m_controlParent = a_controlParent;
       m_itemstyle = a_itemstyle;
       m_iOffsetBottom = a_iOffsetBottom;

      // blIsRadio here means pop-up marker boxes are built for each row; it is cleared again later
      // if either marker bitmap is missing.
      switch (a_itemstyle)
      {
      case ItemStyle.Destination:
        blIsRadio = true;
        m_strButtons = m_strResource = "FrameDestinations.";
        break;

      case ItemStyle.Settings:
        blIsRadio = true;
        m_strResource = "FrameWide.";
        m_strButtons = "FrameSettings.";
        // The Settings family zeroes both borders so the background spans the parent's full client
        // width.
        m_iBorderLeft = m_iBorderRight = 0;
        break;

      case ItemStyle.SettingsNoSelect:
        blIsRadio = true;
        m_strButtons = m_strResource = "FrameSettings.";
        m_iBorderLeft = m_iBorderRight = 0;
        break;

      case ItemStyle.SettingsJustText:
        blIsRadio = true;
        m_strButtons = m_strResource = "FrameSettings.";
        m_iBorderLeft = m_iBorderRight = 0;
        break;

      case ItemStyle.SettingsRange:
        blIsRadio = true;
        m_strButtons = m_strResource = "FrameSettings.";
        m_iBorderLeft = m_iBorderRight = 0;
        break;

      case ItemStyle.SettingsPopUpRange:
        blIsRadio = true;
        m_strResource = "FramePopUp.";
        m_strButtons = "FrameSettings.";
        m_iBorderLeft = m_iBorderRight = 0;
        break;

      case ItemStyle.SettingsPopUp:
        blIsRadio = true;
        m_strResource = "FrameWide.";
        m_strButtons = "FrameSettings.";
        m_iBorderLeft = m_iBorderRight = 0;
        break;

      case ItemStyle.SettingsPopUpNoSel:
        blIsRadio = true;
        m_strResource = "FramePopUp.";
        m_strButtons = "FrameSettings.";
        m_iBorderLeft = m_iBorderRight = 0;
        break;

      case ItemStyle.SettingsPopUpSel:
        blIsRadio = true;
        m_strResource = "FramePopUp.";
        m_strButtons = "FrameSettings.";
        m_iBorderLeft = m_iBorderRight = 0;
        break;

      // The review, status and scan styles share the scanning frame for both frame and buttons and
      // build no pop-up markers.
      case ItemStyle.ReviewDestination:
      case ItemStyle.ReviewSettings:
      case ItemStyle.Scanning:
      case ItemStyle.StatusDestination:
        m_strButtons = m_strResource = "FrameScanning.";
        break;

      // IdleNoSelect and unknown styles return before any control is built, leaving
      // m_pictureboxBack null, so UpdateView and the other layout methods do nothing for them.
      case ItemStyle.IdleNoSelect:
        return;

      case ItemStyle.SpecialMode:
        m_strButtons = m_strResource = "FrameScanning.";
        break;


      case ItemStyle.GreenPopUp:
        blIsRadio = true;
        m_strButtons = m_strResource = "FrameScanning.";
        break;

      default:
        return;
      }


      // Create background picturebox.
      m_pictureboxBack = new PictureBox();
      // The background sits at the left border and at the caller's offset height; its height is
      // set later by UpdateView from the parent.
      m_pictureboxBack.Location = new System.Drawing.Point(m_iBorderLeft, a_iOffsetHeight);
      m_pictureboxBack.Width = a_controlParent.ClientRectangle.Width - m_iBorderLeft -
      m_iBorderRight;
      m_pictureboxBack.BackColor = Utils.colorMID_BACKGROUND;
      Utils.UseParent(ref m_pictureboxBack, a_controlParent);

      // The select area starts inside the standard border, pushed right and down by the widths of
      // the style's left and top frame graphics; a missing graphic adds nothing.
      m_rectSelectArea.X = Utils.BorderLeft;
      m_rectSelectArea.Y = Utils.BorderTop;
      using (Bitmap bitmapImage = Utils.GetGraphic(m_strResource + "FrameLeft.png"))
      if (bitmapImage != null)
         m_rectSelectArea.X += bitmapImage.Width;
      using (Bitmap bitmapImage = Utils.GetGraphic(m_strResource + "FrameTop.png"))
      if (bitmapImage != null)
         m_rectSelectArea.Y += bitmapImage.Height;

      // The scan style builds only the preview image, half the background width, shows an empty
      // page through SetItems and returns; it has no arrows, rows or track.
      if (m_itemstyle == ItemStyle.Scanning)
      {
         m_labelPage = Utils.CreateLabel(m_pictureboxBack, m_rectSelectArea.Left,
            m_rectSelectArea.Top, 1, 1, Utils.colorMID_TEXT);
         m_labelPage.TextAlign = ContentAlignment.TopLeft;
         m_labelSheet = Utils.CreateLabel(m_pictureboxBack, m_rectSelectArea.Left,
            m_rectSelectArea.Top, 1, 1, Utils.colorMID_TEXT);
         m_labelSheet.TextAlign = ContentAlignment.TopLeft;
         m_pictureboxImage = new PictureBox();
         m_pictureboxImage.Left = m_rectSelectArea.Left + m_labelSheet.Width;
         m_pictureboxImage.Top = m_rectSelectArea.Top;
         m_pictureboxImage.Image = null;
         m_pictureboxImage.SizeMode = PictureBoxSizeMode.Normal;
         m_pictureboxImage.Width = m_pictureboxBack.Width / 2;
         m_pictureboxImage.Height = m_pictureboxBack.Height;
         Utils.UseParent(ref m_pictureboxImage, m_pictureboxBack);
         SetItems(0, 0, true, null);
         UpdateView();
         return;
      }

      // Create up arrow - note the location of the buttons is from bottom right of the image.
      using (Bitmap bitmapGraphic = Utils.GetGraphic(m_strButtons + "UpUp.png"))
      if (bitmapGraphic != null)
      {
         // The arrow column is the arrow graphic plus a scaled 8-pixel margin, and it is
         // subtracted from the background width to place both arrows at the right edge.
         m_sizeArrow = bitmapGraphic.Size;
         m_sizeArrow.Width += Utils.ScaleNumber(8);
      }

      // The up arrow sits in the arrow column at the top of the select area; UpdateGeneral later
      // moves the down arrow to line up with the last row.
      m_buttonsUp = new Buttons(m_pictureboxBack, m_strButtons + "UpUp.png",
         m_strButtons + "UpDown.png", m_pictureboxBack.Width - m_sizeArrow.Width,
         m_rectSelectArea.Top);
      m_buttonsUp.Click += new Buttons.EventHandler(OnClick);
      m_buttonsUp.SetKeyEvent(a_controlParent, Utils.Button.Up, false);

      // Create down arrow.
      m_buttonsDown = new Buttons(m_pictureboxBack, m_strButtons + "DownUp.png",
         m_strButtons + "DownDown.png", m_pictureboxBack.Width - m_sizeArrow.Width,
         m_pictureboxBack.Height - m_sizeArrow.Height);
      m_buttonsDown.Click += new Buttons.EventHandler(OnClick);
      m_buttonsDown.SetKeyEvent(a_controlParent, Utils.Button.Down, false);

      // The scroll track fills the gap between the two arrows and is as wide as the thumb's bottom
      // cap; CreateScroll paints its image.
      m_pictureboxScroll = new PictureBox();
      m_pictureboxScroll.Left = m_buttonsUp.Location.X;
      m_pictureboxScroll.Top = m_buttonsUp.Location.Y + m_buttonsUp.Height;
      m_pictureboxScroll.Image = null;
      using (Bitmap bitmapFrame = Utils.GetGraphic(m_strButtons + "ThumbBottom.png"))
      if (bitmapFrame != null)
         m_pictureboxScroll.Width = bitmapFrame.Width;
      m_pictureboxScroll.Height = m_buttonsDown.Location.Y - m_pictureboxScroll.Top;
      m_pictureboxScroll.BackColor = m_pictureboxBack.BackColor;
      Utils.UseParent(ref m_pictureboxScroll, m_pictureboxBack);

      // Create highlight group and buttons.
      m_arraylistArea = new ArrayList();
      m_arraylistButtons = new ArrayList();
      m_arraylistDesc = new ArrayList();
      m_arraylistActual = new ArrayList();

      if (blIsRadio)
      {
         m_arraylistPopUp = new ArrayList();

         m_bitmapPopUpS = Utils.GetGraphic("Frame.PopUpSelect.png");
         // The plain marker is drawn onto a new bitmap pre-filled with the list background, with
         // white used as a colour key, so white pixels in the graphic show the background colour.
         Bitmap bitmapFrame = Utils.GetGraphic("Frame.PopUp.png");
         m_bitmapPopUp = new Bitmap(bitmapFrame.Width, bitmapFrame.Height);
         using (Graphics graphic = Graphics.FromImage(m_bitmapPopUp))
         {
            graphic.FillRectangle(new SolidBrush(Utils.colorMID_BACKGROUND), 0, 0,
               bitmapFrame.Width, bitmapFrame.Height);

            ImageAttributes imageAttributes = new ImageAttributes();
            imageAttributes.SetColorKey(System.Drawing.Color.White,
               System.Drawing.Color.White);
            Rectangle rectangle = new Rectangle(0, 0, m_bitmapPopUp.Width,
               m_bitmapPopUp.Height);
            graphic.DrawImage(bitmapFrame, rectangle, 0, 0, bitmapFrame.Width,
               bitmapFrame.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
         }

         // The selected marker is copied the same way but without a background fill, so its white
         // pixels stay transparent in the new bitmap.
         bitmapFrame.Dispose();
         bitmapFrame = Utils.GetGraphic("Frame.PopUpSelect.png");
         if (m_bitmapPopUpS != null)
            m_bitmapPopUpS.Dispose();
         m_bitmapPopUpS = new Bitmap(bitmapFrame.Width, bitmapFrame.Height);
         using (Graphics graphic = Graphics.FromImage(m_bitmapPopUpS))
         {
            ImageAttributes imageAttributes = new ImageAttributes();
            imageAttributes.SetColorKey(System.Drawing.Color.White,
               System.Drawing.Color.White);
            Rectangle rectangle = new Rectangle(0, 0, m_bitmapPopUpS.Width,
               m_bitmapPopUpS.Height);
            graphic.DrawImage(bitmapFrame, rectangle, 0, 0, bitmapFrame.Width,
               bitmapFrame.Height, System.Drawing.GraphicsUnit.Pixel, imageAttributes);
         }

         bitmapFrame.Dispose();

         if (m_bitmapPopUp == null || m_bitmapPopUpS == null)
            blIsRadio = false;
      }

      // The highlight graphic's size sets the row size; if it cannot be loaded no rows are built
      // and all row lists stay empty.
      m_bitmapHighlight = Utils.GetGraphic("Selection.ItemHighlightLeft.png");
      if (m_bitmapHighlight != null)
      {
         m_sizeButton = m_bitmapHighlight.Size;

         using (Bitmap bitmapFrame = Utils.GetGraphic("Selection.ItemUp.png"))
         {
            // Rows stack at the highlight height, so with a 40-pixel highlight row 2 starts 80
            // pixels below the top of the select area.
            for (int iItemsInView = 0; iItemsInView < a_iMaxItems; iItemsInView++)
            {
               pictureboxItem = new PictureBox();
               pictureboxItem.Left = m_rectSelectArea.Left;
               pictureboxItem.Top = m_rectSelectArea.Top + (m_sizeButton.Height *
                  iItemsInView);
               pictureboxItem.Image = null;
               // Each row ends where the arrow column begins, so a row's touch area never covers
               // the arrows.
               pictureboxItem.Width = m_buttonsUp.Location.X - pictureboxItem.Left;
               pictureboxItem.Height = m_bitmapHighlight.Height;
               pictureboxItem.BackColor = m_pictureboxBack.BackColor;
               Utils.UseParent(ref pictureboxItem, m_pictureboxBack);
               m_arraylistArea.Add(pictureboxItem);

               // Create buttons.
               buttonsItem = new Buttons(pictureboxItem, "Selection.ItemUp.png",
                  "Selection.ItemDown.png", null, null,
                  iBUTTON_OFFSET, (m_bitmapHighlight.Height - bitmapFrame.Height) / 2);
               m_arraylistButtons.Add(buttonsItem);
               buttonsItem.SetTouchArea(0, 0, pictureboxItem.Width, pictureboxItem.Height);
               buttonsItem.Click += new Buttons.EventHandler(OnClick);
               // Every row button registers for the Select key on the parent, so a key press
               // reaches OnClick the same way a touch does.
               buttonsItem.SetKeyEvent(a_controlParent, Utils.Button.Select);

               // Create labels for listed item.
               iX = buttonsItem.Location.X + bitmapFrame.Height + iTEXT_OFFSET;
               iY = (m_bitmapHighlight.Height - (2 * iTEXT_OFFSET)) / 2;
               // In two-line mode the actual label sits at 40 - 4 - 16 = 20 and the description at
               // 4. In centred mode the actual label is hidden and the description is placed at 40
               // / 2 - 2 - 8 = 10.
               if (a_isTextCentered == false)
               {
               labelItem = Utils.CreateLabel(pictureboxItem, iX,
                  m_bitmapHighlight.Height - iTEXT_OFFSET - iY, Utils.iLABEL_FILL, iY,
                  Utils.colorMID_TEXT);
               // The lower label is added first to the actual-value list; it is hidden at creation
               // when ShowAllText is false.
               m_arraylistActual.Add(labelItem);
               labelItem.BringToFront();
               if (ShowAllText() == false)
                  labelItem.Visible = false;
               labelItem = Utils.CreateLabel(pictureboxItem, iX, iTEXT_OFFSET,
                  Utils.iLABEL_FILL, iY, Utils.colorMID_TEXT);
               }
               else
               {
//                MIDDLE ALIGNED
               labelItem = Utils.CreateLabel(pictureboxItem, iX,
                  m_bitmapHighlight.Height - iTEXT_OFFSET - iY, Utils.iLABEL_FILL, iY,
                  Utils.colorMID_TEXT);
               labelItem.Visible = false;
               m_arraylistActual.Add(labelItem);
               labelItem = Utils.CreateLabel(pictureboxItem, iX, m_bitmapHighlight.Height / 2 - 2 - iY/2,
                  Utils.iLABEL_FILL, iY, Utils.colorMID_TEXT);
               }
               // Whichever label was created last in this row is the description label, in both
               // modes.
               m_arraylistDesc.Add(labelItem);
               labelItem.BringToFront();

               // Record the right edge of the label to know the size and position of arrow.
               m_iMinArrowOffset = labelItem.Left + (labelItem.Left - buttonsItem.Location.X);

               // Add pop-up buttons if we are adding them.
               if (blIsRadio == true)
               {
                  // The marker is a child of the description label, right-aligned and centred in
                  // it; DoScrollItem later moves it to just after the measured text.
                  pictureboxItem = new PictureBox();
                  pictureboxItem.Left = labelItem.Width - m_bitmapPopUp.Width;
                  pictureboxItem.Top = (labelItem.Height - m_bitmapPopUp.Height) / 2;
                  pictureboxItem.Image = m_bitmapPopUp;
                  pictureboxItem.Width = m_bitmapPopUp.Width;
                  pictureboxItem.Height = m_bitmapPopUp.Height;
                  pictureboxItem.BackColor = m_pictureboxBack.BackColor;
                  Utils.UseParent(ref pictureboxItem, labelItem);
                  m_arraylistPopUp.Add(pictureboxItem);
               }
            }
         }
      }

      // Create areas outside of buttons.
      m_labelSheet = Utils.CreateLabel(m_pictureboxBack, m_rectSelectArea.Left,
         m_rectSelectArea.Top, 1, 1, Utils.colorMID_TEXT);
      m_labelSheet.TextAlign = ContentAlignment.TopLeft;

      // This sizes the background from the parent, draws the frame and lays out the active layout;
      // that pass also creates the frame title label.
      UpdateView();
   }


   /**************************************************************************************************\
   *
   *   METHOD:       SetItems
   *
   *   INPUTS:       groups - List of available groups to be displayed.
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       void
   *
   *   DESCRIPTION:  This method will take a set of items from a groups and then show them starting
   *                 one group from the top.
   *
   \**************************************************************************************************/

   public void SetItems(Groups a_groups)
   {
      // Binds a group's entries to the rows, restores the group's saved first-in-view and
      // highlight, redraws and raises ScrollChange. Passing null, or a group with no entries,
      // clears the list. The group's ItemStyle replaces the constructor's style, but the frame
      // resources chosen in the constructor stay.
      int         iEntries = 0;
      PictureBox  pictureboxArea;
      Buttons     buttons;
      int         iGroupsFirstInView = 0;
      int         iGroupsHighlight = 0;

      // The old item count is kept so that the parent repaints only when the count changed.
      int nOldCount = NumberItems;

      if (m_itemstyle == ItemStyle.Scanning)
         return;

      // m_labelFrame is created through the frame drawing in UpdateView, so the title is written
      // here before the layout is redone.
      if (m_labelFrame != null)
      {
         if (a_groups != null && a_groups.Title != null)
            m_labelFrame.Text = a_groups.Title;
         else
            m_labelFrame.Text = "";
      }

         if (a_groups != null)
            {
            // A group with null or empty Entries is handled exactly like no group, so the list is
            // emptied.
            if (a_groups.Entries == null || a_groups.Entries.Count < 1)
               a_groups = null;
         }

      if (a_groups != null)
      {
         iGroupsFirstInView = a_groups.FirstInView;
         iGroupsHighlight = a_groups.Highlight;
         // A negative saved position is replaced by the negated current first index. Once
         // UpdateView has resolved a real position, that position is written back into the group
         // further down.
         if (iGroupsFirstInView < 0)
            iGroupsFirstInView = -IndexFirstItemInView;

         // Enumerate the entries to get the count.
         iEntries = 0;
         // The entries are counted by enumeration and checked against Count; on a mismatch the
         // method returns before changing any state.
         foreach (Items items in a_groups.Entries)
            iEntries++;
         if (iEntries != a_groups.Entries.Count)
         {
            // ERROR: This should never happen.
            return;
         }
      }

      // Start at the begining.
      if (a_groups != null)
      {
         m_arraylistItems = a_groups.Entries;
         // Taking the group's style here means UpdateView below can switch to the range or text
         // layout for this group.
         m_itemstyle = a_groups.ItemStyle;
      }
      else
      {
         m_arraylistItems = null;
         m_strUnits = "";
      }

      // De-highlight the previously displayed item.
      if (IndexViewedHighlight >= 0 && m_arraylistArea != null && m_arraylistArea.Count > 0)
      {
         pictureboxArea = m_arraylistArea[IndexViewedHighlight] as PictureBox;
         if (pictureboxArea != null && pictureboxArea.Image != null)
         {
            pictureboxArea.Image = null;
            pictureboxArea.Update();
         }

         buttons = m_arraylistButtons[IndexViewedHighlight] as Buttons;
         if (buttons != null)
            buttons.Highlighted = false;
         }

      // Clear indicies to let things show from the start.
      Clear();

      // Setup the count of items.
      NumberItems = iEntries;

      // Indicate this is the items first first displayed part of list.
      IndexFirstItemInView = iGroupsFirstInView;

      // Let the group know which was selected last time.
      IndexHighlightedItem = iGroupsHighlight;

      // UpdateView re-lays out for the new count, and its layout methods call DoScroll, which
      // draws the rows with the new items.
      this.UpdateView();

      // This will be true when the last item is deleted.
      if (a_groups != null && a_groups.FirstInView < 0)
         a_groups.FirstInView = IndexFirstItemInView;

      // The parent repaints only when the count changed and the list no longer fills every row, so
      // areas of rows just hidden are repainted.
      if (nOldCount != NumberItems && NumberItemsInView < MaxItemsInView &&
         m_pictureboxBack != null && m_pictureboxBack.Parent != null)
         m_pictureboxBack.Parent.Update();

      // Tell the parent to handle the scroll.
      if (ScrollChange != null)
         ScrollChange(this, new System.EventArgs());

   }


   /// <summary>
   /// Only acts in the scan style. It sets the page and sheet labels and replaces the preview image
   /// from a file path. The sheet label gets a front or back suffix only for sheet numbers above
   /// zero.
   /// </summary>
   public void SetItems(int a_iPage, int a_iSheet, bool a_blFront, string a_strImage)
   {
      string strSheet;
      Image imageOld = null;
      Bitmap bitmapNew = null;

      if (m_itemstyle != ItemStyle.Scanning)
         return;

      if (m_labelPage != null)
      {
         m_labelPage.Text = "TEXT_PAGE_WPARM";
         m_labelPage.Update();
      }
      if (m_labelSheet != null)
      {
         strSheet = "TEXT_SHEET_WPARM";
         if (a_iSheet > 0)
         {
            if (a_blFront == true)
               strSheet += "TEXT_FRONT";
            else
               strSheet += "TEXT_BACK";
         }

         m_labelSheet.Text = strSheet;
         m_labelSheet.Update();
      }

      if (m_pictureboxImage != null)
      {
         imageOld = m_pictureboxImage.Image;
         // A null path clears the preview; the previous image is still disposed below.
         if (a_strImage == null)
         {
            m_pictureboxImage.Image = null;
         }
         else
         {
            try
            {
               // The file is decoded into a temporary bitmap and copied, so only the copy is kept
               // and the file-backed bitmap is disposed at once. Any load failure leaves an empty
               // preview instead of throwing.
               using (Bitmap bitmapScan = new Bitmap(a_strImage))
               {
                  bitmapNew = new Bitmap(bitmapScan);
               }
            }
            catch
            {
               bitmapNew = null;
            }
            m_pictureboxImage.Image = bitmapNew;
            m_pictureboxImage.Update();
         }
         // The old image is disposed only after the picture box holds its replacement, so the box
         // never shows a disposed image.
         if (imageOld != null)
            imageOld.Dispose();
      }
   }

   /**************************************************************************************************\
   *
   *   METHOD:       Next
   *
   *   INPUTS:       void
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       bool                  - Indicates if the click was consumed.
   *
   *   DESCRIPTION:  This method will move the highlight the next item in a list.
   *
   \**************************************************************************************************/

   public bool Next()
   {
      // At the end of the list, don't consume click.
      if (IndexHighlightedItem + 1 == NumberItems)
         return false;
      // When the highlight is on the last item, false is returned so the caller can use the press
      // elsewhere; otherwise the list moves down one with selection, so the style's selection rule
      // runs on the newly highlighted item.
      DoScroll(1, true);
      // Click was consumed.
      return true;
   }


   /**************************************************************************************************\
   *
   *   EVENT:        Click
   *
   *   DESCRIPTION:  This event will get triggered when the user clicks on some a group or item from
   *                 the list.
   *
   \**************************************************************************************************/

   public event System.EventHandler Click;
   /// <summary>
   /// ScrollChange is raised with this list as sender after SetItems and after every click; Click
   /// is raised from DoScroll with the chosen Items as sender.
   /// </summary>
   public event System.EventHandler ScrollChange;


   /**************************************************************************************************\
   *
   *   METHOD:       OnClick
   *
   *   INPUTS:       a_objectSender          - Caller of the this function.
   *                 a_eventargs             - Details of the event.
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       void
   *
   *   DESCRIPTION:  This event will get called when a button is clicked.
   *
   \**************************************************************************************************/

   private void OnClick(object a_objectSender, System.EventArgs a_eventargs)
   {
      // Activity is reported on every click, even one whose sender is null or matches no control.
      Send.ActivityNotification();
      if (a_objectSender == null)
         return;

      // The arrows move the list by one without selecting. In the range styles DoScroll negates
      // the step, so the up arrow moves toward the item whose label sits above the spinner.
      if (a_objectSender == m_buttonsUp)
      {
         Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
         DoScroll(-1);
      }
      else if (a_objectSender == m_buttonsDown)
      {
         Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
         DoScroll(1);
      }
      else if (a_objectSender == m_buttonsSpin)
      {
         // A spin button press keeps the position (step 0) but runs the selection rule on the
         // current item.
         Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
         DoScroll(0, true);
      }
      else
      {
         Buttons buttons;
         for (int iIndex = 0; iIndex < m_arraylistArea.Count; iIndex++)
         {
            buttons = m_arraylistButtons[iIndex] as Buttons;
            if (a_objectSender == buttons)
            {
               Settings.PlayEvent(Settings.ToneEvent.ButtonPress);
               // The step is the clicked row minus the highlighted row: clicking row 3 while row 1
               // is highlighted moves by +2 and selects.
               DoScroll(iIndex - IndexViewedHighlight, true);
               break;
            }
         }
      }

      // Notify caller if something was selected.
      if (ScrollChange != null)
         ScrollChange(this, new System.EventArgs());

   }


   /**************************************************************************************************\
   *
   *   METHOD:       OnSizeChanged
   *
   *   INPUTS:       a_objectSender          - Caller of the this function.
   *                 a_eventargs             - Details of the event.
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       void
   *
   *   DESCRIPTION:  This event will get called when the size changes.
   *
   \**************************************************************************************************/

   private void OnSizeChanged(object a_objectSender, System.EventArgs a_eventargs)
   {
      // Any size change re-runs the full layout.
      this.UpdateView();
   }


   /**************************************************************************************************\
   *
   *   METHOD:       CreateScroll
   *
   *   INPUTS:       void.
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       void
   *
   *   DESCRIPTION:  This method is called when the scroll object has either changed size or the
   *                 thumb needs to be moved.
   *
   \**************************************************************************************************/

   private void CreateScroll(int a_iItems, int a_iIdx)
   {
      // Builds the scroll-track image in three cached stages: the background, the thumb and their
      // composite. The background is rebuilt when missing or when the track height changed. The
      // thumb is rebuilt for those reasons or when the item count changed. The composite is
      // redrawn when either was rebuilt or the index moved.
      bool        blRecreateBack;
      bool        blRecreateThumb;
      bool        blRecreateBitmap;
      int         iHeight;
      int         iTop;
      int         iGap;
      int         iMaxGaps;
      Bitmap      bitmapNew;

      // Anything to do?
      blRecreateBack = (m_bitmapScrollBack == null);
      blRecreateThumb = (m_bitmapScrollThumb == null);
      // With no track or a zero-height track, nothing is drawn and the cached state is left
      // untouched.
      if (m_pictureboxScroll == null || m_pictureboxScroll.Height == 0)
         return;
      blRecreateBitmap = (m_pictureboxScroll.Image == null);

      // If the scroll height is different than when the images were made - remake all bitmaps.
      if (m_pictureboxScroll.Height != m_iScrollHeight)
      {
         blRecreateBack = true;
         blRecreateThumb = true;
      }

      // If the numeber of items in the scroll is different than for the thumb then create.
      if (a_iItems != m_iScrollItems)
         blRecreateThumb = true;

      // If the current index of the scrolled up items changes...
         if (blRecreateBack == true || blRecreateThumb == true || a_iIdx != m_iScrollIdx)
            blRecreateBitmap = true;

      // Save current state to know what to look for the next time around.
      m_iScrollHeight = m_pictureboxScroll.Height;
      m_iScrollItems = a_iItems;
      m_iScrollIdx = a_iIdx;

      // Create background.
      if (blRecreateBack == true)
         Utils.CreateImageVertical("Frame.ScrollTop.png", "Frame.ScrollMiddle.png",
            "Frame.ScrollBottom.png", m_pictureboxScroll.Height, ref m_bitmapScrollBack);

      // Create scroll thumb.
      if (blRecreateThumb == true)
      {
         // Thumb height and if it is the minimu size.
         iHeight = m_pictureboxScroll.Height;
         // The thumb gets an equal share of the track per item; with zero items it fills the whole
         // track.
         if (m_iScrollItems > 0)
            iHeight /= m_iScrollItems;

         // Check if button is too small - if so fix it.
         m_blThumbMin = false;
         using (Bitmap bitmapTop = Utils.GetGraphic(m_strButtons + "ThumbTop.png"))
         using (Bitmap bitmapBottom = Utils.GetGraphic(m_strButtons + "ThumbBottom.png"))
         {
            // The minimum thumb is the height of its two end caps; if either cap graphic is
            // missing, the minimum is the full track height.
            iMaxGaps = m_pictureboxScroll.Height;
            if (bitmapTop != null && bitmapBottom != null)
               iMaxGaps = bitmapTop.Height + bitmapBottom.Height;
         }
          // For example, a 200-pixel track with 50 items gives 4 pixels, below caps of 10 + 10, so
          // the thumb becomes 20 pixels and slot positioning is used.
          if (iHeight < iMaxGaps)
          {
             iHeight = iMaxGaps;
             m_blThumbMin = true;
          }

         Utils.CreateImageVertical(m_strButtons + "ThumbTop.png",
            m_strButtons + "ThumbMiddle.png", m_strButtons + "ThumbBottom.png", iHeight,
            ref m_bitmapScrollThumb);
      }

      // If moar thamb is actually displayed - paste it ontop of the background.
      if (blRecreateBitmap == true && m_bitmapScrollBack != null &&
         m_bitmapScrollThumb != null)
      {
         iHeight = m_bitmapScrollThumb.Height;
         // Normally the thumb top is index times thumb height: with 10 items on a 200-pixel track
         // the thumb is 20 pixels, and index 3 puts it at 60.
         iTop = a_iIdx * iHeight;
         if (m_blThumbMin)
         {
            iGap = 0;
            // For a minimum-size thumb the track is split into whole slots. The slot is
            // ceil((index + 1) × slots / items) − 1. With 10 slots and 50 items, index 24 gives
            // 299 / 50 = 5, minus 1, so slot 4 at 80 pixels.
            iMaxGaps = m_pictureboxScroll.Height / iHeight;
            if (m_iScrollItems > 0)
            {
               iGap = a_iIdx + 1;
               iGap *= iMaxGaps;
               iGap += m_iScrollItems - 1;
               iGap /= m_iScrollItems;
               iGap--;
            }

            if (iGap < 0)
               iGap = 0;
            // The last slot is pinned to the bottom, so the final item always shows the thumb
            // flush with the track end. Index 49 gives 549 / 50 = 10, minus 1, so slot 9 and top =
            // 200 − 20 = 180.
            if (iGap >= iMaxGaps - 1)
               iTop = (int)(m_pictureboxScroll.Height - iHeight);
            else
               iTop = ((int)iHeight * iGap);
          }

         bitmapNew = new Bitmap(m_bitmapScrollBack.Width, m_bitmapScrollBack.Height);
         if (bitmapNew == null)
            return;
         using (Graphics graphics = Graphics.FromImage(bitmapNew))
         {
            graphics.DrawImage(m_bitmapScrollBack, 0, 0);
            ImageAttributes imageAttributes = new ImageAttributes();
            // White in the thumb graphic is keyed out, so the track background shows through the
            // thumb's white pixels.
            imageAttributes.SetColorKey(System.Drawing.Color.White,
               System.Drawing.Color.White);
            Rectangle rectangle = new Rectangle(0, iTop, bitmapNew.Width,
               bitmapNew.Height);
            graphics.DrawImage(m_bitmapScrollThumb, rectangle, 0, 0, bitmapNew.Width,
               bitmapNew.Height,
               GraphicsUnit.Pixel, imageAttributes);

            // The previous composite is disposed just before it is replaced, so only one track
            // bitmap is held at a time.
            if (m_pictureboxScroll.Image != null)
               m_pictureboxScroll.Image.Dispose();

            m_pictureboxScroll.Image = bitmapNew;
            m_pictureboxScroll.Update();
         }
      }
   }


   /**************************************************************************************************\
   *
   *   METHOD:       DoScroll
   *
   *   INPUTS:       iPositions              - The amount the list scrolls where -1 is up 1, 0 is up
   *                                           halfway and 1 is down 1.
   *                 iMaxItemsInView         - If > -1 this is how many to fit in view.
   *                 blSelect                - Indicates if the active item should be chosen.
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       void
   *
   *   DESCRIPTION:  This method scrolls through the list by shifting titles (because the position
   *                 of the buttons is fixed).
   *
   \**************************************************************************************************/

   private void DoScroll(int a_iPositions)
   {
      DoScroll(a_iPositions, -1, false);
   }

   /// <summary>
   /// Passes a view capacity without selecting; the layout methods use this to tell the base class
   /// how many rows fit.
   /// </summary>
   private void DoScroll(int a_iPositions, int a_iMaxItemsInView)
   {
      DoScroll(a_iPositions, a_iMaxItemsInView, false);
   }

   /// <summary>
   /// Moves without changing the view capacity, optionally running the selection rule.
   /// </summary>
   private void DoScroll(int a_iPositions, bool a_blSelect)
   {
      DoScroll(a_iPositions, -1, a_blSelect);
   }

   /// <summary>
   /// Moves through the base class's Scroll, then updates the row highlight and the group's saved
   /// position and highlight. With a_blSelect it applies the style's selection rule, then raises
   /// Click and redraws the bound rows or the spinner. a_iMaxItemsInView of -1 keeps the current
   /// capacity.
   /// </summary>
   private void DoScroll(int a_iPositions, int a_iMaxItemsInView, bool a_blSelect)
   {
      bool        blRedo;
      bool        blActivityChange;
      int         iOldViewedHighlight;
      int         iOldHighlightedItem;
      int         iOldFirstItemInView;
      Buttons     buttons;
      PictureBox  pictureboxArea;
      PictureBox  pictureboxPopUp;
      Label       labelDesc;
      Label       labelActual;
      Items       items;
      bool        blShowAllText;
      int         iIndex;
      int         iIndex2;

      // Remember prevoisly highlighted area so it can be un-highlighted - and vica versa.
      iOldViewedHighlight = IndexViewedHighlight;
      iOldHighlightedItem = IndexHighlightedItem;
      iOldFirstItemInView = IndexFirstItemInView;

      blActivityChange = false;

      blShowAllText = ShowAllText();

      // The range styles draw one spinner value instead of rows, so row highlights and the scroll
      // track are skipped for them, and the step is negated to match the spinner's max-above-min
      // layout.
      bool blTopOnly = true;

      if (m_itemstyle == ItemStyle.SettingsPopUpRange || m_itemstyle == ItemStyle.SettingsRange)
      {
         blTopOnly = false;
         a_iPositions = -a_iPositions;
      }

      // Scroll to the right page.
      blRedo = Scroll(a_iPositions, a_iMaxItemsInView);


      // If the view changed...
      if (iOldFirstItemInView != IndexFirstItemInView && m_arraylistItems != null &&
         m_arraylistItems.Count > IndexFirstItemInView)
      {
         items = m_arraylistItems[IndexFirstItemInView] as Items;
         if (items != null && items.Group != null)
            items.Group.FirstInView = IndexFirstItemInView;
      }

      // De-activate old highlighted index.
      if (a_iPositions != 0)
      if (iOldViewedHighlight >= 0 && iOldViewedHighlight != IndexViewedHighlight &&
         m_arraylistArea != null)
      {
            if (blTopOnly)
            {
         pictureboxArea = m_arraylistArea[iOldViewedHighlight] as PictureBox;
         if (pictureboxArea != null && pictureboxArea.Image != null)
         {
            pictureboxArea.Image = null;
            pictureboxArea.Update();
         }
         buttons = m_arraylistButtons[iOldViewedHighlight] as Buttons;
         if (buttons != null)
            buttons.Highlighted = false;
         // Hiding the actual-value label of a row that loses the highlight is what limits the
         // second line to the highlighted row when ShowAllText is false.
         if (blShowAllText == false && m_arraylistActual != null)
         {
            labelActual = m_arraylistActual[iOldViewedHighlight] as Label;
            if (labelActual != null && labelActual.Visible == true)
            {
               labelActual.Visible = false;
               if (pictureboxArea != null)
                  pictureboxArea.Update();
            }
         }
            }
      }
      // The old item's group forgets its highlight; the new highlight is written to the new item's
      // group further down.
      if (iOldHighlightedItem >= 0 && iOldHighlightedItem != IndexHighlightedItem &&
         m_arraylistItems != null && m_arraylistItems.Count > iOldHighlightedItem)
      {
         items = m_arraylistItems[iOldHighlightedItem] as Items;
         if (items != null && items.Group != null)
            items.Group.Highlight = -1;

     }


      // Activate the new highlighted index.
      if (IndexViewedHighlight >= 0 && m_arraylistArea != null && m_arraylistArea.Count > 0)
      {
         if (blTopOnly)
         {
         pictureboxArea = m_arraylistArea[IndexViewedHighlight] as PictureBox;
         // The image is set and the row repainted only when it is not already the highlight, which
         // avoids a repaint on every step 0.
         if (pictureboxArea != null && pictureboxArea.Image != m_bitmapHighlight)
         {
            pictureboxArea.Image = m_bitmapHighlight;
            pictureboxArea.Update();
         }
         buttons = m_arraylistButtons[IndexViewedHighlight] as Buttons;
         if (buttons != null)
            buttons.Highlighted = true;
         if (blShowAllText == false && m_arraylistActual != null)
         {
            labelActual = m_arraylistActual[IndexViewedHighlight] as Label;
            if (labelActual != null && labelActual.Visible == false)
            {
               labelActual.Visible = true;
               labelActual.Update();
            }
         }
         }

         // Enact the selection change.
         if (a_blSelect == true && m_arraylistItems != null)
         {
            // The rule reads the item at the absolute highlighted index, not the row index.
            items = m_arraylistItems[IndexHighlightedItem] as Items;

            if (items != null)
            {
               switch (m_itemstyle)
               {
               // Drive controls (single select only via radio buttons).
               case ItemStyle.StatusDestination:
                  // Status and GreenPopUp items always redraw and notify; the review styles only
                  // notify.
                  blRedo = true;
                  blActivityChange = true;
                  break;
               case ItemStyle.ReviewDestination:
               case ItemStyle.ReviewSettings:
                  blActivityChange = true;
                  break;
               case ItemStyle.Destination:
               case ItemStyle.SettingsPopUpSel:
                  // Destination and SettingsPopUpSel items toggle independently, as a
                  // multi-select. Items with CustomEmail status never toggle but still notify and
                  // redraw.
                  if (items.ProcessingStatus != Items.Status.CustomEmail)
                      items.Selected = !items.Selected;
                  blRedo = true;
                  blActivityChange = true;
                  break;

               // User setting controls (single select only via radio buttons).
               case ItemStyle.Settings:
               case ItemStyle.SettingsRange:
               case ItemStyle.SettingsPopUpRange:
               case ItemStyle.SettingsPopUp:
                  // Radio behaviour: selecting an unselected item clears every item in the list
                  // first, so at most one item stays selected. Re-selecting the selected item
                  // notifies only if it has a pop-up or the style is not plain Settings.
                  if (items.Selected == false)
                  {
                     foreach (Items itemsTemp in m_arraylistItems)
                     {
                        if (itemsTemp != null)
                           itemsTemp.Selected = false;
                     }
                     items.Selected = true;
                     blRedo = true;
                     blActivityChange = true;
                  }
                  else if (items.PopUp == false && m_itemstyle == ItemStyle.Settings)
                  {
                  }
                  else
                  {
                     blActivityChange = true;
                  }
                  break;

               // User setting controls (no selections).
               case ItemStyle.SettingsNoSelect:
               case ItemStyle.SettingsJustText:
               case ItemStyle.SettingsPopUpNoSel:
                  // The no-selection styles notify only for items with a pop-up, so plain items do
                  // nothing when chosen.
                  if (items.PopUp == false)
                     break;
                  blActivityChange = true;
                  break;

            case ItemStyle.GreenPopUp:
             blRedo = true;
             blActivityChange = true;
             break;
               }
            }
         }
      }

      // The group records the highlighted absolute index, so a later SetItems restores the same
      // item.
      if (IndexHighlightedItem >= 0 && m_arraylistItems != null &&
         m_arraylistItems.Count > IndexHighlightedItem)
      {
         items = m_arraylistItems[IndexHighlightedItem] as Items;
         if (items != null && items.Group != null)
            items.Group.Highlight = IndexHighlightedItem;
      }

      // The track is redrawn only in the row layout, using the highlighted item index as the thumb
      // position.
      if (blTopOnly)
         CreateScroll(NumberItems, HighlightedIndex);

      // Notify things that the list item has changed.
      if (Click != null)
      {
         // Click is raised with the highlighted Items as sender. An item with PopUp forces a
         // redraw after the handler returns, so the rows show the item state the handler left.
         if (blActivityChange == true && IndexHighlightedItem >= 0 &&
            m_arraylistItems.Count > 0)
         {
            items = m_arraylistItems[IndexHighlightedItem] as Items;
            Click(items, new System.EventArgs());
            if (items.PopUp == true)
               blRedo = true;
         }
      }

      // Draw items when redo is indicated.
      if (blRedo == true && m_arraylistItems != null)
      {
         if (blTopOnly)
         {
         // Row i shows item IndexFirstItemInView + i: with the first item in view at 5, row 2
         // shows item 7. Rows are redrawn only when there are enough row buttons for every visible
         // item.
         if (m_arraylistButtons.Count >= NumberItemsInView)
         {
            iIndex2 = IndexFirstItemInView;
         for (iIndex = 0; iIndex < NumberItemsInView; iIndex++)
         {
            items = m_arraylistItems[iIndex2] as Items;
            buttons = m_arraylistButtons[iIndex] as Buttons;
            labelDesc = m_arraylistDesc[iIndex] as Label;
            labelActual = m_arraylistActual[iIndex] as Label;
            pictureboxPopUp = null;
            if (m_arraylistPopUp != null && m_arraylistPopUp.Count > iIndex)
            {
               pictureboxPopUp = m_arraylistPopUp[iIndex] as PictureBox;
               // The marker's visibility follows the item now bound to this row, so it moves with
               // the text as the list scrolls.
               pictureboxPopUp.Visible = items.PopUp;
            }
            DoScrollItem(items, buttons, labelDesc, labelActual, blShowAllText,
               (iIndex == IndexViewedHighlight), pictureboxPopUp);
               iIndex2++;
            }
         }
            }
         else
         {
               // In the range layout only the spin label is redrawn, showing the item at
               // IndexFirstItemInView as the current value.
               items = m_arraylistItems[IndexFirstItemInView] as Items;
               DoScrollItem(items, m_buttonsSpin, m_labelSpin, null, false, false, null);
         }
      }
      return;
   }


   /**************************************************************************************************\
   *
   *   METHOD:       DoScrollItem
   *
   *   INPUTS:       a_items                 - List item details.
   *                 a_buttons               - Item buttons object.
   *                 a_label1                - Description
   *                 a_label2                - Actual value selected.
   *                 a_blShowAllText         - Indicates both labels need to be visible at all times.
   *                 a_blVisible             - Indicates the second label needs to be visible.
   *                 a_picturebox            - Layout
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       void
   *
   *   DESCRIPTION:  This method set the text and layout based on the something needs to be shown.
   *
   \**************************************************************************************************/

   private void DoScrollItem(Items a_items, Buttons a_buttons, Label a_label1,
      Label a_label2, bool a_blShowAllText, bool a_blVisible, PictureBox a_picturebox)
   {
      // Enabled state is copied only when the description label disagrees with the item. A
      // disabled item has its button and pop-up marker hidden, and its labels disabled.
      if (a_label1.Enabled != a_items.Enabled)
      {
         a_buttons.Disabled = !a_items.Enabled;
         a_buttons.Visible = a_items.Enabled;
         a_label1.Enabled = a_items.Enabled;
         if (a_label2 != null)
            a_label2.Enabled = a_items.Enabled;
         if (a_picturebox != null)
            a_picturebox.Visible = a_items.Enabled;
      }

      // Setup visibility.
      if (a_blShowAllText == false && a_label2 != null)
         a_label2.Visible = a_blVisible;

      if (a_items != null && a_buttons != null)
      {
         bool   blRedraw;
         string strGraphic = "Selection.";           // Changed whether the mouse is over it.
         string strStatus = null;
         Color colorText = Utils.colorMID_TEXT;

         Bitmap bitmapPopUp = null;

         // The graphic beside the text depends on the style. The review styles use the group's
         // list graphic or the item's own graphic. The status style also adds a result icon.
         // Destination-style rows use a check or square. The Settings styles use a filled or empty
         // circle. Every other style shows no graphic.
         switch (m_itemstyle)
         {
         case ItemStyle.ReviewDestination:      // Destinations.
            strGraphic = a_items.Group.GraphicForList;
            break;
         case ItemStyle.ReviewSettings:         // All other cases.
            strGraphic = a_items.Graphic;
            break;
         case ItemStyle.StatusDestination:
            strGraphic = a_items.Group.GraphicForList;
            // None shows no status icon, Success and Cancel have their own icons, and any other
            // status shows the error icon.
            switch (a_items.ProcessingStatus)
            {
            default:
               strStatus = "Groups.ProcessError.png";
               break;
            case Items.Status.Success:
               strStatus = "Groups.ProcessSuccess.png";
               break;
            case Items.Status.Cancel:
               strStatus = "Groups.ProcessCancel.png";
               break;
            case Items.Status.None:
               break;
            }
            break;
         default:
            strGraphic = "";
            break;
         case ItemStyle.Destination:
         case ItemStyle.SettingsPopUpSel:
            if (a_items.ProcessingStatus == Items.Status.CustomEmail)
               {
               strGraphic = "";
               break;
            }

            // A selected item whose selection is enabled gets the check and the selected text
            // colour. An enabled unselected item gets the square. An item whose selection is not
            // enabled keeps only the "Selection." prefix.
            if (a_items.Selected == true && a_items.IsSelectedEnabled)
               {
               strGraphic += "ItemCheck.png";
               colorText = Utils.colorMID_TEXT_SEL;
               }
            else if (a_items.IsSelectedEnabled)
               strGraphic += "ItemSquare.png";
            break;

         case ItemStyle.IdleNoSelect:
            strGraphic += "ItemSquare.png";
            break;

         case ItemStyle.Settings:
         case ItemStyle.SettingsRange:
         case ItemStyle.SettingsPopUpRange:
         case ItemStyle.SettingsPopUp:
            // Settings.
            if (a_items.Selected == true)
            {
               strGraphic += "ItemSelect.png";
               colorText = Utils.colorMID_TEXT_SEL;
            }
            else
            {
               strGraphic += "ItemCircle.png";
            }
            break;
         }

         // Only the Settings, SettingsPopUp and status styles switch to the selected marker for a
         // selected item; the other listed styles always use the plain one, and the rest get none.
         if (a_items.PopUp == true)
         switch (m_itemstyle)
         {
         case ItemStyle.Settings:
         case ItemStyle.SettingsPopUp:
         case ItemStyle.StatusDestination:
            bitmapPopUp = m_bitmapPopUp;
            if (a_items.Selected == true)
               bitmapPopUp = m_bitmapPopUpS;
            break;
         case ItemStyle.Destination:
         case ItemStyle.SettingsNoSelect:
         case ItemStyle.SettingsJustText:
         case ItemStyle.SettingsPopUpNoSel:
         case ItemStyle.SettingsPopUpSel:
         case ItemStyle.IdleNoSelect:
            bitmapPopUp = m_bitmapPopUp;
            break;
         default:
            break;
         }

         // Redraw everything if something changes.
         blRedraw = false;
         // Differences are checked before anything is assigned, so the labels repaint only when
         // text, colour or the marker image actually change.
         if (a_label1.Text != a_items.Description ||
            (a_label2 != null && a_label2.Text != a_items.Actual ||
            (a_label1.ForeColor != colorText ||
            (a_label2 != null && a_label2.ForeColor != colorText ||
            (a_picturebox != null && a_picturebox.Image != bitmapPopUp)))))
         {
            blRedraw = true;
         }

         // Change next to the radio button.
         a_buttons.SetLabelGraphic(strGraphic, strStatus);

         // Set the description label.
         if (a_items.Font != null)
            a_label1.Font = a_items.Font;
         a_label1.Text = a_items.Description;
         a_label1.ForeColor = colorText;

         // Set the actual label.
         if (a_label2 != null)
         {
            if (a_items.Font != null)
               a_label2.Font = a_items.Font;
            a_label2.Text = a_items.Actual;
            // The actual-value label is always drawn in gold, whatever colour the selection gives
            // the description.
            a_label2.ForeColor = Utils.colorGOLD_TEXT;
         }
         
         // Set the pop-up option and show it (if there is one).
         if (a_picturebox != null && bitmapPopUp != null)
         {
            // The marker is moved to just past the measured width of the description text plus a
            // scaled offset, so it follows the text instead of the label's edge.
            a_picturebox.Image = bitmapPopUp;
            a_picturebox.Left = a_label1.Left + Utils.GetTextWidth(a_label1) +
               Utils.ScaleNumber(iTEXT_OFFSET);
         }

         // Redraw if something changed.
         if (blRedraw == true)
         {
            a_label1.Update();
            if (a_label2 != null)
               a_label2.Update();
         }
      }
   }


   /**************************************************************************************************\
   *
   *   METHOD:       ShowAllText
   *
   *   INPUTS:       void
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       bool                    - Indicates if all text needs to be shown or just one.
   *
   *   DESCRIPTION:  This method check the settings to determine if all text needs to be shown.
   *
   \**************************************************************************************************/

   private bool ShowAllText()
   {
      // Dependant upon customer requirement.
      if (Utils.ShowAllText == false)
      {
         // Every path returns true, so callers always receive true and the actual-value labels are
         // never hidden by the highlight logic.
         switch (m_itemstyle)
         {
         case ItemStyle.Destination:
         case ItemStyle.ReviewDestination:
            return true;
         }
      }
      return true;
   }


   /**************************************************************************************************\
   *
   *   METHOD:       UpdateView
   *
   *   INPUTS:       void
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       void
   *
   *   DESCRIPTION:  This method updates sizes of things controlled by the object.
   *
   \**************************************************************************************************/

   public void UpdateView()
   {
      int iWidth;
      int iLabelHeight;

      // A list built for a style that returned early in the constructor has no background and no
      // layout.
      if (m_pictureboxBack == null)
         return;

      // Setup parameters to draw frame.
      m_pictureboxBack.Width = m_pictureboxBack.Parent.ClientRectangle.Width -
         m_iBorderLeft - m_iBorderRight;
      m_pictureboxBack.Height = m_pictureboxBack.Parent.ClientRectangle.Height -
         m_pictureboxBack.Location.Y - m_iOffsetBottom;

      // Display the frame - this gives us the with of the area to highlight.
      Utils.DrawFrame(ref m_pictureboxBack, m_strResource, true, ref m_labelFrame,
         ref m_rectSelectArea);

      if (m_itemstyle == ItemStyle.Scanning)
      {
         // The preview is dropped when the area is under 60 pixels tall or 160 wide, and the text
         // then takes the full width. Otherwise text and preview each get half the width.
         if (m_rectSelectArea.Height < 2 * iSCAN_TEXT_MIN_HEIGHT ||
            m_rectSelectArea.Width < 2 * iSCAN_IMAGE_MIN_WIDTH)
         {
            m_pictureboxImage.Visible = false;
            iWidth = m_rectSelectArea.Width;
         }
         else
         {
            m_pictureboxImage.Visible = true;
            iWidth = m_rectSelectArea.Width / 2;
         }

         // Page and sheet labels normally split the height. Under 60 pixels the sheet label is
         // hidden and the page label takes it all; under 30 the page label is hidden too. For a
         // 100×300 area both labels are 50 tall and 150 wide.
         iLabelHeight = m_rectSelectArea.Height / 2;
         if (m_rectSelectArea.Height < 2 * iSCAN_TEXT_MIN_HEIGHT)
         {
            m_labelSheet.Visible = false;
            iLabelHeight = m_rectSelectArea.Height;
            if (m_rectSelectArea.Height < iSCAN_TEXT_MIN_HEIGHT)
               m_labelPage.Visible = false;
            else
               m_labelPage.Visible = true;
         }
         else
         {
            m_labelPage.Visible = true;
            m_labelSheet.Visible = true;
         }

         if (m_labelPage.Visible == true)
         {
            m_labelPage.Height = iLabelHeight;
            m_labelPage.Width = iWidth;
         }

         if (m_labelSheet.Visible == true)
         {
            m_labelSheet.Top = m_labelPage.Top + m_labelPage.Height;
            m_labelSheet.Height = iLabelHeight;
            m_labelSheet.Width = iWidth;
         }

         if (m_pictureboxImage.Visible == true)
         {
            m_pictureboxImage.Left = m_rectSelectArea.Left + m_labelSheet.Width;
            m_pictureboxImage.Width = iWidth - Utils.ScaleNumber(iTEXT_OFFSET);
            m_pictureboxImage.Height = m_rectSelectArea.Height - Utils.ScaleNumber(iTEXT_OFFSET);
         }
      }
      else
      {
         // The hide calls come before the show call because hiding the general or range layout
         // also hides the up and down arrows, and the layout shown last must decide their final
         // visibility.
         if (m_itemstyle == ItemStyle.SettingsJustText)
         {
            UpdateGeneral(false);
            UpdateRange(false);
            UpdateJustText(true);
         }
         else if (m_itemstyle == ItemStyle.SettingsRange ||
            m_itemstyle == ItemStyle.SettingsPopUpRange)
         {
            UpdateJustText(false);
            UpdateGeneral(false);
            UpdateRange(true);
         }
         else
         {
            UpdateJustText(false);
            UpdateRange(false);
            UpdateGeneral(true);
         }
      }
   }


   /**************************************************************************************************\
   *
   *   METHOD:       UpdateGeneral
   *
   *   INPUTS:       a_blShow                - Indicates if the the area is to be shown.
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       void
   *
   *   DESCRIPTION:  This method update the main part of the list if shown.
   *
   \**************************************************************************************************/

   private void UpdateGeneral(bool a_blShow)
   {
      // Lays out the row list: computes how many rows fit, sets the arrows and track, rebuilds the
      // highlight bitmap to the row width, shows only rows that hold items, places the down arrow
      // and track, and sizes every label to stop before the arrow column.
      int         iWidth;
      int         iLeftOuter;
      int         iTopInner = 0;
      int         iMaxItemsInView = 0;
      int         iRow;
      int         iIndex;
      PictureBox  pictureboxArea;
      Buttons     buttons;
      bool       blVisibleItem;

      // Hiding covers the arrows, track and every row control, including the pop-up markers.
      if (a_blShow == false)
      {
         m_buttonsUp.Visible = false;
         m_buttonsDown.Visible = false;
         m_pictureboxScroll.Visible = false;

         foreach (PictureBox pictureboxItem in m_arraylistArea)
         {
            if (pictureboxItem != null)
               pictureboxItem.Visible = false;
         }
         foreach (Buttons buttonsItem in m_arraylistButtons)
         {
            if (buttonsItem != null)
               buttonsItem.Visible = false;
         }
         foreach (Label labelItem in m_arraylistDesc)
         {
            if (labelItem != null)
               labelItem.Visible = false;
         }
         foreach (Label labelItem in m_arraylistActual)
         {
            if (labelItem != null)
               labelItem.Visible = false;
         }
         if (m_arraylistPopUp != null)
            {
               foreach (PictureBox pictureboxItem in m_arraylistPopUp)
               {
                  if (pictureboxItem != null)
                     pictureboxItem.Visible = false;
                  }
            }
         return;
      }

      // Rows that fit is the select height divided by the row height: a 200-pixel area with
      // 40-pixel rows holds 5, but never more than the row controls built, or DoScroll would
      // find too few rows and draw none.
      if (m_sizeButton.Height != 0)
         iMaxItemsInView = m_rectSelectArea.Height / m_sizeButton.Height;
      if (iMaxItemsInView > m_arraylistArea.Count)
         iMaxItemsInView = m_arraylistArea.Count;

      // Check if the buttons need to be made visible.
      bool blHasItems = (m_arraylistItems != null && m_arraylistItems.Count > 0);

      // The up arrow needs at least one row, the down arrow two and the track three; all of them
      // are shown only when there are items.
      m_buttonsUp.Visible = (iMaxItemsInView > 0 ? blHasItems : false);
      m_buttonsDown.Visible = (iMaxItemsInView > 1 ? blHasItems : false);
      m_pictureboxScroll.Visible = (iMaxItemsInView > 2 ? blHasItems : false);

      // Now that the main size is known size things.
      DoScroll(0, iMaxItemsInView);

      // Initial setting
      iLeftOuter = m_rectSelectArea.Width - m_sizeArrow.Width;

      // Highlight bottom should match where the buttons will be.
      if (null != (pictureboxArea = m_arraylistArea[0] as PictureBox))
         iTopInner = pictureboxArea.Height;
      // The highlight is rebuilt from left, middle and right pieces to the row width, then its
      // inside is filled with the background colour, leaving only a border-width outline.
      Utils.CreateImageHorizontal("Selection.ItemHighlightLeft.png", "Selection.ItemHighlightMiddle.png", "Selection.ItemHighlightRight.png", iLeftOuter, ref m_bitmapHighlight);
      using (Graphics graphics = Graphics.FromImage(m_bitmapHighlight))
         graphics.FillRectangle(new System.Drawing.SolidBrush(Utils.colorMID_BACKGROUND),
            Utils.BorderLeft, Utils.BorderTop, m_bitmapHighlight.Width - Utils.BorderLeft,
            m_bitmapHighlight.Height - Utils.BorderTop - Utils.BorderBottom);

      int iItemsInView = NumberItemsInView;
      foreach (PictureBox pictureboxItem in m_arraylistArea)
      {
         pictureboxItem.Width = iLeftOuter;
         // A row that shows any bitmap other than the current highlight has that bitmap disposed
         // and gets the current highlight instead.
         if (pictureboxItem.Image != null && pictureboxItem.Image != m_bitmapHighlight)
         {
            pictureboxItem.Image.Dispose();
            pictureboxItem.Image = m_bitmapHighlight;
            pictureboxItem.Update();
         }

         // The post-decrement makes the first NumberItemsInView rows visible: with 3 items and 5
         // rows, rows 0 to 2 show and rows 3 and 4 are hidden.
         blVisibleItem = (iItemsInView-- > 0);
         pictureboxItem.Visible = blVisibleItem;

         // The row's position in the area list is the index into every other row list.
         iRow = m_arraylistArea.IndexOf(pictureboxItem);
         buttons = m_arraylistButtons[iRow] as Buttons;
         if (buttons != null)
            buttons.Visible = blVisibleItem;
         Label labelItem;
         labelItem = m_arraylistDesc[iRow] as Label;
         if (labelItem != null)
            labelItem.Visible = blVisibleItem;
         labelItem = m_arraylistActual[iRow] as Label;
         if (labelItem != null)
            labelItem.Visible = blVisibleItem;
         if (m_arraylistPopUp != null)
         {

            PictureBox pictureboxPopUp = m_arraylistPopUp[iRow] as PictureBox;
            pictureboxPopUp.Visible = false;
            // A marker starts hidden and is shown only if the item in that row, counted from the
            // first item in view, exists and has PopUp.
            if (pictureboxPopUp != null && m_arraylistItems != null && iRow + IndexFirstItemInView < m_arraylistItems.Count)
            {
               Items items = m_arraylistItems[iRow + IndexFirstItemInView] as Items;
               pictureboxPopUp.Visible = items.PopUp;
            }
         }
         }

      for (iIndex = 0; iIndex < m_arraylistButtons.Count; iIndex++)
          {
         buttons = m_arraylistButtons[iIndex] as Buttons;
         if (buttons != null)
            {
            // Touch areas are resized to the new row width, and hidden rows lose any highlight so
            // an empty row never stays lit.
            buttons.SetTouchArea(0, 0, iLeftOuter, iTopInner);
            if (iIndex >= NumberItemsInView && buttons.Highlighted == true &&
               m_arraylistArea != null && m_arraylistArea.Count > iIndex)
            {
               buttons.Highlighted = false;
               pictureboxArea = m_arraylistArea[iIndex] as PictureBox;
               if (pictureboxArea.Image != null)
                  pictureboxArea.Image = null;
            }
         }
            }


      // Position location of each label.
      iLeftOuter = m_rectSelectArea.Width + m_rectSelectArea.Left - m_sizeArrow.Width +
         Utils.ScaleNumber(iTEXT_OFFSET);

      // When the text space would be narrower than the gap measured in the constructor, the arrows
      // and track are hidden.
      if (iLeftOuter < m_iMinArrowOffset)
      {
         m_buttonsUp.Visible = false;
         m_buttonsDown.Visible = false;
         m_pictureboxScroll.Visible = false;
      }
      else
      {
         if (m_arraylistArea != null && m_arraylistArea.Count > 0)
         {
         iTopInner = m_rectSelectArea.Top;
         pictureboxArea = m_arraylistArea[0] as PictureBox;
         if (pictureboxArea != null)
            iTopInner = pictureboxArea.Top;
         // The down arrow's top is aligned with the bottom of the last row that fits, minus the
         // arrow height; it is hidden when that top is not below the up arrow.
         iWidth = m_rectSelectArea.Height + m_rectSelectArea.Top - m_sizeArrow.Height;

         if (MaxItemsInView > 0 && MaxItemsInView <= m_arraylistArea.Count)
         {
            pictureboxArea = m_arraylistArea[MaxItemsInView - 1] as PictureBox;
            if (pictureboxArea != null)
               iWidth = pictureboxArea.Bottom - m_sizeArrow.Height;

            }

         if (iWidth <= m_buttonsUp.Location.Y)
               m_buttonsDown.Visible = false;
            else
            m_buttonsDown.Location =
               new System.Drawing.Point(m_buttonsUp.Location.X, iWidth);
         }
      }

      // Position the scroll object.
      m_pictureboxScroll.Left = (m_buttonsUp.Width - m_pictureboxScroll.Width) / 2 +
         m_buttonsUp.Location.X;
      m_pictureboxScroll.Top = m_buttonsUp.Location.Y + m_buttonsUp.Height;
      m_pictureboxScroll.Height = m_buttonsDown.Location.Y - m_pictureboxScroll.Top;
      CreateScroll(NumberItems, HighlightedIndex);

      // Now set the labels so that the text will fit to the right of the up arrow.
      if (m_arraylistDesc != null && m_arraylistDesc.Count > 0)
      {
         // The width runs from the label to the right limit, less the row's and background's left
         // offsets because the label's position is relative to its row. All description and actual
         // labels take this same width.
         Label labelItem = m_arraylistDesc[0] as Label;
         iWidth = iLeftOuter - labelItem.Left;
         if (labelItem.Parent != null)
         {
            iWidth -= labelItem.Parent.Left;
         if (labelItem.Parent.Parent != null)
            iWidth -= labelItem.Parent.Parent.Left;
         }
         foreach (Label labelItem2 in m_arraylistDesc)
            labelItem2.Width = iWidth;
         if (m_arraylistActual != null)
            {
            foreach (Label labelItem2 in m_arraylistActual)
               labelItem2.Width = iWidth;
            }
      }
   }


   /**************************************************************************************************\
   *
   *   METHOD:       UpdateJustText
   *
   *   INPUTS:       a_blShow                - Indicates if the the area is to be shown.
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       void
   *
   *   DESCRIPTION:  This method update the single text part of the list if shown.
   *
   \**************************************************************************************************/

   private void UpdateJustText(bool a_blShow)
   {
      // Shows only the first item's description, in its font if it has one, in the label stretched
      // over the whole select area; with no items or no description the text is cleared.
      Items items;

      if (a_blShow == false)
      {
         if (m_labelSheet != null)
            m_labelSheet.Visible = false;
         return;
      }

      m_labelSheet.Visible = true;

      // Set the label.
      m_labelSheet.Left = m_rectSelectArea.Left;
      m_labelSheet.Top = m_rectSelectArea.Top;
      m_labelSheet.Width = m_rectSelectArea.Width;
      m_labelSheet.Height = m_rectSelectArea.Height;

      if (m_arraylistItems == null || m_arraylistItems.Count <= 0 ||
         (items = m_arraylistItems[0] as Items) == null || items.Description == null)
      {
         m_labelSheet.Text = "";
         return;
      }
      if (items.Font != null)
         m_labelSheet.Font = items.Font;
      m_labelSheet.Text = items.Description;
   }


   /**************************************************************************************************\
   *
   *   METHOD:       UpdateRange
   *
   *   INPUTS:       a_blShow                - Indicates if the the area is to be shown.
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       void
   *
   *   DESCRIPTION:  This method update the range part of the list if shown.
   *
   \**************************************************************************************************/

   private void UpdateRange(bool a_blShow)
   {
      // Lays out the spinner: a max label, the up arrow, a framed box showing the current value,
      // the down arrow and a min label, stacked and centred. The units text sits to the right of
      // the box.
      PictureBox pictureboxFirst;
      Buttons buttonsFirst = null;

      Rectangle rectSpinArea = new Rectangle();

      int iLeft;
      int iHeight;
      bool blMax = true;
      bool blArrows = true;
      bool blSpin = true;

      // Hiding changes nothing until the spinner has been created; once it exists, the up and down
      // arrows are hidden along with it.
      if (a_blShow == false)
      {
         if (null != m_pictureboxSpin)
         {
            m_pictureboxSpin.Visible = false;
            m_buttonsSpin.Visible = false;
            m_labelUnits.Visible = false;

            m_labelMax.Visible = false;
            m_labelMin.Visible = false;
            m_buttonsUp.Visible = false;
            m_buttonsDown.Visible = false;
         }
         return;
      }

      // The spinner is created on the first show and reused after that. It needs row 0's picture
      // box and button to copy sizes; without them the method returns and nothing is shown.
      if (m_pictureboxSpin == null)
      {
         if (m_arraylistArea == null || m_arraylistArea.Count < 1 ||
            m_arraylistButtons == null || m_arraylistButtons.Count < 1 ||
            (pictureboxFirst = m_arraylistArea[0] as PictureBox) == null ||
            (buttonsFirst = m_arraylistButtons[0] as Buttons) == null)
         {
            return;
         }

         m_pictureboxSpin = new PictureBox();
         m_pictureboxSpin.Height = pictureboxFirst.Height;
         m_pictureboxSpin.Left = m_rectSelectArea.Left;
         m_pictureboxSpin.Top = m_rectSelectArea.Top;
         m_pictureboxSpin.Image = null;

         // Descending list.
         m_pictureboxSpin.Width = m_bitmapHighlight.Height * 2;
         m_pictureboxSpin.Height = m_bitmapHighlight.Height;


         m_pictureboxSpin.BackColor = Utils.colorMID_BACKGROUND;
         Utils.UseParent(ref m_pictureboxSpin, m_pictureboxBack);

         // Create buttons.
         m_buttonsSpin = new Buttons(m_pictureboxSpin, "Selection.ItemUp.png",
            "Selection.ItemDown.png", null, null,
            iBUTTON_OFFSET, 1 + (int)
            (m_pictureboxSpin.Height - buttonsFirst.Height) / 2);
         m_buttonsSpin.SetTouchArea(0, 0, m_pictureboxSpin.Width, m_pictureboxSpin.Height);
         m_buttonsSpin.Click += new Buttons.EventHandler(OnClick);
         m_buttonsSpin.SetKeyEvent(m_controlParent, Utils.Button.Select);
         // The spin button always shows as highlighted, because the spinner shows only its current
         // value.
         m_buttonsSpin.Highlighted = true;

         // Create labels for listed item.
         m_labelSpin = Utils.CreateLabel(m_pictureboxSpin,
            m_buttonsSpin.Location.X + buttonsFirst.Height + iTEXT_OFFSET,
            m_buttonsSpin.Location.Y, Utils.iLABEL_FILL, m_buttonsSpin.Height,
            Utils.colorMID_TEXT);
         m_labelSpin.BringToFront();

         // Minimum, maximum and units labels.
         m_labelMax = Utils.CreateLabel(m_pictureboxBack, m_labelSpin.Width, 0, Utils.iLABEL_FILL,
            Utils.ScaleNumber(iSCAN_TEXT_MIN_HEIGHT), Utils.colorMID_TEXT);
         m_labelMax.BringToFront();
         m_labelMax.TextAlign = ContentAlignment.TopCenter;
         m_labelMin = Utils.CreateLabel(m_pictureboxBack, m_labelSpin.Width, 0, Utils.iLABEL_FILL,
            Utils.ScaleNumber(iSCAN_TEXT_MIN_HEIGHT), Utils.colorMID_TEXT);
         m_labelMin.BringToFront();
         m_labelMin.TextAlign = ContentAlignment.TopCenter;
         m_labelUnits = Utils.CreateLabel(m_pictureboxBack, m_pictureboxSpin.Width, 0,
            Utils.iLABEL_FILL, Utils.ScaleNumber(iSCAN_TEXT_MIN_HEIGHT), Utils.colorMID_TEXT);
         m_labelUnits.BringToFront();

         Utils.DrawFrame(ref m_pictureboxSpin, "FrameSpinHighlight.",
            ref rectSpinArea);
      }

      // The box is centred horizontally, and everything is hidden when less than two button
      // offsets would remain on the left: a 100-pixel area with an 80-pixel box leaves 10, which
      // is too little.
      iLeft = (m_rectSelectArea.Width - m_pictureboxSpin.Width) / 2;
      if (iLeft - iBUTTON_OFFSET - iBUTTON_OFFSET < 0)
      {
         m_pictureboxSpin.Visible = false;
         m_labelUnits.Visible = false;
         m_buttonsUp.Visible = false;
         m_buttonsDown.Visible = false;
         m_labelMax.Visible = false;
         m_labelMin.Visible = false;
         return;
      }

      iLeft += m_rectSelectArea.X;

      // Determine if the max and min labels fit with the rectangle.
      //   4 = buffer space between the graphics.
      iHeight = m_rectSelectArea.Height;
      iHeight -= m_labelMax.Height;
      iHeight -= iTEXT_OFFSET + m_buttonsUp.Height;
      iHeight -= iBUTTON_OFFSET + m_pictureboxSpin.Height + iBUTTON_OFFSET;
      iHeight -= m_buttonsDown.Height + iTEXT_OFFSET;
      iHeight -= m_labelMin.Height;
      iHeight /= 2;
      // When the stack does not fit, the min and max labels are dropped first, then the arrows,
      // and the spinner is hidden only when even the box alone does not fit.
      if (iHeight < 0)
      {
         blMax = false;

         // Determine if the arrows fit with the rectangle.
         iHeight = m_rectSelectArea.Height;
         iHeight -= iTEXT_OFFSET + m_buttonsUp.Height;
         iHeight -= iBUTTON_OFFSET + m_pictureboxSpin.Height + iBUTTON_OFFSET;
         iHeight -= m_buttonsDown.Height + iTEXT_OFFSET;
         iHeight /= 2;
         if (iHeight < 0)
         {
            blArrows = false;

            // Determine if the spinner fits with the rectangle.
            iHeight = m_rectSelectArea.Height;
            iHeight -= iBUTTON_OFFSET + m_pictureboxSpin.Height + iBUTTON_OFFSET;
            iHeight /= 2;
            if (iHeight < 0)
               blSpin = false;
         }
      }

      // The margin becomes an absolute top, and each shown part then moves it down by its height
      // and gap.
      iHeight += m_rectSelectArea.Top;

      m_pictureboxSpin.Visible = blSpin;
      m_labelUnits.Visible = blSpin;
      m_buttonsUp.Visible = blArrows;
      m_buttonsDown.Visible = blArrows;
      m_labelMax.Visible = blMax;
      m_labelMin.Visible = blMax;

      if (blMax == true)
      {
         m_labelMax.Left = m_rectSelectArea.X;
         m_labelMax.Top = iHeight;
         m_labelMax.Width = m_rectSelectArea.Width;
         iHeight += m_labelMax.Height + iTEXT_OFFSET;
      }

      if (blArrows == true)
      {
         iHeight += m_buttonsUp.Height + iBUTTON_OFFSET;
      }

      if (blSpin == true)
      {
         m_pictureboxSpin.Left = iLeft;
         m_pictureboxSpin.Top = iHeight;
         iHeight += iBUTTON_OFFSET + m_pictureboxSpin.Height;

         // The button is centred in the box with the same one-pixel offset the constructor used,
         // and the value label starts after it.
         int iHeight2 = 0;
         if (m_arraylistButtons != null && m_arraylistButtons.Count > 0)
         {
            if (null != (buttonsFirst = m_arraylistButtons[0] as Buttons))
               iHeight2 = buttonsFirst.Height;
         }

         int iTop = m_pictureboxSpin.Top;
         iTop += 1 + (m_pictureboxSpin.Height - iHeight2)/2;
         m_buttonsSpin.Location = new System.Drawing.Point(m_pictureboxSpin.Left +
            iBUTTON_OFFSET, iTop);
         iTop = m_buttonsSpin.Location.X + iHeight2 + iTEXT_OFFSET;
         m_labelSpin.Location = new System.Drawing.Point(iTop, m_buttonsSpin.Location.Y);

         // Position things around the spin control.
         m_labelUnits.Left = m_pictureboxSpin.Left + m_pictureboxSpin.Width + iTEXT_OFFSET;
         // The units label runs from just right of the box to the width of the select area,
         // centred on the box vertically.
         m_labelUnits.Width = m_rectSelectArea.Width - m_labelUnits.Left;
         m_labelUnits.Top = m_pictureboxSpin.Top + (m_pictureboxSpin.Height -
            m_labelUnits.Height)/2;
         m_labelUnits.Text = m_strUnits;
      }

      if (blArrows == true)
      {
         iHeight += iTEXT_OFFSET + m_buttonsDown.Height;
      }

      if (blMax == true)
      {
         m_labelMin.Left = m_labelMax.Left;
         m_labelMin.Top = iHeight;
         m_labelMin.Width = m_labelMax.Width;
      }

      Items items;
      // The min label shows the first item and the max label the last, so the items are expected
      // in order from minimum to maximum.
      if (m_arraylistItems == null || m_arraylistItems.Count <= 0 ||
         (items = m_arraylistItems[0] as Items) == null)
      {
         m_labelMax.Text = m_labelMin.Text = "";
      }
      else
      {
         if (items.Font != null)
            m_labelMin.Font = items.Font;
         m_labelMin.Text = items.Description;
         items = m_arraylistItems[m_arraylistItems.Count - 1] as Items;
         if (items != null)
         {
            if (items.Font != null)
               m_labelMax.Font = items.Font;
            m_labelMax.Text = items.Description;
         }
      }
      // A capacity of one keeps a single item in view, so DoScroll redraws the spin label with the
      // current value.
      DoScroll(0, 1);
   }


   /**************************************************************************************************\
   *
   *   PROPERTY:     Title
   *
   *   GET:          Nothing defined.
   *
   *   SET:          Text for the title.
   *
   *   DESCRIPTION:  This property sets the title of the list.
   *
   \**************************************************************************************************/

   public string Title
   {
      // Setting the title also resets the title font to a bold 16-point version of the current
      // settings font. Nothing happens until the frame has created the title label.
      set
      {
         if (m_labelFrame != null)
         {
            Font fontOld = m_fontTitle;
            m_fontTitle = new System.Drawing.Font(Settings.GetCurrentFont(),
               16, System.Drawing.FontStyle.Bold);
            m_labelFrame.Font = m_fontTitle;
            if (fontOld != null)
               fontOld.Dispose();
            m_labelFrame.Text = value;
            m_labelFrame.Update();
         }
      }
   }


   /**************************************************************************************************\
   *
   *   PROPERTY:     Disabled
   *
   *   GET:          Nothing defined.
   *
   *   SET:          Indicates whether the radio buttons should be disabled.
   *
   *   DESCRIPTION:  This property sets the enabled state of radio buttons.
   *
   \**************************************************************************************************/

   public bool Disabled
   {
      // Disables the arrows and every row button; the spin button is not included.
      set
      {
         if (m_buttonsUp != null)
            m_buttonsUp.Disabled = value;
         if (m_buttonsDown != null)
            m_buttonsDown.Disabled = value;

         if (m_arraylistButtons != null)
         {
            foreach (Buttons buttons in m_arraylistButtons)
            {
               if (buttons != null)
                  buttons.Disabled = value;
            }
         }
      }
   }


   /**************************************************************************************************\
   *
   *   PROPERTY:     Visible
   *
   *   GET:          Nothing defined.
   *
   *   SET:          Indicates if the buttons should be visible or not.
   *
   *   DESCRIPTION:  This property gets or sets the visibility of the buttons.
   *
   \**************************************************************************************************/

   public bool Visible
   {
      get
      {
         return m_blVisible;
      }
      set
      {
         // Only the background's visibility is set directly; the row controls, arrows and labels
         // are its children.
         m_blVisible = value;
         if (m_pictureboxBack != null)
            m_pictureboxBack.Visible = value;
      }
   }


   /**************************************************************************************************\
   *
   *   PROPERTY:     HighlightedIndex
   *
   *   GET:          void
   *
   *   SET:          value index of highlighted item.
   *
   *   RETURN:       index for the highlighted item.
   *
   *   DESCRIPTION:  This property gets the current highlighted item.
   *
   \**************************************************************************************************/

   public int HighlightedIndex
   {
      get
      {
         // This is the absolute index of the highlighted item in the bound list, not the index of
         // a row.
         return IndexHighlightedItem;
      }
   }


   /**************************************************************************************************\
   *
   *   PROPERTY:     Font
   *
   *   GET:          Nothing defined.
   *
   *   SET:          String for the font.
   *
   *   DESCRIPTION:  This property gets or sets the font of the list.
   *
   \**************************************************************************************************/

   public Font Font
   {
      get
      {
         return m_Font;
      }
      set
      {
         m_Font = value;
      }
   }


   /**************************************************************************************************\
   *
   *   METHOD:       Dispose
   *
   *   INPUTS:       void
   *
   *   OUTPUTS:      void
   *
   *   RETURN:       void
   *
   *   DESCRIPTION:  This method will detroy an instance of this object.
   *
   \**************************************************************************************************/

   public void Dispose()
   {
      // Runs the managed cleanup and suppresses finalisation.
      Dispose(true);
      System.GC.SuppressFinalize(this);
   }

   /// <summary>
   /// Each Buttons object has its key event cleared and its click handler removed before it is
   /// disposed, so the parent's key routing no longer reaches this list. The bound item list is
   /// only dropped, because it belongs to the Groups it came from.
   /// </summary>
   protected virtual void Dispose(bool a_blDisposing)
   {
      if (a_blDisposing == true)
      {
         if (m_arraylistItems != null)
            m_arraylistItems = null;

         if (m_labelFrame != null)
         {
            m_labelFrame.Dispose();
            m_labelFrame = null;
         }
         if (m_fontTitle != null)
         {
            m_fontTitle.Dispose();
            m_fontTitle = null;
         }
         if (m_buttonsUp != null)
         {
            m_buttonsUp.ClearKeyEvent();
            m_buttonsUp.Click -= new Buttons.EventHandler(OnClick);
            m_buttonsUp.Dispose();
            m_buttonsUp = null;
         }
         if (m_buttonsDown != null)
         {
            m_buttonsDown.ClearKeyEvent();
            m_buttonsDown.Click -= new Buttons.EventHandler(OnClick);
            m_buttonsDown.Dispose();
            m_buttonsDown = null;
         }
         if (m_pictureboxScroll != null)
         {
            // Bitmaps set as images are disposed before the picture box that shows them.
            if (m_pictureboxScroll.Image != null)
            {
               m_pictureboxScroll.Image.Dispose();
               m_pictureboxScroll.Image = null;
            }
            m_pictureboxScroll.Dispose();
            m_pictureboxScroll = null;
         }
         if (m_bitmapScrollBack != null)
         {
            m_bitmapScrollBack.Dispose();
            m_bitmapScrollBack = null;
         }
         if (m_bitmapScrollThumb != null)
         {
            m_bitmapScrollThumb.Dispose();
            m_bitmapScrollThumb = null;
         }
         if (m_bitmapHighlight != null)
         {
            m_bitmapHighlight.Dispose();
            m_bitmapHighlight = null;
         }
         if (m_arraylistButtons != null)
         {
            foreach (Buttons buttons in m_arraylistButtons)
            {
               if (buttons != null)
               {
                  buttons.ClearKeyEvent();
                  buttons.Click -= new Buttons.EventHandler(OnClick);
                  buttons.Dispose();
               }
            }

            m_arraylistButtons.Clear();
            m_arraylistButtons = null;
         }
         if (m_arraylistPopUp != null)
         {
            foreach (PictureBox pictureboxItem in m_arraylistPopUp)
            {
               if (pictureboxItem != null)
                  pictureboxItem.Dispose();
            }
            m_arraylistPopUp.Clear();
            m_arraylistPopUp = null;

         }
         if (m_bitmapPopUp != null)
         {
            m_bitmapPopUp.Dispose();
            m_bitmapPopUp = null;
         }
         if (m_bitmapPopUpS != null)
         {
            m_bitmapPopUpS.Dispose();
            m_bitmapPopUpS = null;
         }
         if (m_arraylistDesc != null)
         {
            foreach (Label labelItem in m_arraylistDesc)
            {
               if (labelItem != null)
               labelItem.Dispose();
            }
            m_arraylistDesc.Clear();
            m_arraylistDesc = null;
         }
         if (m_arraylistActual != null)
         {
            foreach (Label labelItem in m_arraylistActual)
            {
               if (labelItem != null)
                  labelItem.Dispose();
            }
            m_arraylistActual.Clear();
            m_arraylistActual = null;
         }
         if (m_arraylistArea != null)
         {
            foreach (PictureBox pictureboxItem in m_arraylistArea)
            {
               if (pictureboxItem != null)
                  pictureboxItem.Dispose();
            }
            m_arraylistArea.Clear();
            m_arraylistArea = null;
         }
         if (m_labelPage != null)
            {
            m_labelPage.Dispose();
            m_labelPage = null;
         }
         if (m_labelSheet != null)
         {
            m_labelSheet.Dispose();
            m_labelSheet = null;
         }
         if (m_pictureboxImage != null)
         {
            m_pictureboxImage.Dispose();
            m_pictureboxImage = null;
         }

         if (m_labelMin != null)
         {
            m_labelMin.Dispose();
            m_labelMin = null;
         }
         if (m_labelMax != null)
         {
            m_labelMax.Dispose();
            m_labelMax = null;
         }
         if (m_labelUnits != null)
         {
            m_labelUnits.Dispose();
            m_labelUnits = null;
         }
         if (m_labelSpin != null)
         {
            m_labelSpin.Dispose();
            m_labelSpin = null;
         }
         if (m_buttonsSpin != null)
         {
            m_buttonsSpin.ClearKeyEvent();
            m_buttonsSpin.Click -= new Buttons.EventHandler(OnClick);
            m_buttonsSpin.Dispose();
            m_buttonsSpin = null;
         }
         if (m_pictureboxSpin != null)
         {
            m_pictureboxSpin.Dispose();
            m_pictureboxSpin = null;
         }

         // The background is disposed last, after every control placed on it.
         if (m_pictureboxBack != null)
         {
            if (m_pictureboxBack.Image != null)
            {
               m_pictureboxBack.Image.Dispose();
               m_pictureboxBack.Image = null;
            }
           m_pictureboxBack.Dispose();
           m_pictureboxBack = null;
         }
      }
   }
}
}
