/*
 * Shows a borderless popup listing twenty sounds for one device event, with the event's current
 * sound highlighted, and stores a newly tapped sound right away. The constructor sizes and places
 * the form. Load builds the button area at the top, places the scrolling list beneath it, fills
 * the list through CreateButtons and hands it to the list. Tapping a row plays that sound and
 * saves it for the event at once, so the Go button only hides the form, while Cancel also raises
 * ClickTone first. Closing unhooks and disposes the button area, the list and the groups, in that
 * order.
 */
#region

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace WildfireOcpGui {
  public class PopUpToneEvent : Form {

    /// <summary>
    ///   ButtonArea object.
    /// </summary>
    private ButtonArea m_buttonarea;

    /// <summary>
    ///   Container for components - note Windows Forms designer.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    ///   ItemScroll object.
    /// </summary>
    private ItemScroll m_itemscroll;

    /// <summary>
    ///   Groups object.
    /// </summary>
    private Groups m_groups;

    /// <summary>
    ///   MainMenu1 - note Windows Forms designer.
    /// </summary>
    private MainMenu mainMenu1;

    private byte[] m_toneSettings = new byte[16];

    /// <summary>
    /// Left margin from Utils; it is subtracted when the form is centred horizontally in the
    /// constructor.
    /// </summary>
    private int m_iBorderLeft = Utils.BorderLeft;
    /// <summary>
    /// Four times the Utils right border; it is taken off the 478-pixel width, so the popup is
    /// narrower by that amount.
    /// </summary>
    private int m_iBorderRight = 4 * Utils.BorderRight;
    /// <summary>
    /// The event whose sound this popup shows and edits. It is fixed for the form's lifetime and is
    /// read by CreateButtons and OnClickItem.
    /// </summary>
    private Settings.ToneEvent m_toneEvent;

    /// <summary>
    ///   Constructor.
    /// </summary>
    public PopUpToneEvent(Control a_controlParent, int a_iOffset, Settings.ToneEvent a_toneEvent) {
      // InitializeComponent runs first because it hooks Load and Closing and sets ClientSize; the
      // border, width and height set below replace its size.
      InitializeComponent();
      m_toneEvent = a_toneEvent;
      FormBorderStyle = FormBorderStyle.None;
      BackColor = Utils.colorOUTLINE;

      Width = 478 - m_iBorderRight;
      Height = 638;

      // Height 638 with Top = 319 - 638 / 2 puts the top edge at 0. Left centres the width on x =
      // 239, then shifts the form left by the left border.
      Top = 319 - Height / 2;
      Left = 239 - Width / 2 - m_iBorderLeft;
    }

    /// <summary>
    ///   Form loading.
    /// </summary>
    private void PopUpToneEvent_Load(object sender, EventArgs e) {
      // The button area starts at offset 0. Its AreaHeight decides where the list begins, so it
      // must exist before the ItemScroll is created.
      m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.SettingsPopUp, 0);
      m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);

      m_itemscroll = new ItemScroll(this, 0, m_buttonarea.AreaHeight, Utils.MaxItemButtons, ItemScroll.ItemStyle.Settings, true);
      m_itemscroll.Click += new EventHandler(OnClickItem);

      // CreateButtons must run before SetItems, because m_groups stays null until CreateButtons
      // builds it.
      CreateButtons();
      m_itemscroll.SetItems(m_groups);
    }

    /// <summary>
    ///   Form closing.
    /// </summary>
    private void PopUpToneEvent_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
      // Each part is unhooked before disposal so no later click reaches this form. It is then
      // nulled so a second Closing skips it. Removal uses a new delegate with the same target and
      // method, which matches the one added in Load.
      if (m_buttonarea != null) {
        m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
        m_buttonarea.Dispose();
        m_buttonarea = null;
      }
      if (m_itemscroll != null) {
        m_itemscroll.Click -= new EventHandler(OnClickItem);
        m_itemscroll.Dispose();
        m_itemscroll = null;
      }
      if (m_groups != null) {
        m_groups.Dispose();
        m_groups = null;
      }
    }

    /// <summary>
    /// The finalizer passes false, so Dispose skips disposing components and only the base cleanup
    /// runs.
    /// </summary>
    ~PopUpToneEvent() {
      Dispose( false );
    }

    /// <summary>
    ///   Handle event generated when the user presses a button.
    /// </summary>
    private void OnClickButton(Object a_objectSender, ButtonEventArgs a_buttoneventargs) {
      // Cancel.
      if (a_buttoneventargs.Button == Utils.Button.Cancel) {
        // Cancel raises ClickTone before hiding. Any tone picked by tapping rows has already been
        // stored by OnClickItem.
        if (ClickTone != null)
          ClickTone(this, new EventArgs());
        Hide();
      }
      // Select.
      if (a_buttoneventargs.Button == Utils.Button.Go)
        Hide();
    }

    /// <summary>
    /// Raised only from the Cancel branch of OnClickButton, with this form as sender and empty
    /// EventArgs.
    /// </summary>
    public event EventHandler ClickTone;

    /// <summary>
    ///   Handle event generated when the user clicks on an item.
    /// </summary>
    private void OnClickItem(Object a_objectSender, EventArgs a_eventargs) {
      // HighlightedIndex is used directly as a position in Entries. That only works because
      // Entries keeps the order in which CreateButtons added the rows.
      int highlighted = m_itemscroll.HighlightedIndex;
      Items item = (Items)m_groups.Entries[highlighted];
      // ScanSetting holds the ToneType as a byte; it is widened to int and cast back to ToneType.
      // The sound plays first and is then saved for m_toneEvent, so every tap changes the stored
      // setting without waiting for Go.
      Settings.PlayTone((Settings.ToneType)(int)item.ScanSetting);
      Settings.SetToneFromEvent(m_toneEvent, (Settings.ToneType)(int)item.ScanSetting); 
    }

    /// <summary>
    ///   Create the buttons.
    /// </summary>
    private void CreateButtons() {
      // Disposes any earlier Groups, so a rebuild does not leave the old one alive.
      if (m_groups != null) {
        m_groups.Dispose();
        m_groups = null;
      }

      m_groups = new Groups();
      m_groups.Type = Groups.GroupType.PopUpBwThres;
      // The title comes from the event, so the list header names the event being edited.
      m_groups.Title = Settings.GetEventString(m_toneEvent);
      m_groups.Entries = new ArrayList();
      m_groups.ItemStyle = ItemScroll.ItemStyle.Settings;

      // Every row below follows one pattern: a localised name, an empty Actual text, the ToneType
      // as a byte in ScanSetting, and always enabled. When the row matches the event's current
      // tone, it is also marked Selected and Highlight is set to its position. That position must
      // match the order of the Add calls, since OnClickItem maps the highlighted index back into
      // Entries.
      Items item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("BLOCK");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.Block;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.Block) {
        item.Selected = true;
        m_groups.Highlight = 0;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("BUTTON_CLICK");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.ButtonClick;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.ButtonClick) {
        item.Selected = true;
        m_groups.Highlight = 1;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("BUTTON_PRESS");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.ButtonPress;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.ButtonPress) {
        item.Selected = true;
        m_groups.Highlight = 2;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("CHIMES");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.Chimes;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.Chimes) {
        item.Selected = true;
        m_groups.Highlight = 3;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("CHORD_DOWN");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.ChordDown;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.ChordDown) {
        item.Selected = true;
        m_groups.Highlight = 4;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("CHORD_LOW");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.ChordLow;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.ChordLow) {
        item.Selected = true;
        m_groups.Highlight = 5;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("CHORD_SHARP");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.ChordSharp;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.ChordSharp) {
        item.Selected = true;
        m_groups.Highlight = 6;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("CHORD_SYNTH");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.ChordSynth;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.ChordSynth) {
        item.Selected = true;
        m_groups.Highlight = 7;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("CHORD_SYNTH_LOW");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.ChordSynthLow;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.ChordSynthLow) {
        item.Selected = true;
        m_groups.Highlight = 8;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("CHORD_SYNTH_UP");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.ChordUp;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.ChordUp) {
        item.Selected = true;
        m_groups.Highlight = 9;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("CLICKS");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.Clicks;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.Clicks) {
        item.Selected = true;
        m_groups.Highlight = 10;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("DING");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.Ding;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.Ding) {
        item.Selected = true;
        m_groups.Highlight = 11;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("DING_FLAT");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.DingFlat;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.DingFlat) {
        item.Selected = true;
        m_groups.Highlight = 12;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("DING_THREE");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.DingThree;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.DingThree) {
        item.Selected = true;
        m_groups.Highlight = 13;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("ERROR");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.Error;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.Error) {
        item.Selected = true;
        m_groups.Highlight = 14;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("EXCLAMATION");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.Exclamation;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.Exclamation) {
        item.Selected = true;
        m_groups.Highlight = 15;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("NOTIFY");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.Notify;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.Notify) {
        item.Selected = true;
        m_groups.Highlight = 16;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("POP_LOW");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.PopLow;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.PopLow) {
        item.Selected = true;
        m_groups.Highlight = 17;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("POP_HIGH");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.PopHigh;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.PopHigh) {
        item.Selected = true;
        m_groups.Highlight = 18;
      }
      m_groups.Entries.Add(item);

      item = new Items(m_groups);
      item.Description = ResourceString.LoadStr("POP_UP");
      item.Actual = "";
      item.ScanSetting = (byte)Settings.ToneType.PopUp;
      item.Enabled = true;
      if (Settings.GetToneFromEvent(m_toneEvent) == Settings.ToneType.PopUp) {
        item.Selected = true;
        m_groups.Highlight = 19;
      }
      m_groups.Entries.Add(item);

      // Recomputes Highlight from the stored values, so the final highlight follows whichever
      // entry has a ScanSetting equal to the current tone, independent of the numbers written
      // above. Example: with Ding current, the twelfth entry matches and Highlight becomes 11. If
      // no entry matches, Highlight keeps whatever it held before.
      int index = 0;
      Settings.ToneType setting = Settings.GetToneFromEvent(m_toneEvent);
      foreach (Items tempitem in m_groups.Entries) {
        if ((int)setting == tempitem.ScanSetting) {
          m_groups.Highlight = index;
        }
        index++;
      }
    }

    /// <summary>
    ///   Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // components is disposed only on the explicit path; the finalizer passes false and skips it.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    #region Windows Form Designer generated code

    /// <summary>
    ///   Required method for Designer support - do not modify
    ///   the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() { this.mainMenu1 = new System.Windows.Forms.MainMenu(); this.SuspendLayout(); this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F); this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi; this.StartPosition = System.Windows.Forms.FormStartPosition.Manual; this.AutoScroll = true; this.ClientSize = new System.Drawing.Size(638, 455); this.Menu = this.mainMenu1; this.Name = "PopUpToneEvent"; this.Text = "PopUpToneEvent"; this.Closing += new System.ComponentModel.CancelEventHandler(this.PopUpToneEvent_Closing); this.Load += new System.EventHandler(this.PopUpToneEvent_Load); this.ResumeLayout(false); }
    #endregion
  }
}
