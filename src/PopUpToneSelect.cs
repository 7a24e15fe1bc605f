/*
 * Shows a pop-up that lists eight device events with the sound set for each, and opens a tone
 * chooser for the tapped event. Load builds the button area and the scrolling list, and
 * CreateButtons fills the group with one entry per event. Each entry stores its event in
 * ScanSetting, so a tap maps back to the event through the highlighted entry rather than its
 * position. When the tone pop-up reports a new tone, the entry's text is read again from Settings
 * and the list is refreshed. Cancel is forwarded to ClickEvent and hides the form; Closing
 * unsubscribes and disposes the children.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace WildfireOcpGui
{
	/// <summary>
	/// Summary description for PopUpToneSelect.
	/// </summary>
	public class PopUpToneSelect : Form
	{
		/// <summary>
		/// Raised only for the Cancel button, with the button area's own event arguments.
		/// </summary>
		public event ButtonEventArgs.ButtonEventHandler ClickEvent;
		private ItemScroll				m_itemscroll;
		private Groups					m_groups;
		private ButtonArea				m_buttonarea;

		// popup windows
		private PopUpToneEvent			m_popUpToneEvent;

		private byte[] m_toneSettings = new byte[16];
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// The border values position the form: the right border shrinks the width, and the left
		/// border shifts it left.
		/// </summary>
		private int					m_iBorderLeft = Utils.BorderLeft;
		private int					m_iBorderRight = Utils.BorderRight * 4;


		#region Constructor & Load

		/// <summary>
		/// Example of the arithmetic: height 638 gives Top = 319 - 319 = 0. Left centers the width
		/// on x = 239, then moves it left by m_iBorderLeft.
		/// </summary>
		public PopUpToneSelect(Control a_controlParent, int a_iOffset)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			FormBorderStyle = FormBorderStyle.None;
			BackColor = Utils.colorOUTLINE;
			Width = 478 - m_iBorderRight;
			Height = 638;
			Top = 319 - Height / 2;
			Left = 239 - Width / 2 - m_iBorderLeft;
		}

		/// <summary>
		/// The order matters: m_groups is null until CreateButtons runs, so its ItemStyle and the
		/// SetItems call must come after it.
		/// </summary>
		private void PopUpToneSelect_Load( object sender, EventArgs e )
		{
			m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.SettingsPopUp, 0);
			m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);

			m_itemscroll = new ItemScroll(this, 0, m_buttonarea.AreaHeight, Utils.MaxItemButtons, ItemScroll.ItemStyle.Settings, false);
			m_itemscroll.Click += new EventHandler(OnClickItem);

			CreateButtons();

			m_groups.ItemStyle = ItemScroll.ItemStyle.StatusDestination;
			m_itemscroll.SetItems(m_groups);

		} // PopUpToneSelect_Load

		/// <summary>
		/// Closes and disposes any open tone pop-up before the button area, list and group are
		/// released.
		/// </summary>
		private void PopUpToneSelect_Closing(object sender, CancelEventArgs e)
		{
			if( m_popUpToneEvent != null )
			{
				m_popUpToneEvent.Click -= new EventHandler(OnClickItem);
				m_popUpToneEvent.Close();
				m_popUpToneEvent.Dispose();
				m_popUpToneEvent = null;
			}

			if (m_buttonarea != null)
			{
				m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
				m_buttonarea.Dispose();
				m_buttonarea = null;
			}
			if (m_itemscroll != null)
			{
				m_itemscroll.Click -= new EventHandler(OnClickItem);
				m_itemscroll.Dispose();
				m_itemscroll = null;
			}
			if (m_groups != null)
			{
				m_groups.Dispose();
				m_groups = null;
			}
		}

		/// <summary>
		/// The finalizer passes false, so only the base form's cleanup runs and the designer
		/// container is left alone.
		/// </summary>
		~PopUpToneSelect()
		{
			Dispose(false);
		}

		#endregion

		#region OnClick

		/// <summary>
		/// Every button except Cancel is ignored here.
		/// </summary>
		private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
		{
			switch( a_buttoneventargs.Button )
			{
			case Utils.Button.Cancel:
				if (ClickEvent != null)
					ClickEvent(this, a_buttoneventargs);
                this.Hide();
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Reads the highlighted entry, casts its stored long back to the event through int, and
		/// opens a new tone pop-up for that event. A new pop-up is made on each tap.
		/// </summary>
		private void OnClickItem(object a_objectSender, EventArgs a_eventargs)
		{
			Items item = m_groups.Entries[m_itemscroll.HighlightedIndex] as Items;
			Settings.ToneEvent eventToneSelected = (Settings.ToneEvent)(int)(item.ScanSetting);

			if( m_popUpToneEvent != null )
			{
				m_popUpToneEvent.ClickTone -= new EventHandler(OnNewTone);
				m_popUpToneEvent.Close();
				m_popUpToneEvent.Dispose();
			}
			m_popUpToneEvent = new PopUpToneEvent(this, 0, eventToneSelected);
			m_popUpToneEvent.ClickTone += new EventHandler(OnNewTone);
			m_popUpToneEvent.Show();
		}

		/// <summary>
		/// Assumes the highlight has not moved since the tone pop-up opened, because it updates the
		/// entry at the current highlighted index.
		/// </summary>
		private void OnNewTone( object a_objectSender, EventArgs a_eventargs )
		{
			Items itemSetting = m_groups.Entries[m_itemscroll.HighlightedIndex] as Items;
			// The tone text is taken from Settings and not from the sender, so the list shows
			// whatever Settings now holds for the event.
			itemSetting.Actual = Settings.GetToneStringFromEvent((Settings.ToneEvent)(int)(itemSetting.ScanSetting));

			// refresh this tone solution list

			m_itemscroll.SetItems(m_groups);

		} // end OnNewTone
		#endregion

		#region Buttons
		/// <summary>
		/// Disposes any earlier group first, so calling this again replaces the list rather than
		/// adding to it.
		/// </summary>
		private void CreateButtons()
		{
			if( m_groups != null )
			{
				m_groups.Dispose();
				m_groups = null;
			}
			m_groups = new Groups();
			m_groups.Type = Groups.GroupType.PopUpBwThres;
			m_groups.Title = ResourceString.LoadStr("TONES");
			m_groups.Entries = new ArrayList();
	
			// All eight entries follow one pattern: a localized label, the current tone text, the
			// event stored as a long, enabled, and opening a pop-up when tapped. The order they
			// are added in is the order shown.
			Items item = new Items(m_groups);
			item.Description = ResourceString.LoadStr("INITIALIZED");
			item.Actual = Settings.GetToneStringFromEvent(Settings.ToneEvent.Initilized);
			item.ScanSetting = (long) Settings.ToneEvent.Initilized;
			item.Enabled = true;
			item.PopUp = true;
			m_groups.Entries.Add(item);
			
			item = new Items(m_groups);
			item.Description = ResourceString.LoadStr("LAMP_READY");
			item.Actual = Settings.GetToneStringFromEvent(Settings.ToneEvent.LampsReady);
			item.ScanSetting = (long) Settings.ToneEvent.LampsReady;
			item.Enabled = true;
			item.PopUp = true;
			m_groups.Entries.Add(item);
			
			item = new Items(m_groups);
			item.Description = ResourceString.LoadStr("WARNING");
			item.Actual = Settings.GetToneStringFromEvent(Settings.ToneEvent.Warning);
			item.ScanSetting = (long) Settings.ToneEvent.Warning;
			item.Enabled = true;
			item.PopUp = true;
			m_groups.Entries.Add(item);

			item = new Items(m_groups);
			item.Description = ResourceString.LoadStr("ERROR");
			item.Actual = Settings.GetToneStringFromEvent(Settings.ToneEvent.Error);
			item.ScanSetting = (long) Settings.ToneEvent.Error;
			item.Enabled = true;
			item.PopUp = true;
			m_groups.Entries.Add(item);
			
			item = new Items(m_groups);
			item.Description = ResourceString.LoadStr("JAM");
			item.Actual = Settings.GetToneStringFromEvent(Settings.ToneEvent.Jam);
			item.ScanSetting = (long) Settings.ToneEvent.Jam;
			item.Enabled = true;
			item.PopUp = true;
			m_groups.Entries.Add(item);
			
			item = new Items(m_groups);
			item.Description = ResourceString.LoadStr("MULTIFEED");
			item.Actual = Settings.GetToneStringFromEvent(Settings.ToneEvent.MultiFeed);
			item.ScanSetting = (long) Settings.ToneEvent.MultiFeed;
			item.Enabled = true;
			item.PopUp = true;
			m_groups.Entries.Add(item);
			
			item = new Items(m_groups);
			item.Description = ResourceString.LoadStr("PATCH_DETECTED");
			item.Actual = Settings.GetToneStringFromEvent(Settings.ToneEvent.PatchDetected);
			item.ScanSetting = (long) Settings.ToneEvent.PatchDetected;
			item.Enabled = true;
			item.PopUp = true;
			m_groups.Entries.Add(item);

			item = new Items(m_groups);
			item.Description = ResourceString.LoadStr("BUTTON_PRESS");
			item.Actual = Settings.GetToneStringFromEvent(Settings.ToneEvent.ButtonPress);
			item.ScanSetting = (long) Settings.ToneEvent.ButtonPress;
			item.Enabled = true;
			item.PopUp = true;
			m_groups.Entries.Add(item);
		}
		#endregion

		#region Garbage Collection Genie

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases only the designer container; the list, button area and group are released
			// in PopUpToneSelect_Closing.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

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
			// PopUpToneSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 455);
			this.Menu = this.mainMenu1;
			this.Name = "PopUpToneSelect";
			this.Text = "PopUpToneSelect";
			this.Load += new System.EventHandler(this.PopUpToneSelect_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PopUpToneSelect_Closing);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
