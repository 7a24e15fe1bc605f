/*
 * Builds the pop-up shown while a job or test runs and routes its input to the scanner through
 * Send. The constructor creates a button area and an item list; in Normal mode the list holds
 * function-key items, and in other modes a picture box shows a bitmap. That bitmap is drawn once
 * as either a patch grid or a front and rear counter layout, chosen by Settings.ImageAddressMode.
 * UpdatePatchData later repaints only the numbers. It relies on the fonts, brushes and positions
 * stored by that first drawing, so both steps must take the same branch. PaperPresent, OutOfPaper
 * and Resume swap the button area between its Scanning and ScanningResume styles.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace WildfireOcpGui {
	// Pop up screen.  Overlays other screens.
	internal class Scanning : IDisposable
	{
		/// <summary>
		/// Raised only for the Cancel button, before Send.EndOfJob is called, so listeners react
		/// while the job is still ending.
		/// </summary>
		public event ButtonEventArgs.ButtonEventHandler Click;
		private Control				m_controlParent = null;					// handle to our parent
		private int					m_iOffset = 0;							// our offset into the parent
		private ItemScroll			m_itemscroll = null;					// item screen
		private Groups				m_groups = null;						// settings
		private ButtonAreaLarge		m_buttonarea = null;					// buttons area
		private PictureBox			m_picturebox = null;					// picture box for image files (.bmp)
		private Bitmap				m_bitmapPatchTable = null;				// newly scanned Patch table


		/// <summary>
		/// Fixed at construction; decides whether the item list or the picture box is built and
		/// which title the group gets.
		/// </summary>
		private ScannerMode			m_scannerMode = ScannerMode.None;	// indication of what we are doing, which groups to show
		/// <summary>
		/// Y position of each of the six patch type rows, filled by DrawGrid and reused by
		/// DrawPatchData.
		/// </summary>
		private float[]				m_patchTypeY = null;
		/// <summary>
		/// X position of each of the four patch head columns; it also places the four totals.
		/// </summary>
		private float[]				m_patchHeadX = null;
		/// <summary>
		/// Y of the totals row, taken from the vertically centred totals label.
		/// </summary>
		private float				m_patchTotalsY = 0;
		/// <summary>
		/// Font and brush left over from the last layout drawing; the data drawing methods reuse
		/// them, so their final values matter.
		/// </summary>
		private Font				m_patchFont = null;
		private Brush				m_patchBrush = null;
		private Brush				m_fillBrush = null;
		private SizeF m_totalTextSize;
		/// <summary>
		/// Last drawn values, indexed as head + type * 4 for counts 0 to 23, followed by four
		/// totals at 24 to 27; compared with new data so unchanged cells are skipped.
		/// </summary>
		private uint[]				m_patchData = null;	//patch data 24 patch counts and 4 totals 
		/// <summary>
		/// Centres and baseline of the large toggle counters, stored by DrawTogglePatchTotal for
		/// DrawTogglePatchData.
		/// </summary>
		private int					m_frontCountXCenter = 0;
		private int					m_rearCountXCenter = 0;
		private int					m_CountYPos = 0;

							

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		// Release the screen areas and drawing resources
		protected virtual void Dispose(bool a_blDisposing)
		{
			// Managed parts are released only on an explicit Dispose; the finalizer path passes
			// false and releases nothing.
			if (a_blDisposing)
			{
				if (m_itemscroll != null)
				{
					// Removing a freshly built delegate works because delegates compare equal by
					// target and method, so the subscription made in the constructor is detached.
					m_itemscroll.Click -=
						new EventHandler(OnClickItem);
					m_itemscroll.Dispose();
					m_itemscroll = null;
				}
				if (m_buttonarea != null)
				{
					m_buttonarea.ClickEvent -=
						new ButtonEventArgs.ButtonEventHandler(OnClickButton);
					m_buttonarea.Dispose();
					m_buttonarea = null;
				}
				if (m_groups != null)
				{
					m_groups.Dispose();
					m_groups = null;
				}
				if (m_picturebox != null)
				{
					m_picturebox.Dispose();
					m_picturebox = null;
				}
				if (m_bitmapPatchTable != null)
				{
					m_bitmapPatchTable.Dispose();
					m_bitmapPatchTable = null;
				}
				if (m_patchFont != null)
				{
					m_patchFont.Dispose();
					m_patchFont = null;
				}
				if (m_patchBrush != null)
				{
					m_patchBrush.Dispose();
					m_patchBrush = null;
				}
				if (m_fillBrush != null)
				{
					m_fillBrush.Dispose();
					m_fillBrush = null;
				}
			}
		}

		// Constructor.  Create the middle area.
		public Scanning(Control a_controlParent, int a_iOffset, ScannerMode a_scannerMode)
		{
			m_controlParent = a_controlParent;
			m_iOffset = a_iOffset;
			m_scannerMode = a_scannerMode;

			// Create button area first
			m_buttonarea = new ButtonAreaLarge(a_controlParent,
				ButtonAreaLarge.ButtonAreaStyle.Scanning,
				a_iOffset);
			m_buttonarea.ClickEvent +=
				new ButtonEventArgs.ButtonEventHandler(OnClickButton);


			// Only Normal mode subscribes to item clicks, so the function-key items are the only
			// items that act.
			if (ScannerMode.None == a_scannerMode)
			{
				// Create item area
				m_itemscroll = new ItemScroll(a_controlParent, a_iOffset,
											  m_buttonarea.AreaHeight,
											  Utils.MaxItemButtons,
											  ItemScroll.ItemStyle.GreenPopUp, true);
				m_itemscroll.Click +=
					new EventHandler(OnClickItem);
				
			}
			else
			{
				m_itemscroll = new ItemScroll(a_controlParent, a_iOffset,
											  m_buttonarea.AreaHeight,
											  Utils.MaxItemButtons,
											  ItemScroll.ItemStyle.SpecialMode, false);
				// Create patch table picture Box
				// 
				m_picturebox = new System.Windows.Forms.PictureBox();
				// Places the picture box below the top offset and leaves room for the button area,
				// the bottom border and a further 190 pixels.
				m_picturebox.Top = a_iOffset + 60;
				m_picturebox.Left = 6 * Utils.BorderLeft;
				m_picturebox.Width = a_controlParent.ClientRectangle.Width - 12 * Utils.BorderLeft;
				m_picturebox.Height = a_controlParent.ClientRectangle.Height - m_buttonarea.AreaHeight - Utils.BorderBottom - 190;
				m_picturebox.BackColor = Utils.colorTOP_BACKGROUND;
				Utils.UseParent(ref m_picturebox, a_controlParent);
				m_picturebox.BringToFront();
			}
			
			// OK, now we have the area.
			// Set all the stuff on it.
			CreateButtons(a_scannerMode);
			// Shows the group that CreateButtons just built; in modes other than Normal it has a
			// title but no entries.
			m_itemscroll.SetItems(m_groups);
			
		}

		// Destructor
		~Scanning()
		{
			Dispose(false);
		}

	

		// Update patch counts on screen
		public void UpdatePatchData(uint[] a_patchData)
		{

			// The same setting chose the layout in CreateButtons, so the positions drawn there
			// match the repaint chosen here.
			if (Settings.ImageAddressMode) // Regular Patch totals without toggle indication
			{
				DrawPatchData(a_patchData, false);
			}
			else // Patch totals in toggle mode with large indications
			{
				DrawTogglePatchData(a_patchData);  
			}
			
		}

		// Return the patch counts shown in the grid
		public uint[] GetPatchData()
		{
			// Returns the cache array itself rather than a copy; it stays null until DrawGrid has
			// run.
			return m_patchData;
		}

		// Paper present on end of job
		public void PaperPresent()
		{
			// The old area is unsubscribed before it is disposed so it can no longer raise clicks
			// into this screen; it is then rebuilt in the normal Scanning style.
			if (m_buttonarea != null)
			{
				m_buttonarea.ClickEvent -=
					new ButtonEventArgs.ButtonEventHandler(OnClickButton);
				m_buttonarea.Dispose();
				m_buttonarea = null; 
			}
			// Create button area first
			m_buttonarea = new ButtonAreaLarge(m_controlParent,
				ButtonAreaLarge.ButtonAreaStyle.Scanning,
				m_iOffset);
			m_buttonarea.ClickEvent +=
				new ButtonEventArgs.ButtonEventHandler(OnClickButton);
		}

		// End of Job, paper out, clear patch cache
		public void OutOfPaper()
		{
			if(m_buttonarea != null)
			{
				m_buttonarea.ClickEvent -= 
					new ButtonEventArgs.ButtonEventHandler(OnClickButton);
				m_buttonarea.Dispose();
				m_buttonarea = null; 
			}
			// Rebuilt in the ScanningResume style; its Resume button leads to OnClickButton, which
			// restarts the job and restores the Scanning style.
			m_buttonarea = new ButtonAreaLarge(m_controlParent,
				ButtonAreaLarge.ButtonAreaStyle.ScanningResume, m_iOffset);
			m_buttonarea.ClickEvent += 
				new ButtonEventArgs.ButtonEventHandler(OnClickButton);
		}

		// Job is requested to be paused or canceled, Update pause button area
		public void  Resume()
		{
			// Rebuilds the same Scanning style as PaperPresent.
			if (m_buttonarea != null)
			{
				m_buttonarea.ClickEvent -=
					new ButtonEventArgs.ButtonEventHandler(OnClickButton);
				m_buttonarea.Dispose();
				m_buttonarea = null;
			}
			m_buttonarea = new ButtonAreaLarge(m_controlParent,
				ButtonAreaLarge.ButtonAreaStyle.Scanning, m_iOffset);
			m_buttonarea.ClickEvent +=
				new ButtonEventArgs.ButtonEventHandler(OnClickButton);
		}

		// clear all the items selected when we are restored to the main menu
		public void ClearSelectedItems()
		{
			// Entries are null in every mode except Normal, so only Normal mode has selections to
			// clear.
			if (m_groups.Entries != null)
				foreach (Items item in m_groups.Entries)
					item.Selected = false;

			// Re-sending the group to the list redraws the items without their selection marks.
			if (m_itemscroll != null)
				m_itemscroll.SetItems(m_groups);
		}

		// Return a copy of the current patch bitmap
		public Bitmap GetPatchBmp()
		{
			if (m_picturebox != null && m_picturebox.Image != null && m_picturebox.Image is Image)
			{
				// Returns a new Bitmap, so the caller owns and disposes it, and the shown image is
				// left untouched.
				return new Bitmap(m_picturebox.Image);
			}
			else
				return null;
		}

		// Set patch bitmap
		public void SetPatchBmp(Bitmap a_patchBmp)
		{
			if (m_bitmapPatchTable != null)
			{
				m_bitmapPatchTable.Dispose();
				m_bitmapPatchTable = null;
			}
			// The copy lets the caller keep ownership of a_patchBmp; passing null clears the
			// stored table and the shown image.
			if (a_patchBmp != null)
				m_bitmapPatchTable = new Bitmap(a_patchBmp);
			
			if (m_picturebox != null)
			{
				if (m_picturebox.Image != null)
				{
					m_picturebox.Image.Dispose();
					// Cleared first so that assigning the new bitmap makes the picture box show
					// it.
					m_picturebox.Image = null; //so we can update a new bitmap
				}
				if (a_patchBmp != null)
				{
					m_picturebox.Image = m_bitmapPatchTable;
					m_picturebox.Update();
				}
			}
		}

		// Job button has been pressed...
		private void OnClickButton(object a_objectSender, ButtonEventArgs a_buttoneventargs)
		{
			// Buttons other than Pause, Resume and Cancel fall to the default case and are
			// ignored.
			if (a_buttoneventargs == null)
				return;

			// Might send Pause or End of Job to scanner
			switch (a_buttoneventargs.Button)
			{

				case Utils.Button.Pause:
				{
					Send.Pause();
				}
					break;

				case Utils.Button.Resume:
				{
					Send.Start();
					// Resume also swaps the button area back from ScanningResume to Scanning.
					Resume();
				}
					break;

				case Utils.Button.Cancel:		// CANCEL and RESUME JOB
				{
					if (Click != null)
						Click(this, a_buttoneventargs);
					Send.EndOfJob();
				}
					break;


				default:
					break;
			}
			return;
		}

		// An item was clicked, may send a setting to the scanner
		private void OnClickItem(object a_objectSender, EventArgs a_eventargs)
		{
			// HighlightedIndex indexes m_groups.Entries directly; this works because the list was
			// filled from that same group in the same order.
			Items item = (Items)m_groups.Entries[m_itemscroll.HighlightedIndex];
			if (item.ScanSetting == (int)CPUMessage.LowerElevatorCmd ) //Lower Elevator
			{ 
				Send.LowerElevator();
			}
			else if (item.ScanSetting == (int)CPUMessage.EndOfBatchCmd)			// end of batch
			{
				Send.EndOfBatch();
			}
			else if (item.ScanSetting == (int)CPUMessage.OmitPrintCmd)			// omit print
			{
				// The omit items act as toggles and send their current Selected state, while end
				// of batch has IsSelectedEnabled off and acts as a one-shot command.
				Send.OmitPrint(item.Selected);
			}
			else if (item.ScanSetting == (int)CPUMessage.OmitMultiFeedCmd)
			{
				Send.OmitMultifeed(item.Selected);
			}
			else if (item.ScanSetting == (int)CPUMessage.OmitPatchCmd)
			{
				Send.OmitPatch(item.Selected);
			}
		}

		/**********************************
		 * Private Helper Functions
		 *********************************/


		// Create the buttons, depending on which test we are doing
		private void CreateButtons(ScannerMode a_scannerMode)
		{
			// Any earlier group is disposed and replaced, so the list always shows a group built
			// for the current mode.
			if (m_groups != null)
			{
				m_groups.Dispose();
				m_groups = null;
			}
			m_groups = new Groups();
			m_groups.Type = Groups.GroupType.None;


			if (ScannerMode.None== a_scannerMode)		// Normal Job Scanning
			{
				m_groups.Title = ResourceString.LoadStr("SCANNING");
				m_groups.Entries = new ArrayList();
				Items l_item;
				Settings.FunctionKeyFunctions l_function = Settings.FunctionKeyFunctions.None;

				// One item for each function assigned to a function key
				for (int l_iKey = 0; l_iKey < (int)Settings.FunctionKey.MAX_PFKEYS; l_iKey++)
				{
					// Each of the three function keys adds at most one item. A key with no
					// matching function adds nothing, and two keys with the same function add two
					// identical items.
					l_function = Settings.GetFunctionKey((Settings.FunctionKey)l_iKey);

					// End of batch
					if (Settings.FunctionKeyFunctions.TerminateBatch == l_function)
					{
						l_item = new Items(m_groups);
						l_item.Description =
							ResourceString.LoadStr("END_BATCH");
						l_item.Actual = "";
						l_item.ScanSetting = (int)CPUMessage.EndOfBatchCmd; // Batch Pause Setting
						l_item.Enabled = true;
						// This item cannot be selected, so it sends end of batch on every press.
						l_item.IsSelectedEnabled = false;
						m_groups.Entries.Add(l_item);
					}

					// Suppress Printing
					if (Settings.FunctionKeyFunctions.OmitPrint == l_function)
					{
						l_item = new Items(m_groups);
						l_item.Description =
							ResourceString.LoadStr("OMIT_PRINT");
						l_item.Actual = "";
						l_item.ScanSetting = (int)CPUMessage.OmitPrintCmd;
						l_item.Enabled = true;
						m_groups.Entries.Add(l_item);
					}

					// Suppress Multifeed detection
					if (Settings.FunctionKeyFunctions.OmitMultifeed == l_function)
					{
						l_item = new Items(m_groups);
						l_item.Description =
							ResourceString.LoadStr("OMIT_MULTIFEED");
						l_item.Actual = "";
						l_item.ScanSetting = (int)CPUMessage.OmitMultiFeedCmd;
						l_item.Enabled = true;
						m_groups.Entries.Add(l_item);
					}

					// Suppress Patch detection
					if (Settings.FunctionKeyFunctions.OmitPatch == l_function)
					{
						l_item = new Items(m_groups);
						l_item.Description =
							ResourceString.LoadStr("OMIT_PATCH");
						l_item.Actual = "";
						l_item.ScanSetting = (int)CPUMessage.OmitPatchCmd;
						l_item.Enabled = true;
						m_groups.Entries.Add(l_item);
					}
				}
			}
			else if (ScannerMode.CountOnlyMode == a_scannerMode)
			{
				// Test and calibration modes only set a title; the patch test is the only one that
				// also draws into the picture box.
				m_groups.Title = ResourceString.LoadStr("COUNT_ONLY_TEST");
			}
			else if (ScannerMode.PatchTest == a_scannerMode)
			{
				m_groups.Title = ResourceString.LoadStr("PATCH_TEST");

				//Add the grid for showing the data if in normal mode
				if (Settings.ImageAddressMode)
				{
					// Grid layout for image address mode; otherwise two large front and rear
					// counters are shown.
					DrawGrid();
				}
				else
				{
							
					DrawTogglePatchTotal();

				}
			}
			else if (ScannerMode.PrintTest == a_scannerMode)
			{
				m_groups.Title = ResourceString.LoadStr("PRINT_TEST");
			}
			else if (ScannerMode.ImageCalibration == a_scannerMode)
			{
				m_groups.Title = ResourceString.LoadStr("IMAGE_CALIBRATION_TITLE");
			}
			else if (ScannerMode.UddsCalibration == a_scannerMode)
			{
				m_groups.Title = ResourceString.LoadStr("UDDS_CALIBRATION_TITLE");
			}
			else if (ScannerMode.MechCalibration == a_scannerMode)
			{
				m_groups.Title = ResourceString.LoadStr("MECH_CALIBRATION");
			}
		}

		// Draw total in toggle mode 
		private void DrawTogglePatchTotal()
		{
			// Draws the toggle layout once: a title, the Front and Rear labels and zeros under
			// each. DrawTogglePatchData later repaints only the numbers.
			m_patchFont = new Font(Settings.GetCurrentFont(), 18.0f, FontStyle.Bold);
			m_patchBrush = new SolidBrush(Utils.colorMID_TEXT_SEL);
			m_bitmapPatchTable = new Bitmap(m_picturebox.Width, m_picturebox.Height);

			string l_sTotal = ResourceString.LoadStr("TOGGLE_COUNT");
			string l_strZeroCount = "0";

			using (Graphics l_graphics = Graphics.FromImage(m_bitmapPatchTable))
			{
				// The title height is kept in a field because it sets the vertical position of
				// everything below it.
				m_totalTextSize = l_graphics.MeasureString(l_sTotal, m_patchFont);
				using (Brush l_bgBrush = new SolidBrush(Utils.colorMID_BACKGROUND))
					l_graphics.FillRectangle(l_bgBrush, 0, 0, m_bitmapPatchTable.Width, m_bitmapPatchTable.Height);

				// Draw total text
				l_graphics.DrawString(l_sTotal, m_patchFont, m_patchBrush,
								 (m_bitmapPatchTable.Width / 2) - (m_totalTextSize.Width / 2f), (float)0);

				// Draw side text
				m_patchFont.Dispose();
				m_patchFont = new Font(Settings.GetCurrentFont(), 14.0f, FontStyle.Bold);
				String l_sStringSide = ResourceString.LoadStr("FRONT");
				SizeF l_sizeSide = l_graphics.MeasureString(l_sStringSide, m_patchFont);

				// The counters sit at the quarter points; for a 600 pixel wide bitmap the front
				// centre is 150 and the rear centre is 450.
				m_frontCountXCenter = (m_bitmapPatchTable.Width / 4);
				m_CountYPos = (int)(m_totalTextSize.Height) + (int)l_sizeSide.Height;

				l_graphics.DrawString(l_sStringSide, m_patchFont, m_patchBrush,
									 (float)(m_frontCountXCenter) - (l_sizeSide.Width / 2), m_totalTextSize.Height + l_sizeSide.Height);

				String l_sStringRear = ResourceString.LoadStr("REAR");
				SizeF l_sizeRear = l_graphics.MeasureString(l_sStringRear, m_patchFont);
				m_rearCountXCenter = (3 * m_bitmapPatchTable.Width) / 4;
				l_graphics.DrawString(l_sStringRear, m_patchFont, m_patchBrush,
									 (float)(m_rearCountXCenter) - (l_sizeRear.Width / 2), m_totalTextSize.Height + l_sizeSide.Height);

				// Draw Count Numbers
				m_patchFont.Dispose();
				m_patchFont = new Font(Settings.GetCurrentFont(), 60.0f, FontStyle.Bold);
				// Left in m_patchFont and m_patchBrush as the 60 point font and number colour that
				// DrawTogglePatchData reuses.
				m_patchBrush.Dispose();
				m_patchBrush = new SolidBrush(Utils.colorMID_TEXT);
				System.Drawing.SizeF l_sizeCount = l_graphics.MeasureString(l_strZeroCount, m_patchFont);

				// The numbers start below the title and two label heights. For a title 30 high and
				// labels 22 high this gives 30 + 44 = 74.
				m_CountYPos = (int)(m_totalTextSize.Height + (int)(l_sizeSide.Height) * 2);
				l_graphics.DrawString(l_strZeroCount, m_patchFont, m_patchBrush,
									 (float)(m_frontCountXCenter) - (l_sizeCount.Width / 2), m_CountYPos);
				l_graphics.DrawString(l_strZeroCount, m_patchFont, m_patchBrush,
									 (float)(m_rearCountXCenter) - (l_sizeCount.Width / 2), m_CountYPos);

			}
			// The previous image is disposed before the new bitmap is shown.
			if (m_picturebox.Image != null)
			{
				m_picturebox.Image.Dispose();
				m_picturebox.Image = null; //so we can update a new bitmap
			}
			m_picturebox.Image = m_bitmapPatchTable;
			m_picturebox.Show();
		}

		// Draw only the Count numbers

		private void DrawTogglePatchData(uint[] a_patchData)
		{
			// Does nothing until DrawTogglePatchTotal has made the bitmap; needs at least 25
			// values because index 24 is read.
			if (m_bitmapPatchTable != null)
			{
				using (Graphics l_graphics = Graphics.FromImage(m_bitmapPatchTable))
				{	
					// Draw Count Numbers
					System.Drawing.SizeF l_sizeFront = l_graphics.MeasureString(a_patchData[24].ToString(), m_patchFont);
					// Index 24 goes under Front and index 0 under Rear, each centred on the stored
					// quarter point.
					float fcx = (float)(m_frontCountXCenter) - (l_sizeFront.Width / 2);
					float fcy = m_CountYPos;
					int l_iNumberAreaWidth = (int)(l_sizeFront.Width);
					int l_iNumberAreaHeight = (int)(l_sizeFront.Height);
					// Fills a background rectangle the size of the new text at its drawing
					// position before the number is drawn over it.
					using (Brush l_bgBrush = new SolidBrush(Utils.colorMID_BACKGROUND))
						l_graphics.FillRectangle(l_bgBrush, (int)fcx, (int)fcy, l_iNumberAreaWidth, l_iNumberAreaHeight);
					l_graphics.DrawString(a_patchData[24].ToString(), m_patchFont, m_patchBrush, fcx, fcy);

					System.Drawing.SizeF l_sizeRear = l_graphics.MeasureString(a_patchData[0].ToString(), m_patchFont);
					float rcx = (float)(m_rearCountXCenter) - (l_sizeRear.Width / 2);
					float rcy = m_CountYPos;
					l_iNumberAreaWidth = (int)(l_sizeRear.Width);
					l_iNumberAreaHeight = (int)(l_sizeRear.Height);
					using (Brush l_bgBrush = new SolidBrush(Utils.colorMID_BACKGROUND))
						l_graphics.FillRectangle(l_bgBrush, (int)rcx, (int)rcy, l_iNumberAreaWidth, l_iNumberAreaHeight);
					l_graphics.DrawString(a_patchData[0].ToString(), m_patchFont, m_patchBrush, rcx, rcy);
				}
				m_picturebox.Image = m_bitmapPatchTable;
				m_picturebox.Update();
			}
		}
		// Draw the grid in the normal mode
		private void DrawGrid()
		{
			if (ScannerMode.PatchTest == m_scannerMode)
			{
				// Table of Values
				m_patchFont = new Font(Settings.GetCurrentFont(), 12.0f, FontStyle.Bold);
				Pen p = new Pen(Utils.colorTOP_TEXT, 3.0f);
				m_patchBrush = new SolidBrush(Utils.colorMID_TEXT_SEL);
				m_bitmapPatchTable = new Bitmap(m_picturebox.Width, m_picturebox.Height);

				String l_sPatchType = ResourceString.LoadStr("PATCH_TYPE");
				String l_sPatchHead = ResourceString.LoadStr("PATCH_HEAD");
				String l_sPatchTotals = ResourceString.LoadStr("PATCHES_TOTAL");
				SizeF l_PatchType = new SizeF();
				SizeF l_PatchHead = new SizeF();
				SizeF l_PatchTotals = new SizeF();
				using (Graphics l_graphics = Graphics.FromImage(m_bitmapPatchTable))
				{
					l_PatchType = l_graphics.MeasureString(l_sPatchType, m_patchFont);
					l_PatchHead = l_graphics.MeasureString(l_sPatchHead, m_patchFont);
					l_PatchTotals = l_graphics.MeasureString(l_sPatchTotals, m_patchFont);

					// Calculate Grid row and Column Positions
					int l_iLeftEdge = 5;
					int l_iRightEdge = m_bitmapPatchTable.Width - 10;
					// The label column is as wide as the wider of the type and totals labels plus
					// 10. With labels 80 and 100 wide this gives 5 + 100 + 10 = 115.
					int l_ipatchdataLeftcol_iLeftEdge = l_iLeftEdge + (int)(l_PatchType.Width) + 10;
					if ((int)(l_PatchType.Width) < (int)(l_PatchTotals.Width))
					{
						l_ipatchdataLeftcol_iLeftEdge = l_iLeftEdge + (int)(l_PatchTotals.Width) + 10;
					}
					// On a 600 wide bitmap the right edge is 590, so each head column is (590 -
					// 115) / 4 = 118 pixels wide, using integer division.
					int l_iColWidth = (l_iRightEdge - l_ipatchdataLeftcol_iLeftEdge) / 4; //4 colus for patch head
					// Each band is twice the header text height. With text 20 high the bands are
					// 40 high, so the header row starts at 41 and the totals row at 81.
					int l_iRowHeight = (int)(l_PatchHead.Height) * 2;
					int l_iTopEdgeTopRow = 1;
					int l_iTopEdgeHeaderRow = l_iTopEdgeTopRow + l_iRowHeight;
					int l_iTopEdgeTotalsRow = l_iTopEdgeHeaderRow + l_iRowHeight;
					int l_iBottomEdge = m_bitmapPatchTable.Height - 10;
					// The overall totals band takes the last row height above the bottom edge,
					// which is 10 pixels above the bitmap bottom.
					int l_iTopEdgeTypes = l_iBottomEdge - l_iRowHeight;

					// Grid Lines for Table
					int l_iTopRowTop = l_iTopEdgeTopRow;
					int l_iTopRowBottom = l_iBottomEdge;
					int l_iColDataX1 = l_iLeftEdge;
					int l_iColDataX2 = l_ipatchdataLeftcol_iLeftEdge + l_iColWidth;
					int l_iColDataX3 = l_iColDataX2 + l_iColWidth;
					int l_iColDataX4 = l_iColDataX3 + l_iColWidth;
					int l_iColDataX5 = l_iRightEdge;

					// Fill Background
					using (Brush l_bgBrush = new SolidBrush(Utils.colorMID_BACKGROUND))
						l_graphics.FillRectangle(l_bgBrush, 0, 0, m_bitmapPatchTable.Width, m_bitmapPatchTable.Height);

					// DRAW Horizontal patch table lines
					l_graphics.DrawLine(p, l_iLeftEdge, l_iTopRowTop, l_iRightEdge, l_iTopRowTop);
					l_graphics.DrawLine(p, l_iLeftEdge, l_iTopEdgeHeaderRow, l_iRightEdge, l_iTopEdgeHeaderRow);
					// This line starts at the data columns, so the head label band and the head
					// number row are separated only over the head columns.
					l_graphics.DrawLine(p, l_ipatchdataLeftcol_iLeftEdge, l_iTopEdgeTotalsRow, l_iRightEdge, l_iTopEdgeTotalsRow);
					l_graphics.DrawLine(p, l_iLeftEdge, l_iTopEdgeTypes, l_iRightEdge, l_iTopEdgeTypes);
					l_graphics.DrawLine(p, l_iLeftEdge, l_iBottomEdge, l_iRightEdge, l_iBottomEdge);

					// DRAW Vertical patch table lines
					l_graphics.DrawLine(p, l_iColDataX1, l_iTopRowTop, l_iColDataX1, l_iTopRowBottom);	// left
					l_graphics.DrawLine(p, l_ipatchdataLeftcol_iLeftEdge, l_iTopRowTop, l_ipatchdataLeftcol_iLeftEdge, l_iTopRowBottom); // First
					// The inner head column lines start at the header row, so the head title spans
					// all four columns above them.
					l_graphics.DrawLine(p, l_iColDataX2, l_iTopEdgeHeaderRow, l_iColDataX2, l_iTopRowBottom);
					l_graphics.DrawLine(p, l_iColDataX3, l_iTopEdgeHeaderRow, l_iColDataX3, l_iTopRowBottom);
					l_graphics.DrawLine(p, l_iColDataX4, l_iTopEdgeHeaderRow, l_iColDataX4, l_iTopRowBottom);
					l_graphics.DrawLine(p, l_iColDataX5, l_iTopRowTop, l_iColDataX5, l_iTopRowBottom); // Right
					p.Dispose();
					// Draw Patch Headers
					float l_fXPos = ((l_ipatchdataLeftcol_iLeftEdge - l_iLeftEdge + 8) / 2) - (l_PatchType.Width / 2);
					float l_fYpos = ((l_iTopEdgeHeaderRow - l_iTopEdgeTopRow) / 2) - (l_PatchType.Height / 2);
					l_graphics.DrawString(l_sPatchType, m_patchFont, m_patchBrush, l_fXPos, l_fYpos);
					l_fXPos = (float)(l_ipatchdataLeftcol_iLeftEdge) + ((l_iRightEdge - l_ipatchdataLeftcol_iLeftEdge) / 2) - (l_PatchHead.Width / 2);
					l_fYpos = ((l_iTopEdgeHeaderRow - l_iTopEdgeTopRow) / 2) - (l_PatchHead.Height / 2);
					l_graphics.DrawString(l_sPatchHead, m_patchFont, m_patchBrush, l_fXPos, l_fYpos);
					// Draw Patch Totals xy 
					l_fXPos = ((l_ipatchdataLeftcol_iLeftEdge - l_iLeftEdge) / 2) - (l_PatchTotals.Width / 2);
					l_fYpos = ((l_iBottomEdge + l_iTopEdgeTypes) / 2) - (l_PatchTotals.Height / 2);
					// Stored so DrawPatchData can place the four totals on the same line as their
					// label.
					m_patchTotalsY = l_fYpos;
					l_graphics.DrawString(l_sPatchTotals, m_patchFont, m_patchBrush, l_fXPos, l_fYpos);

					// Patch Letters (type)
					String l_strPatchTypes = "1234T6";
					// The six type labels are spread evenly between the top of the type rows and
					// the totals band, and each Y is stored for DrawPatchData.
					System.Drawing.SizeF l_sizePatchTypes = l_graphics.MeasureString(l_strPatchTypes, m_patchFont);
					float fx = (float)((l_ipatchdataLeftcol_iLeftEdge - l_iLeftEdge) / 2);
					float fy = (float)l_iTopEdgeTotalsRow + (l_sizePatchTypes.Height) / 2;
					// For example, a gap of 300 pixels gives (int)300 / 6 = 50 pixels per type
					// row.
					int l_iBlockheight = (int)(l_iTopEdgeTypes - fy) / l_strPatchTypes.Length;
					// The position arrays are created only once and overwritten on later draws.
					if (m_patchTypeY == null)
						m_patchTypeY = new float[l_strPatchTypes.Length];
					for (int j = 0; j < l_strPatchTypes.Length; j++)
					{
						l_graphics.DrawString(l_strPatchTypes.Substring(j, 1), m_patchFont, m_patchBrush, fx, fy);
						m_patchTypeY[j] = fy;
						fy += l_iBlockheight;
					}

					// Patch Heads (1234)
					String l_strPatchheads = "1234";
					System.Drawing.SizeF l_sizePatchHeads = l_graphics.MeasureString(l_strPatchheads, m_patchFont);
					// The first head digit is centred in the first column, and each later one is
					// moved right by one column width; each X is stored for the cells below.
					float fxPH = (l_ipatchdataLeftcol_iLeftEdge + l_iColDataX2) / 2 - (l_sizePatchHeads.Width / ((float)l_strPatchheads.Length)) / 2;
					float fyPH = (l_iTopEdgeHeaderRow + l_iTopEdgeTotalsRow) / 2 - (l_sizePatchHeads.Height / 2);
					if (m_patchHeadX == null)
						m_patchHeadX = new float[l_strPatchheads.Length];
					for (int j = 0; j < l_strPatchheads.Length; j++)
					{
						l_graphics.DrawString(l_strPatchheads.Substring(j, 1), m_patchFont, m_patchBrush, fxPH, fyPH);
						m_patchHeadX[j] = fxPH;
						fxPH += l_iColWidth;
					}
					// The brush is swapped so the values drawn later use the top text colour on
					// the top background fill.
					m_patchBrush.Dispose(); //clean up resource
					m_patchBrush = new SolidBrush(Utils.colorTOP_TEXT);

					m_fillBrush = new SolidBrush(Utils.colorTOP_BACKGROUND);
					// Fill the table with current patchdata values
					m_patchData = new uint[28];
					// Clear the cache to make sure the patchdata is empty
					m_patchData.Initialize();
					// The cache starts at zero and is passed as its own new data, so isWriteAlways
					// forces every cell to be drawn once.
					DrawPatchData(m_patchData, true);
				}
				m_picturebox.Image = m_bitmapPatchTable;
				m_picturebox.Show();
			}
		}

		// Fill in the grid in the normal mode
		private void DrawPatchData(uint[] a_patchData, bool isWriteAlways)
		{
			int row = 0;
			int col = 0;
			int counter = 0;
			Rectangle rect = new Rectangle();
			// Each cell is erased with a fixed 40 by 20 rectangle at the text origin before its
			// new number is drawn.
			rect.Width = 40;
			rect.Height = 20;
			bool isDrawRequested = false;
			if (m_bitmapPatchTable != null)
			{
				using (Graphics l_graphics = Graphics.FromImage(m_bitmapPatchTable))
				{
					// Patch Type Letters (1 to 6)
					for (row = 0; row < 6; row++)
					{
						// Patch Heads (1 to 4)
						for (col = 0; col < 4; col++)
						{
							// The cell for type row 2 and head 3 is index 3 + 2 * 4 = 11; counter
							// ends at 24, where the totals begin.
							if ((a_patchData[col + row * 4] != m_patchData[col + row * 4]) || isWriteAlways)
							{
								rect.X = (int)m_patchHeadX[col];
								rect.Y = (int)m_patchTypeY[row];
								l_graphics.FillRectangle(m_fillBrush, rect);
								l_graphics.DrawString(a_patchData[col + row * 4].ToString(), m_patchFont, m_patchBrush, m_patchHeadX[col], m_patchTypeY[row]);
								m_patchData[col + row * 4] = a_patchData[col + row * 4];
								isDrawRequested = true;
							}
							counter++;
						}
					}
					// Row of Patch Totals (overall totals)
					for (row = 0; row < m_patchHeadX.Length; row++)
					{
						// The four totals, from indices 24 to 27, are repainted on every call
						// whether or not they changed.
						rect.X = (int)m_patchHeadX[row];
						rect.Y = (int)m_patchTotalsY;
						l_graphics.FillRectangle(m_fillBrush, rect);
						l_graphics.DrawString(a_patchData[counter++].ToString(), m_patchFont, m_patchBrush, m_patchHeadX[row], m_patchTotalsY);
					}				
				}
				// The picture box is refreshed only when at least one count cell was redrawn.
				if (isDrawRequested)
				{
					m_picturebox.Image = m_bitmapPatchTable;
					m_picturebox.Update();
				}
			}
		}
	}
}
