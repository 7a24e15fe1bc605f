/*
 * Shows a framed pop-up that draws either operator log entries or colon-split information entries
 * into bitmaps, newest first, with page-up and page-down buttons and a custom-drawn scroll bar.
 * Both modes share one ArrayList of entries, and the constructor's flag fixes the mode: AddEvent
 * only works in log mode and AddInfo only in info mode. Log_Load builds the child controls lazily
 * in a fixed order, because each control's position comes from the ones built before it. It then
 * draws the text and the scroll bar. Every redraw must run DrawList or DrawInfo before
 * DrawScrollBar, since the scroll bar reads the page size and the wrapped-row count those methods
 * store. Log_Closing disposes the controls and sets them to null, so the next Load rebuilds them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace WildfireOcpGui
{
	/// <summary>
	/// Summary description for Log.
	/// </summary>
	public class Log : System.Windows.Forms.Form
	{

		#region Variables and Initialization

		/// <summary>
		/// Structure that contains description of a log event, including time
		/// error code, and short description
		/// </summary>
		public struct LOGENTRY
		{
			/// <summary>
			/// In info mode only description is filled in; time and code stay null, and DrawInfo
			/// reads only description.
			/// </summary>
			public string time;
			public string code;
			public string description;
		}

		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Adding main menu to Log since main menu was created in Designer 
		/// without this code after constructor it did not show up 
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// raised when the information screen asks to be closed
		/// </summary>
		public event ButtonEventArgs.ButtonEventHandler ClickEvent
		{
			// Subscribers are kept in m_clickEventHandler, which OnClickInfo invokes with
			// CloseInfo when Cancel arrives in info mode.
			add
			{
				m_clickEventHandler += value;
			}
			remove
			{
				m_clickEventHandler -= value;
			}
		}

		private ButtonEventArgs.ButtonEventHandler m_clickEventHandler = null;

		private int m_iBorderLeft   = Utils.BorderLeft;
		/// <summary>
		/// The right border is four times the shared value; it narrows the form in the constructor
		/// and sets the gap between the list box and the up button.
		/// </summary>
		private int m_iBorderRight  = 4 * Utils.BorderRight;
		private int m_iBorderTop    = Utils.BorderTop;
		private int m_iBorderBottom = Utils.BorderBottom;

		/// <summary>
		/// control that called the Log function
		/// </summary>
		private System.Windows.Forms.Control m_controlParent = null;

		/// <summary>
		/// offset in pixels for y position
		/// </summary>
		private int m_yOffsetInPixels = 0;

		/// <summary>browse area</summary>
		private ButtonArea m_buttonarea = null;

		/// <summary>background picturebox</summary>
		private System.Windows.Forms.PictureBox m_pictureboxBack = null;

		/// <summary>
		/// scroll area
		/// </summary>
		private System.Windows.Forms.PictureBox m_pictureboxScroll = null;

		/// <summary>
		/// list area for log entries
		/// </summary>
		private System.Windows.Forms.PictureBox m_pictureboxList = null;

		/// <summary> array of log entries </summary>
		private System.Collections.ArrayList m_arrayList = null;

		/// <summary> Header title for screen </summary>
		private System.Windows.Forms.Label m_label = null;

		/// <summary> scrollbar background, with a width of the background
		/// and a length of the scroll area </summary>
		private System.Drawing.Bitmap m_bitmapScrollBack = null;
			
		/// <summary> scrollbar thumb, with a falld length </summary>
		private System.Drawing.Bitmap m_bitmapScrollThumb = null;

		/// <summary> up scroll button </summary>
		private Buttons m_buttonUp = null;

		/// <summary> down scroll button </summary>
		private Buttons m_buttonDown = null;

		/// <summary> bitmap path for the buttons </summary>
		private string m_strResource = null;

		/// <summary> width of the up and down scrollbuttons </summary>
		private System.Drawing.Size m_sizeArrow;

		/// <summary> x position for list details </summary>
		private float m_listIndentRight = 0;

		/// <summary> x position for first line of list details </summary>
		private float m_listIndentLeft = 0;

		/// <summary> height of lines for list area </summary>
		private float m_textHeight = 0;

		/// <summary> height of double lines for list area </summary>
		private float m_textHeightDouble = 0;

		/// <summary> displays the log from this index
		/// as the start index </summary>
		private int m_startTextIndex = 0;

		/// <summary> end index shown </summary>
		private int m_endTextIndex = 0;

		/// <summary> maximum number of lines that can be displayed </summary>
		private int m_maxDisplayLines = 0;

		/// <summary> number of entries with two lines to display </summary>
		private int m_numDoubleLineEntries = 0;

		/// <summary> if this log contains information
		/// true - this log contains information
		/// false - this log contains operator log
		/// </summary>
		private bool m_isInfo = false;

		/// <summary>
		/// GUI initialization of variables
		/// </summary>
		/// <param name="parent"> parent Form should be the Control that called this UI </param>
		/// <param name="a_iOffset">offset in pixels for y position</param>
		/// <param name="a_isInfo">
		/// if this log contains information
		/// true this log contains information
		/// false this log contains operator log
		/// </param>
		public Log (System.Windows.Forms.Control a_controlParent, 
					int a_iOffset,
					bool a_isInfo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// These must be stored before Load, which reads the offset to place the background and
			// the mode flag to pick the button style, heading and drawing method.
			m_controlParent = a_controlParent;
			m_yOffsetInPixels = a_iOffset;
			m_isInfo = a_isInfo;
      
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

			this.BackColor = Utils.colorOUTLINE;

			this.Width = 478 - m_iBorderRight;
			this.Height = 638;
	
			// Height 638 gives Top = 319 - 638 / 2 = 0, and Left = 239 - Width / 2 - m_iBorderLeft
			// centres the narrowed form on x = 239 and then shifts it left by one left border.
			this.Top = 319 - this.Height / 2;
			this.Left = 239 - this.Width / 2 - m_iBorderLeft;

			// Initial capacity matches the trim limit of 300 used when entries are added.
			m_arrayList = new System.Collections.ArrayList(Utils.iMAX_EVENT_MESSAGES);
		}

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.SuspendLayout();
      // 
      // Log
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(638, 455);
      this.Menu = this.mainMenu1;
      this.Name = "Log";
      this.Text = "Log";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.Log_Closing);
      this.Load += new System.EventHandler(this.Log_Load);
      this.ResumeLayout(false);

		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && this.components != null )
				this.components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Methods

		/// <summary>
		/// add an event to this log
		/// </summary>
		/// <param name="a_date"> </param>
	  /// <param name="a_time"> eg "11:13" </param>
		/// <param name="a_eventCode"> eg "1510" </param>
		/// <param name="a_description"> eg "Vol Top Hi" </param>
	  public void AddEvent(string a_date,
							string a_time, 
							int a_eventCode, 
							string a_description) 
		{
			//disable event log for info
			if(false == m_isInfo)
			{
				// Only operator mode records events; in info mode the call does nothing. New
				// entries are inserted at index 0, so the newest is shown first. The view jumps
				// back to the top and is redrawn only once Load has created the boxes; otherwise
				// the next Load draws it.
				LOGENTRY logEntry = new LOGENTRY();

				logEntry.time = a_time;
				logEntry.code = a_eventCode.ToString();
				logEntry.description = a_description;

				// Trimming runs before the insert: once Count is 301, index 300 (the oldest) is
				// removed, leaving 300, and the insert brings it back to 301, so the list never
				// grows past 301 entries.
				if(Utils.iMAX_EVENT_MESSAGES < m_arrayList.Count)
				{
					//remove last entry
					m_arrayList.RemoveAt(Utils.iMAX_EVENT_MESSAGES);
				}

				//insert news event to top of log
				m_arrayList.Insert(0, logEntry);

				//if the list has been created already
				if(null != m_pictureboxScroll
					&& null != m_pictureboxList)
				{
					//display new text at start
					m_startTextIndex = 0;

					//redraw drawing area 
					DrawList();

					//display new scrollbar
					DrawScrollBar();
				}
			}	
		} 

		/// <summary>
		/// add information to this log
		/// </summary>
		/// <param name="a_description"> information eg software version </param>
		public void AddInfo(string a_description) 
		{
			// Info-mode counterpart of AddEvent: the same newest-first insert and trim, but it
			// redraws with DrawInfo.
			if(m_isInfo)
			{
				LOGENTRY logEntry = new LOGENTRY();

				// Only the description is stored; DrawInfo later splits it at its first colon into
				// a label line and a value line.
				logEntry.description = a_description;

				if(Utils.iMAX_EVENT_MESSAGES < m_arrayList.Count)
				{
					//remove last entry
					m_arrayList.RemoveAt(Utils.iMAX_EVENT_MESSAGES);
				}

				//insert news event to top of log
				m_arrayList.Insert(0, logEntry);

				//if the list has been created    
				if(null != m_pictureboxScroll
					&& null != m_pictureboxList)
				{
					//display new text at start
					m_startTextIndex = 0;

					//redraw drawing area 
					DrawInfo();

					//display new scrollbar
					DrawScrollBar();
				}
			}

		}

		/// <summary>
		/// clear all entries in this list view and then resets the list
		/// invoked from the SetupLog screen button and
		/// exiting this Setup Log screen
		/// </summary>
		public void ClearListView() 
		{
			string time;
			string date;
			string timeFormat;

			// This entry only carries the localized message into AddEvent; the struct itself is
			// never added to the list.
			LOGENTRY logEntry = new LOGENTRY();

			date = "";
			// "hh" is a 12-hour clock, so 3:05:09 PM shows as 03:05:09. The assignment inside the
			// call just keeps the pattern in timeFormat.
			time = DateTime.Now.ToString(timeFormat = "hh:mm:ss");

			logEntry.description = ResourceString.LoadStr(
															"MESSAGE_LOG_CLEAR");

			//remove all records
			m_arrayList.Clear();

			// In log mode the emptied list gets one new entry with code 0 and the cleared message,
			// so the operator sees when the log was cleared. AddEvent redraws it when the boxes
			// exist.
			if(false == m_isInfo)
			{
				AddEvent(date,
							time,
							0,
							logEntry.description);
			}

			if (null != m_pictureboxList)
			{
				DrawList();
			}
		}

		#endregion
		
		#region Event Handlers

		/// <summary>
		/// initialize
		/// Called whenever the form becomes visible
		/// </summary>
		private void Log_Load(object a_objectSender,
							   System.EventArgs a_eventargs) 
		{
			// Each control is created only while its field is null, so a Load after Log_Closing
			// rebuilds everything. The button area comes first because its AreaHeight sizes the
			// background. Info mode uses the SettingsPopUp style wired to OnClickInfo; log mode
			// uses MessageLog wired to OnClickButton.
			if (null == m_buttonarea)
			{
				//we have our buttonarea
				if(m_isInfo)
				{
					m_buttonarea = new ButtonArea(this,
						ButtonArea.ButtonAreaStyle.SettingsPopUp,
						m_yOffsetInPixels);

					m_buttonarea.ClickEvent +=
						new ButtonEventArgs.ButtonEventHandler(
									OnClickInfo);
				}
				else
				{
					m_buttonarea = new ButtonArea(this,
						ButtonArea.ButtonAreaStyle.MessageLog,
						m_yOffsetInPixels);
	
					m_buttonarea.ClickEvent +=
						new ButtonEventArgs.ButtonEventHandler(
									OnClickButton);
				}
			}

			//we don't have a background picturebox
			if (null == m_pictureboxBack)
			{
				m_pictureboxBack = new System.Windows.Forms.PictureBox();
				// The background starts at the y offset and stops above the button area. DrawFrame
				// paints the frame into the bitmap it is given here.
				m_pictureboxBack.Location = new System.Drawing.Point(
							this.ClientRectangle.X,
							m_yOffsetInPixels);
				m_pictureboxBack.Width = this.ClientRectangle.Width;
				m_pictureboxBack.Height = this.ClientRectangle.Height 
											- m_buttonarea.AreaHeight;
				m_pictureboxBack.BackColor = Utils.colorMID_BACKGROUND;
				m_pictureboxBack.Image = new System.Drawing.Bitmap(
												m_pictureboxBack.Width,
												m_pictureboxBack.Height);

				// add to parent form
				Utils.UseParent(ref m_pictureboxBack, this);

				//bring to front
				m_pictureboxBack.BringToFront();
			}

			//define path
			m_strResource = "FrameSettings.";

			//draw frame
			DrawFrame();

			//create up and down scroll buttons
			//for file list
			Bitmap bitmap = Utils.GetGraphic(m_strResource + "UpUp.png");

			// Arrow size is the up-arrow image plus a scaled 8 pixels. If the image cannot load,
			// m_sizeArrow keeps whatever size it already had, which is zero on the first Load.
			if (null != bitmap)
			{
				//determine size
				m_sizeArrow = bitmap.Size;
				m_sizeArrow.Width += Utils.ScaleNumber(8);

				bitmap.Dispose();
			}

			// The up button sits near the background's right edge, 85 pixels below its top.
			// SetKeyEvent ties the parent's Up key to this button. Both arrows share
			// OnScrollClick, which tells them apart by sender.
			if (null == m_buttonUp)
			{
				//create up scroll button
				m_buttonUp = new Buttons(m_pictureboxBack,
					m_strResource + "UpUp.png",
					m_strResource + "UpDown.png",
					m_pictureboxBack.Width - m_sizeArrow.Width 
						+ Utils.ScaleNumber (4) - Utils.BorderButtonGraphic,
					m_pictureboxBack.Top + 85);

				//add event handlers
				m_buttonUp.Click += 
					new ButtonsBase.EventHandler(OnScrollClick);

				//add keyboard event handlers
				m_buttonUp.SetKeyEvent(m_controlParent, Utils.Button.Up, false);
			}

			// The down button lines up with the up button and sits just above the background's
			// bottom edge, inset by the button border and a scaled 4 pixels.
			if (null == m_buttonDown)
			{
				//create down scroll button
				m_buttonDown = new Buttons(m_pictureboxBack,
					m_strResource + "DownUp.png",
					m_strResource + "DownDown.png",
					m_pictureboxBack.Width - m_sizeArrow.Width 
						+ Utils.ScaleNumber (4) - Utils.BorderButtonGraphic,
					m_pictureboxBack.Height - m_sizeArrow.Height
							- Utils.BorderButtonGraphic - Utils.ScaleNumber (4));

				//add event handlers
				m_buttonDown.Click += 
					new ButtonsBase.EventHandler(OnScrollClick);

				//add keyboard event handlers
				m_buttonDown.SetKeyEvent(m_controlParent, Utils.Button.Down, false);
			}

			//create a scroll bar for the displaylist
			if (null == m_pictureboxScroll)
			{
				// The scroll strip is centred under the up button and runs from that button's
				// bottom edge down to the down button's top. Its width is that of the thumb-bottom
				// image; if the image cannot load, the PictureBox keeps its default width.
				m_pictureboxScroll = new System.Windows.Forms.PictureBox();
				
				using (Bitmap tempBmp = Utils.GetGraphic(m_strResource + "ThumbBottom.png"))
				{
					if (null != tempBmp)
					{
						m_pictureboxScroll.Width = tempBmp.Width;                        
					} 
				}

				m_pictureboxScroll.Left = m_buttonUp.Location.X 
											+ m_buttonUp.Width / 2 
											- m_pictureboxScroll.Width / 2;
				m_pictureboxScroll.Top = m_buttonUp.Location.Y 
											+ m_buttonUp.Height;

				// The strip starts with no image; DrawScrollBar builds it and replaces it on each
				// redraw.
				m_pictureboxScroll.Image = null;

				using (Bitmap tempBmp = Utils.GetGraphic(m_strResource + "ThumbBottom.png"))
				{
					if (null != tempBmp)
					{
						m_pictureboxScroll.Width = tempBmp.Width;                        
					} 
				}

				m_pictureboxScroll.Height = m_buttonDown.Location.Y 
											- m_pictureboxScroll.Top;
				m_pictureboxScroll.BackColor = m_pictureboxBack.BackColor;

				// add to parent form
				Utils.UseParent(ref m_pictureboxScroll, m_pictureboxBack);
			}

			if (null == m_pictureboxList)
			{
				//create picture box for list view
				m_pictureboxList = new System.Windows.Forms.PictureBox();
				// The list box spans from twice the left border to one right border short of the
				// up button. Vertically it runs from the up button's top to the down button's top
				// plus that button's width.
				m_pictureboxList.Left = m_pictureboxBack.Left + 2*m_iBorderLeft;
	            m_pictureboxList.Top = m_buttonUp.Location.Y;
				m_pictureboxList.Width = m_buttonUp.Location.X 
											- m_pictureboxList.Left
											- m_iBorderRight;
				m_pictureboxList.Height = m_buttonDown.Location.Y 
									+ m_buttonDown.Width - m_buttonUp.Location.Y;
				m_pictureboxList.BackColor = Utils.colorMID_BACKGROUND;

				// add to parent form
				Utils.UseParent(ref m_pictureboxList, m_pictureboxBack);

				// The list draws into its own bitmap, which DrawList and DrawInfo repaint
				// completely and then invalidate.
				m_pictureboxList.Image = new System.Drawing.Bitmap(
					m_pictureboxList.Width,m_pictureboxList.Height);

				m_pictureboxList.BringToFront();
			}

			//if we don't have any records
			if (null == m_arrayList)
			{
				m_arrayList = new System.Collections.ArrayList(Utils.iMAX_EVENT_MESSAGES);
			}
			
			// The text must be drawn first: DrawScrollBar sizes the thumb from m_maxDisplayLines
			// and places it using m_numDoubleLineEntries, and both are set by these drawing
			// methods.
			if (m_isInfo)
			{
				//draw box with details in it for information)
				DrawInfo();
			}
			else
			{
				//draw box with details in it for log)
				DrawList();
			}

			//draw scroll bar
			DrawScrollBar();

		}

		/// <summary>
		/// Occurs before the form is closed.
		/// </summary>
		private void Log_Closing(object sender, 
								 System.ComponentModel.CancelEventArgs e)
		{
			//clean up images
            if (null != m_pictureboxBack)
            {
                // Everything Log_Load created is disposed and set to null, so the null checks
                // there rebuild it on the next Load.
                if (null != m_pictureboxBack.Image)
                {
                    m_pictureboxBack.Image.Dispose();
                }
                m_pictureboxBack.Dispose();

                m_pictureboxBack = null;
            }

			if (null != m_buttonarea)
			{
				// Detaches whichever handler Load attached for this mode. Removing a new delegate
				// to the same instance method removes the one added earlier.
				if (m_isInfo)
				{
					m_buttonarea.ClickEvent -=
						new ButtonEventArgs.ButtonEventHandler(OnClickInfo);
				}
				else
				{
					m_buttonarea.ClickEvent -=
						new ButtonEventArgs.ButtonEventHandler(OnClickButton);
				}
			
				m_buttonarea.Dispose();
				m_buttonarea = null;
			}

			if (null != m_label)
			{
				m_label.Dispose();
				m_label = null;
			}
			
			if (null != m_pictureboxScroll)
			{
				if (null != m_pictureboxScroll.Image)
				{
					m_pictureboxScroll.Image.Dispose();
				}
				m_pictureboxScroll.Dispose();
				m_pictureboxScroll = null;
			}

			if (null != m_pictureboxList)
			{
				if (null != m_pictureboxList.Image)
				{
					m_pictureboxList.Image.Dispose();
				}
				m_pictureboxList.Dispose();
				m_pictureboxList = null;
			}

			if (null != m_buttonUp)
			{
				m_buttonUp.Click -= new ButtonsBase.EventHandler(
				                                         OnScrollClick);
				m_buttonUp.Dispose();
				m_buttonUp = null;
			}

            if (null != m_buttonDown)
			{
				m_buttonDown.Click -= new ButtonsBase.EventHandler(
				                                         OnScrollClick);
				m_buttonDown.Dispose();
				m_buttonDown = null;
			}

			// Both scroll bitmaps are rebuilt by DrawScrollBar on every redraw, so dropping them
			// here loses nothing.
			if (null != m_bitmapScrollBack)
			{
				m_bitmapScrollBack.Dispose();
				m_bitmapScrollBack = null;
			}

			if (null != m_bitmapScrollThumb)
			{
				m_bitmapScrollThumb.Dispose();
				m_bitmapScrollThumb = null;
			}

			// Only info entries are dropped; the operator log keeps its entries through closing,
			// so they show again on the next Load.
			if (m_isInfo && null != m_arrayList)
			{
				m_arrayList.Clear();
			}
		}

		/// <summary>
		/// create the log view display
		/// using the parent panel
		/// with a indent of 10 pixels from the edges of its parent
		/// with a height of 10 pixels
		/// with a width of the default button + 10 pixels
		/// whenever the ShowLog displays the form
		/// activate event calls this method
		/// </summary>
		private void DrawList() 
		{
			//create Font for text
			System.Drawing.Font font = new System.Drawing.Font(Settings.GetCurrentFont(), 12,
															  FontStyle.Bold);
			
			//create graphic that is black
			SolidBrush brush = new SolidBrush(Utils.colorMID_TEXT);

			//set starting position of left edge of time
			float left = 0;
			float top = 0;
			
			SizeF nextSpot;
			SizeF nextSpotCheck; 

			string spacer = "  ";

			LOGENTRY logEntry;

			int index = 0;

			//create a Graphic object that needs to be
			// destroyed to save memory
			using ( System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(
												m_pictureboxList.Image))
			{

				//set background
				SolidBrush brushBack = new SolidBrush(Utils.colorMID_BACKGROUND);
				graphics.FillRectangle(
						brushBack, 
						0, 
						0, 
						m_pictureboxList.Width, 
						m_pictureboxList.Height);


				// Each column is as wide as the wider of a sample value or its localized header,
				// plus two spaces. For example, if "12:00:00  " measures 80 and the TIME header
				// 60, the code column starts at x = 80.
				nextSpot = graphics.MeasureString("12:00:00" 
					+ spacer, 
					font);

				nextSpotCheck = 
					graphics.MeasureString(ResourceString.LoadStr("TIME")
					+ spacer, font);

				graphics.DrawString(ResourceString.LoadStr("TIME"),
									 font, 
									 brush,
									 left,
									 top);

				// Line height comes from the bold header font and is reused for every row; a
				// wrapped row is twice that height.
				m_textHeight = nextSpot.Height;
				m_textHeightDouble = 2 * m_textHeight;

				if(nextSpot.Width > nextSpotCheck.Width)
				{
					left += nextSpot.Width;
				}
				else
				{
					left += nextSpotCheck.Width;
				}

				//save left indent position
				m_listIndentLeft = left;

				// The description column starts after the code column, which is sized by the same
				// rule using a four-digit sample code.
				nextSpot = graphics.MeasureString(
					ResourceString.LoadStr("CODE") 
					+ spacer,
					font);

				nextSpotCheck =  graphics.MeasureString(
					"1234" 
					+ spacer,
					font);

				graphics.DrawString(ResourceString.LoadStr("CODE"),
									 font, 
									 brush,
									 left,
									 top);

				if(nextSpot.Width > nextSpotCheck.Width)
				{
					left += nextSpot.Width;
				}
				else
				{
					left += nextSpotCheck.Width;
				}

				//save right indent position
				m_listIndentRight = left;

				graphics.DrawString(
					ResourceString.LoadStr("EVENT_DESCRIPTION"),
					font, 
					brush,
					left,
					top);

				// Rows start one header line down, in a regular font and gold brush.
				top += m_textHeight;

				//set font to regular
				font.Dispose();
				brush.Dispose();
				font = new System.Drawing.Font(Settings.GetCurrentFont(), 12,
															  FontStyle.Regular);
				//set color to Solid yellow
				brush = new SolidBrush(Utils.colorGOLD_TEXT);

				// Page size is the list height minus the header line, divided by one regular row
				// height. For example, height 500, header 20 and row 18 give 480 / 18 = 26, the
				// step OnScrollClick uses.
				nextSpot = graphics.MeasureString(
					"1234" 
					+ spacer,
					font);

				//save indent position
				m_maxDisplayLines = (m_pictureboxList.Height 
									- (int) m_textHeight) 
									/ (int) nextSpot.Height;


				// Drawing starts at m_startTextIndex. It stops when the entries run out or when
				// the running y plus one line no longer stays above m_pictureboxList.Bottom. The
				// wrapped-row count is rebuilt on every draw.
				m_numDoubleLineEntries = 0;
				for(index = m_startTextIndex;
					(m_pictureboxList.Bottom > top + m_textHeight)
					&& (index < m_arrayList.Count);
					index++)
				{
					logEntry = (LOGENTRY)m_arrayList[index];
					graphics.DrawString(
						logEntry.time, 
						font, 
						brush, 
						0, 
						top);
			
					graphics.DrawString(
						logEntry.code,
						font, 
						brush, 
						m_listIndentLeft,
						top);

					nextSpot = graphics.MeasureString(logEntry.description, font);

					// A description that would reach past the list's Right value is drawn into a
					// rectangle two lines high so it wraps. A single word with no space has no
					// break point, so a space is inserted first.
					if(m_pictureboxList.Right <= nextSpot.Width 
											+ m_listIndentRight)
					{
						if(-1 == logEntry.description.IndexOf(" "))
						{
							// The break point is estimated from the average character width. For
							// example, a 30-character word measuring 300 averages 10 per
							// character; with 200 available after the indent, the space goes in at
							// index 20.
							float charDiv = nextSpot.Width
										/ logEntry.description.Length;
							
							int div =  (int) ((m_pictureboxList.Right - m_listIndentRight)
											/ charDiv);

							//force a space
							graphics.DrawString(
								logEntry.description.Insert(div, " "),
								font, 
								brush, 
								new RectangleF(m_listIndentRight,
								//optimal x position
								top, 
								//make sure this log box doesn't dispaly off screen
								m_pictureboxList.Right - m_listIndentRight, 
								m_textHeightDouble)); //optimal heights
						}
						else
						{
							graphics.DrawString(
								logEntry.description, 
								font, 
								brush, 
								new RectangleF(m_listIndentRight, //optimal x position
								top, //this log box doesn't dispaly off screen
								m_pictureboxList.Right - m_listIndentRight,
								m_textHeightDouble)); //optimal heights
						}
						// A wrapped row uses two lines and is counted, and DrawScrollBar later
						// subtracts that count when placing the thumb.
						top += m_textHeightDouble;

						m_numDoubleLineEntries++;
					}
					else
					{
						graphics.DrawString(
							logEntry.description, 
							font, 
							brush, 
							m_listIndentRight,
							top);
						top += m_textHeight;
					}
				}

				// m_endTextIndex ends up one past the last entry drawn.
				m_endTextIndex = index;

				brushBack.Dispose();
			} //using graphics

			font.Dispose();
			brush.Dispose();

			// Invalidate makes the box repaint from its changed bitmap; BringToFront keeps it
			// above the background box.
			m_pictureboxList.Invalidate();
			m_pictureboxList.BringToFront();
		}

		/// <summary>
		/// create the log view display
		/// using the parent panel
		/// with a indent of 10 pixels from the edges of its parent
		/// with a height of 10 pixels
		/// with a width of the default button + 10 pixels
		/// whenever the ShowLog displays the form
		/// activate event calls this method
		/// </summary>
		private void DrawInfo() 
		{
			//create Font for text
			System.Drawing.Font fontRegular = new System.Drawing.Font(
														Settings.GetCurrentFont(), 14,
														FontStyle.Regular);

			//create graphic that is black
			SolidBrush brushRegular = new SolidBrush(Utils.colorMID_TEXT);
			//set color to Solid yellow
			SolidBrush brushYellow = new SolidBrush(Utils.colorGOLD_TEXT);

			//set starting position of left edge of time
			float top = 0;

			SizeF nextSpot;

			string firstSection = null;

			string secondSection = null;

			LOGENTRY logEntry;

			int index = 0;

			//create a Graphic object that needs to be
			// destroyed to save memory
			using ( System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(
				m_pictureboxList.Image))
			{
				//set background
				SolidBrush brushBack = new SolidBrush(Utils.colorMID_BACKGROUND);
				graphics.FillRectangle(
						brushBack, 
						0, 
						0, 
						m_pictureboxList.Width, 
						m_pictureboxList.Height);

				//set indent position
				nextSpot = graphics.MeasureString(
					"AAAA", 
					fontRegular);

				m_textHeight = nextSpot.Height;

				// At 14 points, the height of "AAAA" sets the line height and its width sets the
				// indent of the value line. Page size is then worked out the same way as in
				// DrawList.
				m_listIndentLeft = nextSpot.Width;

				//calculate 
				m_maxDisplayLines = (m_pictureboxList.Height - (int) m_textHeight) 
									/ (int) nextSpot.Height;

				// Every info entry takes two lines, so each one is counted as a double-line entry.
				m_numDoubleLineEntries = 0;

				for(index = m_startTextIndex;
					(m_pictureboxList.Bottom > top + m_textHeight) 
					&& (index < m_arrayList.Count);
					index++)
				{
					logEntry = (LOGENTRY)m_arrayList[index];

					//parse at :
					int colonIndex = logEntry.description.IndexOf(":") + 1;

					// The split falls just after the first colon, which stays with the first part:
					// "Name: value" gives "Name:" in text colour at x 0 and " value" in gold on
					// the next line at the indent. With no colon, IndexOf gives -1, so colonIndex
					// becomes 0, the first part is empty and the whole text goes on the second
					// line.
					int last = logEntry.description.Length;

					if(-1 != colonIndex )
					{
						//get string ending in :
						firstSection = logEntry.description.Substring(
							    0, 
								colonIndex);

						//get string after :
						secondSection = logEntry.description.Substring(
							colonIndex, 
							last - colonIndex);
					
					}
 
					//write first part with regular color and 
					//font on left
					graphics.DrawString(
						firstSection, 
						fontRegular, 
						brushRegular, 
						0, 
						top);

					top += m_textHeight;

					//write in color on next lien in yellow
					graphics.DrawString(
						secondSection, 
						fontRegular, 
						brushYellow, 
						m_listIndentLeft,
						top);
					
					top += m_textHeight;
					
					m_numDoubleLineEntries++;
				}

				// As in DrawList, this is one past the last entry drawn.
				m_endTextIndex = index;

				brushBack.Dispose();
			} //using graphics

			fontRegular.Dispose();
			brushRegular.Dispose();
			brushYellow.Dispose();
			
			m_pictureboxList.Invalidate();
			m_pictureboxList.BringToFront();


		}
		/// <summary>
		/// create the scroll bar from the two bitmap images
		/// one for a white bar and the next for a gold thumb
		/// This method can be called when a new error are logged
		/// and to draw the scroll bar size properly.
		/// </summary>
		private void DrawScrollBar() 
		{
			int height = 0;
			int height0 = 0;
			int offset = 0;
			System.Drawing.Bitmap bmp = null;

			// The track is rebuilt at the strip's full height on every call, so it follows any
			// change to the strip size.
			Utils.CreateImageVertical(
				"Frame.ScrollTop.png",
				"Frame.ScrollMiddle.png",
				"Frame.ScrollBottom.png",    
				m_pictureboxScroll.Height, 
				ref m_bitmapScrollBack);

			//now reuse images for thumb
			if (m_arrayList.Count > m_maxDisplayLines)
			{
				// Thumb length is the visible share of the track. For example, 12 lines per page,
				// a 400-pixel track and 50 entries give 12 * 400 / 50 = 96; when every entry fits,
				// the thumb fills the track.
				height = m_maxDisplayLines 
						* m_pictureboxScroll.Height
						/ m_arrayList.Count;
			}
			else
			{
				//thumb to scrollbar size
				height = m_pictureboxScroll.Height;
			}

			using(Bitmap bmpTop = Utils.GetGraphic(m_strResource + "ThumbTop.png"))
			{
				using(Bitmap bmpBottom = Utils.GetGraphic(m_strResource + "ThumbBottom.png"))
				{
					// The minimum thumb length is the thumb's top plus bottom image heights, so
					// both end caps fit. If either image cannot load, the minimum becomes the full
					// track height.
					height0 = m_pictureboxScroll.Height;
					
					if (null != bmpTop && null != bmpBottom)
					{
						height0 = bmpTop.Height + bmpBottom.Height; 
					} 
				}
			}

			if (height < height0)
			{
				//if this thumb image is larger than the
				//scroll bar area recalc it 
				//at least large enough to draw it
				height = height0;
			}

			// in small scroll bars the bottom image covers the upper one
			// make the deeper on the lower side
			Utils.CreateImageVertical(
				m_strResource + "ThumbTop.png",
				m_strResource + "ThumbMiddle.png",
				m_strResource + "ThumbBottom.png",    
				height, 
				ref m_bitmapScrollThumb);

			//draw graphic
			if (null != m_bitmapScrollBack
				&& null != m_bitmapScrollThumb)
			{
				// From here on, the height of the thumb bitmap actually built is used, not the
				// requested one.
				height = m_bitmapScrollThumb.Height;

				//get location of scroll box
				if ((0 < m_arrayList.Count)
					&& (m_arrayList.Count > m_numDoubleLineEntries))
				{
				    // The offset scales the first shown index to the track, dividing by the entry
				    // count minus wrapped rows. For example, start 10, track 400 and 50 entries
				    // with 5 wrapped give 10 * 400 / 45 = 88 pixels.
				    offset = (m_startTextIndex 
						      * m_pictureboxScroll.Height)
						      / (m_arrayList.Count - m_numDoubleLineEntries);
				}
				else
				{
					offset = 0;
				}

				//do not draw offscreen
				if (offset + height > 
                    m_pictureboxScroll.Height)
				{
					// The thumb is pulled up so its bottom edge stays on the track, for example
					// near the end of a long list.
					offset = m_pictureboxScroll.Height - height;
				}

				// The composite is the size of the track, and the thumb is drawn over it at the
				// computed offset.
				bmp = new Bitmap(m_bitmapScrollBack.Width,
                                  m_bitmapScrollBack.Height);
				
				if (null == bmp)
				{
					return;
				}

				using ( Graphics graphics = Graphics.FromImage(bmp))
				{
					//add image
					graphics.DrawImage(
						            m_bitmapScrollBack,
						            0,
						            0);

					//make white transparent
					System.Drawing.Imaging.ImageAttributes imageAttributes = 
									new System.Drawing.Imaging.ImageAttributes();

					// White thumb pixels become transparent, so the track shows through around the
					// thumb's shape.
					imageAttributes.SetColorKey(
						            Color.White,
						            Color.White);

					//position thumb in scrollbar
					System.Drawing.Rectangle rectangle = new Rectangle(
						            0,
                                  offset, 
						            bmp.Width,
						            bmp.Height);

					//draw transparent thumb on scrollbar
					graphics.DrawImage(
						            m_bitmapScrollThumb,
                                  rectangle,
                                  0,
                                  0, 
						            bmp.Width,
                                  bmp.Height,
						            GraphicsUnit.Pixel,
						            imageAttributes);

					//put scroll bar on screen
		            if(null != m_pictureboxScroll.Image) 
		            {
			            // Each call allocates a new composite, so the previous one is disposed
			            // before being replaced.
			            m_pictureboxScroll.Image.Dispose(); 
		            }

					m_pictureboxScroll.Image = bmp; 

					// Update repaints the strip at once instead of waiting for the next paint
					// message.
					m_pictureboxScroll.Update();
				} //using graphics
			}
		} //DrawScrollBar


		/// <summary>
		/// draw a Frame
		/// </summary>
		private void DrawFrame()
		{
			// Drawing needs the background bitmap created in Log_Load and a positive height; if
			// any frame image fails to load, the method also returns without drawing.
			if (null == m_pictureboxBack.Image)
			{
				return;
			}

			if (0 >= m_pictureboxBack.Height)
			{
				return;
			}

			int areaWidth;
			int areaHeight; 

			int widthRepeat;
			int heightRepeat;
			int currentPosition;

			using (Bitmap imageUL = Utils.GetGraphic(
														"FrameWide.FrameUL.png",
														Utils.TransparentPixel.None))
			using (Bitmap imageUR = Utils.GetGraphic(
														"FrameWide.FrameUR.png",
														Utils.TransparentPixel.None))
			using (Bitmap imageLL = Utils.GetGraphic(
														"FrameWide.FrameLL.png",
														Utils.TransparentPixel.None))
			using (Bitmap imageLR = Utils.GetGraphic(
														"FrameWide.FrameLR.png",
														Utils.TransparentPixel.None))
			using (Bitmap imageTOP = Utils.GetGraphic(
														"FrameWide.FrameTop.png",
														Utils.TransparentPixel.None))
			using (Bitmap imageBOTTOM = Utils.GetGraphic(
														"FrameWide.FrameBottom.png",
														Utils.TransparentPixel.None))
			using (Bitmap imageLEFT = Utils.GetGraphic(
														"FrameWide.FrameLeft.png",
														Utils.TransparentPixel.None))
			using (Bitmap imageRIGHT = Utils.GetGraphic(
														"FrameWide.FrameRight.png",
														Utils.TransparentPixel.None))		
			{
				if(imageUL == null || imageUR == null || imageLL == null ||
					imageLR == null || imageTOP == null || imageBOTTOM == null ||
					imageLEFT == null || imageRIGHT == null)
				{
					return;
				}

				using (Graphics graphics = Graphics.FromImage(m_pictureboxBack.Image))
				{
					//set background
					using (SolidBrush brushBack = new SolidBrush(Utils.colorMID_BACKGROUND))
					graphics.FillRectangle(
						brushBack, 
						0, 
						0, 
						m_pictureboxBack.Image.Width, 
						m_pictureboxBack.Image.Height);

					//determine area to fill
					areaWidth = m_pictureboxBack.Width 
									- imageUL.Width
									- imageUR.Width; 

					// The top and bottom spans, and the left and right spans, are computed
					// separately because the corner images on each side can differ in size.
					int areaWidthBottom = m_pictureboxBack.Width 
									- imageLL.Width
									- imageLR.Width;

					areaHeight = m_pictureboxBack.Height
                                    - imageUL.Height
                                    - imageLL.Height;

					// Each edge loop runs repeat + 1 times, so the last tile covers any remainder.
					// For example, a 100-pixel span with 30-pixel tiles gets 4 tiles reaching 120,
					// and the far corner drawn afterwards covers the overrun.
					int areaHeightRight = m_pictureboxBack.Height
                                    - imageUR.Height
                                    - imageLR.Height;

					//determine positions and sizes
					currentPosition = imageUL.Width;
		
					//paint at least one
					widthRepeat = areaWidth / imageTOP.Width; 

					//start drawing surface
					for (int i = 0; i <= widthRepeat; i++)
					{
						//draw a line across top
						graphics.DrawImage(
							imageTOP, 
							currentPosition,
							0);

						//position next image
						currentPosition += imageTOP.Width;
					}

					//determine where next image goes in position
					currentPosition = imageUL.Height;

					//calculate how many times to draw image at position
					heightRepeat = areaHeight / imageLEFT.Height;

					for (int i = 0; i <= heightRepeat; i++)
					{
						//draw a line across left
						graphics.DrawImage(
							imageLEFT, 
							0, 
							currentPosition);

						//position next image
						currentPosition += imageLEFT.Height;
					}

					//determine where next image goes in position
					currentPosition = imageUR.Height;

					//calculate how many times to draw image at position
					heightRepeat = areaHeightRight / imageRIGHT.Height;
					
					for (int i = 0; i <= heightRepeat; i++)
					{
						//draw a line across right
						graphics.DrawImage(
							imageRIGHT, 
							m_pictureboxBack.Image.Width - imageRIGHT.Width, 
							currentPosition);

						//position next image
						currentPosition += imageRIGHT.Height;
					}

					//determine where next image goes in position
					currentPosition = imageLL.Width;
					
					//calculate how many times to draw image at position
					widthRepeat = areaWidthBottom / imageBOTTOM.Width;
					for (int i = 0; i <= widthRepeat; i++)
					{
						//draw a line across bottom
						//in width
						graphics.DrawImage(
							imageBOTTOM, 
							currentPosition, 
							m_pictureboxBack.Image.Height-imageBOTTOM.Height);
		
						//position next image
						currentPosition += imageBOTTOM.Width;
					}

					// Corners are drawn last so they cover the edge tiles' overrun. The same
					// attributes object is re-keyed between draws: the left corners treat one
					// fixed RGB colour as transparent, and the right corners treat white as
					// transparent.
					System.Drawing.Imaging.ImageAttributes imageAttributes = 
						new System.Drawing.Imaging.ImageAttributes();

					//position upper left corner
					System.Drawing.Rectangle rectangle = new Rectangle(
						0,
						0, 
						imageUL.Width,
						imageUL.Height);

					imageAttributes.SetColorKey(
						Color.FromArgb(44, 59, 85),
						Color.FromArgb(44, 59, 85));

					//draw image
					graphics.DrawImage(
						imageUL,
						rectangle,
                        0,
                        0, 
						imageUL.Width,
                        imageUL.Height, 
						GraphicsUnit.Pixel,
						imageAttributes);

					//make white transparent
					imageAttributes.SetColorKey(
											Color.White,
											Color.White);

					rectangle = new Rectangle(
								    m_pictureboxBack.Image.Width - imageUR.Width, 
									0, 
									imageUR.Width,
									imageUR.Height);

					graphics.DrawImage(
						imageUR,
						rectangle,
                        0,
                        0, 
						imageUR.Width,
                        imageUR.Height, 
						GraphicsUnit.Pixel,
						imageAttributes);


					//position lower left corner
					rectangle = new Rectangle(
								    0,
									m_pictureboxBack.Image.Height - imageLL.Height,
									imageLL.Width,
					imageLL.Height);

					imageAttributes.SetColorKey(
											Color.FromArgb(44, 59, 85),
											Color.FromArgb(44, 59, 85));

					graphics.DrawImage(
						imageLL,
						rectangle,
                        0,
                        0, 
						imageLL.Width,
                        imageLL.Height, 
						GraphicsUnit.Pixel,
						imageAttributes);

					//make white transparent
					imageAttributes.SetColorKey(
											Color.White,
											Color.White);

					rectangle = new Rectangle(
								    m_pictureboxBack.Image.Width - imageLR.Width,
									m_pictureboxBack.Image.Height - imageLR.Height,
									imageLR.Width,
					imageLR.Height);

					graphics.DrawImage(
						imageLR,
						rectangle,
                        0,
                        0, 
						imageLR.Width,
                        imageLR.Height, 
						GraphicsUnit.Pixel,
						imageAttributes);

				} //using graphics
				
                //create a heading
                if (null == m_label)
                {
                    // The heading is created once per Load cycle, with its text chosen by mode,
                    // and placed 40 pixels below the background's top.
                    m_label = Utils.CreateLabel(this);
					if (m_isInfo)
					{
						m_label.Text = ResourceString.LoadStr("INFORMATION");
					}
					else
					{
						m_label.Text = ResourceString.LoadStr("OPERATOR_LOG");
					}
                    m_label.Bounds = new Rectangle(
                                            m_pictureboxBack.Left + 3,
                                            m_pictureboxBack.Top + 40,
                                            m_pictureboxBack.Width - 30,
                                            30);
                    m_label.BackColor = Color.FromArgb(245, 221, 206);
                }

				// Raised on every call so the freshly painted background does not cover it.
				m_label.BringToFront();
			}

		}

		/// <summary>
		/// Override the FormWin - this stops this form erasing background
		/// which means it doesn't flash while drawing controls
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

	
		/// <summary>
		/// handler when the scroll buttons are clicked
		/// </summary>
		/// <param name="a_objectSender"> the control clicked </param>
		/// <param name="a_eventargs"> the event details of the click
		/// </param> 
		private void OnScrollClick(object a_objectSender,
					                System.EventArgs a_eventargs) 
		{
			if (m_buttonUp == a_objectSender)
			{
				// Up moves back one page, stopping at the start. For example, with 26 lines per
				// page, 30 goes to 4 and 4 goes to 0.
				if (0 <= m_startTextIndex - m_maxDisplayLines)
				{
					m_startTextIndex -= m_maxDisplayLines;
				}
				else
				{
					m_startTextIndex = 0;
				}
			}
			//if down button clicked
			else if (m_buttonDown == a_objectSender)
			{
				// Down moves a full page while more than a page remains, then steps one entry at a
				// time while more than half a page remains. With 50 entries and 10 per page, 30
				// goes to 40, then 41 and so on up to 45.
				if(m_arrayList.Count 
                    > m_startTextIndex + m_maxDisplayLines)
				{
					m_startTextIndex += m_maxDisplayLines;
				}
                else if (m_arrayList.Count
                    > m_startTextIndex + (m_maxDisplayLines/2))
                {
                    m_startTextIndex++;
                }
            }      

			//if we have a list
			if (null != m_pictureboxScroll
				&& null != m_pictureboxList)
			{
				//update list
				if (m_isInfo)
				{
					DrawInfo();
				}
				else
				{
					DrawList();
				}

				//update scrollbar
				DrawScrollBar();
			}
		}

        /// <summary>
        /// handler when a button is clicked
        /// </summary>
        /// <remarks>
        /// Use this handler to implement logic when buttons are clicked
        /// Currently this implements GO and Clear 
        /// </remarks>
        /// <param name="a_objectSender"> the control clicked </param>
        /// <param name="a_eventargs"> the event details of the click </param> 
        private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
        {
            switch (a_buttoneventargs.Button)
            {
                case Utils.Button.Go:
                    // Hiding keeps the form and its entries; unlike closing, it does not run
                    // Log_Closing.
                    this.Hide();
                    break;

                // Cancel empties the log and leaves the single cleared-message entry.
                case Utils.Button.Cancel:
                    //calls the ClearListView() method 
                    //and clears the log view of all list items
                    //and displays the message log cleared
                    ClearListView();
                    break;

                default:
                    break;
            }
        }

		/// <summary>
		/// handler when a info button is clicked.
		/// when the escape button is pressed, close event is fired to the main form and
		/// finally this screen will be closed.
		/// </summary>
		/// <remarks>
		/// Use this handler to implement logic when buttons are clicked
		/// Currently this implements Cancel
		/// </remarks>
		/// <param name="a_objectSender"> the control clicked </param>
		/// <param name="a_eventargs"> the event details of the click </param> 
		private void OnClickInfo(object a_objectSender, 
							ButtonEventArgs a_buttoneventargs)
		{
			Utils.Button button = a_buttoneventargs.Button;

			switch(button)
			{
				case Utils.Button.Cancel:		//event handler for ESC key
					// Closing is left to whoever subscribed to ClickEvent; with no subscriber the
					// key does nothing here.
					if (null != m_clickEventHandler && m_isInfo)
					{
						m_clickEventHandler(this, new ButtonEventArgs(Utils.Button.CloseInfo));
					}
					break;
			}
		}

		/// <summary>
		/// handler when a display list line is clicked
		/// </summary>
		/// <param name="a_objectSender"> the control clicked </param>
		/// <param name="a_eventargs"> the event details of the click </param> 
		private void OnClickItem(object a_objectSender,
								  System.EventArgs a_eventargs) 
		{
			// Select matches no case in OnClickButton and falls through to default.
			OnClickButton(a_objectSender, 
				new ButtonEventArgs(Utils.Button.Select));
		}
		#endregion
	}
}
