/*
 * Builds the operator panel screen shown while scanning is enabled, in one of two layouts chosen
 * by the scanner mode passed to the constructor. In Normal mode a list of action items is built
 * from the printer settings and the function-key assignments, and clicking an item sends the
 * matching command through Send. In the test and calibration modes the screen shows a title, an
 * instruction label over a picture box and an OK-style button area, and the label can later be
 * swapped for a patch image. Both layouts share m_groups as the list model for the item scroll, so
 * CreateButtons must run before SetItems.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace WildfireOcpGui
{
	internal class ScanEnabled : IDisposable
	{
		/// <summary>
		/// Backing delegate for the Click event; it is raised only when the Cancel button is
		/// pressed.
		/// </summary>
		private ButtonEventArgs.ButtonEventHandler m_eventClick;
				
		/// <summary>
		/// The add and remove accessors are synchronized on the instance, so subscribing and
		/// unsubscribing from other threads cannot lose a handler.
		/// </summary>
		public event ButtonEventArgs.ButtonEventHandler Click
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { m_eventClick += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { m_eventClick -= value; }
		}
			
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
			
		/// <summary>
		/// Handlers are detached before each control is disposed so the disposed controls can no
		/// longer call back into this screen; with false, from the finalizer, nothing is touched.
		/// </summary>
		protected virtual void Dispose(bool a_blDisposing)
		{
			if (a_blDisposing) 
			{
				if(m_itemscroll != null)
				{
					m_itemscroll.Click -= new EventHandler(OnClickItem);
					m_itemscroll.Dispose();
					m_itemscroll = null;
				}
			
				if(m_buttonarea != null)
				{
					m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
					m_buttonarea.Dispose();
					m_buttonarea = null;
				}
			
				if(m_groups != null)
				{
					m_groups.Dispose();
					m_groups = null;
				}
				
				if(m_picturebox != null)
				{
					m_picturebox.Dispose();
					m_picturebox = null;
				}
				
				if (m_labelText != null)
				{
					m_labelText.Text = "";
					m_labelText.Dispose();
					m_labelText = null;
				}
				
				if(m_popUpPrintOffset != null)
				{
					m_popUpPrintOffset.Dispose();
				}
			}
		}
			
		public ScanEnabled(Control a_controlParent, int a_iOffset, ScannerMode a_scannerMode)
		{
			m_scannerMode = a_scannerMode;
			
			if(ScannerMode.None == m_scannerMode)
			{
				// The button area is created first because its AreaHeight is needed to place the
				// item scroll and, in the special modes, to size the picture box.
				m_buttonarea = new ButtonAreaLarge(a_controlParent, ButtonAreaLarge.ButtonAreaStyle.ScanEnabled, a_iOffset);
				m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
				
				m_itemscroll = new ItemScroll(a_controlParent, a_iOffset, m_buttonarea.AreaHeight, Utils.MaxItemButtons, ItemScroll.ItemStyle.GreenPopUp, false);
				// Only Normal mode subscribes to item clicks, so OnClickItem is never reached in
				// the test and calibration modes.
				m_itemscroll.Click += new EventHandler(OnClickItem);
			
				//create buttons
				CreateButtons(m_scannerMode);
			
				// Set after CreateButtons because CreateButtons replaces m_groups with a new
				// object; a style set earlier would be lost.
				m_groups.ItemStyle = ItemScroll.ItemStyle.SettingsPopUpSel;
			
				//these will just be used for display
				m_itemscroll.SetItems(m_groups);
			}
			else 
			{
				m_buttonarea = new ButtonAreaLarge(a_controlParent, ButtonAreaLarge.ButtonAreaStyle.ScanEnabledOK, a_iOffset);
				m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);
			
				// make an item control for group selection
				m_itemscroll = new ItemScroll(a_controlParent, a_iOffset, m_buttonarea.AreaHeight, Utils.MaxItemButtons, ItemScroll.ItemStyle.SpecialMode, false);
			
				// create picture box
				m_picturebox = new PictureBox();
				// The picture box starts 60 below the offset and is inset by 6 border widths on
				// each side. Its height leaves room for the button area, the bottom border and 190
				// more; for example, a 480-high client with an 80-high button area and a border of
				// 10 gives 480 - 80 - 10 - 190 = 200.
				m_picturebox.Top = a_iOffset + 60;
				m_picturebox.Left = 6*Utils.BorderLeft;
				m_picturebox.Width = a_controlParent.ClientRectangle.Width - 12*Utils.BorderLeft;
				m_picturebox.Height = a_controlParent.ClientRectangle.Height - m_buttonarea.AreaHeight - Utils.BorderBottom - 190;
				m_picturebox.BackColor = Utils.colorTOP_BACKGROUND;
				Utils.UseParent(ref m_picturebox, a_controlParent);
				m_picturebox.BringToFront();
				
				// create label		
				m_labelText = new Label();
				// The label covers exactly the picture box's rectangle and is brought to the
				// front, so the instructions hide the picture until SetPatchBmp disposes the
				// label.
				m_labelText.Top = m_picturebox.Top;
				m_labelText.Left = m_picturebox.Left;
				m_labelText.Width = m_picturebox.Width;
				m_labelText.Height = m_picturebox.Height;
				m_labelText.BackColor = Utils.colorTOP_BACKGROUND;
				m_labelText.ForeColor = Utils.colorTOP_TEXT;
				m_labelText.Font = new Font(Settings.GetCurrentFont(), 16, System.Drawing.FontStyle.Bold);
				Utils.UseParent(ref m_labelText, a_controlParent);
				m_labelText.BringToFront();
				m_labelText.Show();
			
				//create buttons
				CreateButtons(m_scannerMode);
			
				//these will just be used for display
				m_itemscroll.SetItems(m_groups);
			}
		}
			
		/// <summary>
		/// In the special modes CreateButtons never assigns Entries, so the null check is what
		/// keeps this call harmless there.
		/// </summary>
		public void ClearSelectedItems()
		{
			if (m_groups.Entries != null)
			{
				// clear the selections for next time around
				foreach(Items item in m_groups.Entries)
				{
					item.Selected = false;
				}
				
				//update the display
				if(m_itemscroll != null)
				{
					m_itemscroll.SetItems(m_groups);
				}
			}
		}
			
		~ScanEnabled()
		{
			this.Dispose(false);
		}
			
		/// <summary>
		/// Returns a new Bitmap built from the displayed image, so the caller gets its own object,
		/// separate from the picture box; null in Normal mode or before an image has been set.
		/// </summary>
		public Bitmap GetPatchBmp()
		{
			if ((m_picturebox != null) && (m_picturebox.Image != null))
			{
				return new Bitmap(m_picturebox.Image);
			}
			return null;
		}
			
		/// <summary>
		/// Disposing the instruction label uncovers the picture box; in Normal mode neither control
		/// exists and the call does nothing. Update repaints the picture box at once instead of
		/// waiting for the next paint message.
		/// </summary>
		public void SetPatchBmp(Bitmap a_patchBmp)
		{
			if (m_labelText != null)
			{
				m_labelText.Dispose();
				m_labelText = null;
			}
			
			if (m_picturebox != null)
			{
				m_picturebox.Image = a_patchBmp;
				m_picturebox.Update();
			}
		}
			
		/// <summary>
		/// Go starts scanning; Cancel first raises Click so subscribers see it before the
		/// end-of-job command is sent. Other buttons are ignored.
		/// </summary>
		private void OnClickButton(Object a_objectSender, ButtonEventArgs a_buttoneventargs)
		{
			if (null == a_buttoneventargs)
			{
				return;
			}
			switch (a_buttoneventargs.Button)
			{
				//start scanning
				case Utils.Button.Go:
				{	
					Send.Start();
					break;
				}
				//end current job
				case Utils.Button.Cancel:
				{
					if(m_eventClick != null)
					{
						m_eventClick(this, a_buttoneventargs);
					}
					Send.EndOfJob();
					break;
				}
			}
		}
			
		private void OnClickItem(Object a_objectSender, EventArgs a_eventargs)
		{
			// HighlightedIndex is used directly as an index into Entries, which relies on the item
			// scroll showing the entries in the same order CreateButtons added them.
			Items groupitem = (m_groups.Entries[m_itemscroll.HighlightedIndex] as Items);
			
			if(OCP_CMD_LOWER_ELEVATOR == groupitem.ScanSetting)
			{
				//signal to lower elevator
				Send.LowerElevator();
			}
			else if(OCP_CMD_TOGGLE_STATE == groupitem.ScanSetting)
			{
				// Flips the stored printer state and sends the new value, so the setting and the
				// scanner are changed together.
				if(true == Settings.ToggleState)
				{
					Settings.ToggleState = false;
				}
				else
				{
					Settings.ToggleState = true;
				}
				Send.TogglePrinter(Settings.ToggleState);
			}
			else if(OCP_CMD_PRINT_OFFSET == groupitem.ScanSetting)
			{
				if (m_popUpPrintOffset != null)
				{
					m_popUpPrintOffset.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnNewSettings);
					m_popUpPrintOffset.Dispose();
				}
				m_popUpPrintOffset = null;
				if (null == m_popUpPrintOffset)
				{
					// The popup's ClickEvent is routed to OnNewSettings, which rewrites the offset
					// text after the user changes it.
					m_popUpPrintOffset = new PopUpPrintOffset();
					m_popUpPrintOffset.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnNewSettings);
				}
				m_popUpPrintOffset.Show();
			}
			else if(OCP_CMD_END_OF_BATCH == groupitem.ScanSetting)
			{
				//signal the end of the batch
				Send.EndOfBatch();
				
			}
			else if(OCP_CMD_OMIT_PRINT == groupitem.ScanSetting)
			{	
				//signal print omission
				Send.OmitPrint(groupitem.Selected);
			}
			else if(OCP_CMD_OMIT_MULTIFEED == groupitem.ScanSetting)
			{
				//signal multifeed omission
				Send.OmitMultifeed(groupitem.Selected);
			}
			else if(OCP_CMD_OMIT_PATCH == groupitem.ScanSetting)
			{
				//signal patch omission
				Send.OmitPatch(groupitem.Selected);
			}
			else if(OCP_CMD_CYCLE_TRANSPORT == groupitem.ScanSetting)
			{
				//signal cycle transport
				Send.CycleTransport();
			}
		}
		
		/// <summary>
		/// Rebuilds m_groups from scratch. In Normal mode the order is fixed: lower elevator, then
		/// print offset and printer toggle only when the printer is enabled, then one item per
		/// function key in key order, and clear path last. This order is the index order
		/// OnClickItem depends on.
		/// </summary>
		private void CreateButtons(ScannerMode a_scannerMode)
		{
			if(m_groups != null)
			{
				m_groups.Dispose();
				m_groups = null;
			}
			
			m_groups = new Groups();
			m_groups.Type = Groups.GroupType.None;
				
			if(ScannerMode.None == a_scannerMode)
			{
				m_groups.Title = ResourceString.LoadStr("ENABLED");
				m_groups.Entries = new ArrayList();
			
				//
				// NORMAL SETTINGS
				Items item = new Items(m_groups);
				item.Description = ResourceString.LoadStr("LOWER_ELEVATOR");
				item.Actual = "";
				item.ScanSetting = OCP_CMD_LOWER_ELEVATOR;
				item.Enabled = true;
				item.IsSelectedEnabled = false;

				//add the item to the group entries
				m_groups.Entries.Add(item);
				
				if(true == Settings.IsPrinterEnabled)
				{
					// Print offset - popup that has the Metric or English choice
					//
					item = new Items(m_groups);
					item.Description = ResourceString.LoadStr("PRINT_OFFSET");
					if(Settings.PrinterUnitsType.English == Settings.PrinterUnits)
					{
						// Inches use default number formatting, so fractions keep their decimals.
						item.Actual = Settings.PrintOffsetInches.ToString();
						item.Actual += ResourceString.LoadStr("PRINTER_UNITS_ENGLISH_ABBREV");
					}
					else
					{
						// "N0" rounds to whole millimetres with group separators, so 12.6 shows as
						// "13".
						item.Actual = Settings.PrintOffsetMM.ToString("N0");
						item.Actual += ResourceString.LoadStr("PRINTER_UNITS_METRIC_ABBREV");
					}
					item.ScanSetting = OCP_CMD_PRINT_OFFSET;
					item.Enabled = true;
					item.IsSelectedEnabled = false;
					item.PopUp = true;
					
					//add the item to the group entries
					m_groups.Entries.Add(item);
				
					//
					// Toggle Printer
					item = new Items(m_groups);
					item.Description = ResourceString.LoadStr("PRINTER_DISABLE");
					item.Actual = "";
					item.ScanSetting = OCP_CMD_TOGGLE_STATE;
					item.Enabled = true;
					item.IsSelectedEnabled = true;
					// The toggle item shows as selected when ToggleState is true, matching the
					// value OnClickItem flips.
					item.Selected = Settings.ToggleState;
					
					//add the items to the group entries
					m_groups.Entries.Add(item);
				}
				
				//get function key funtion enables
				Settings.FunctionKeyFunctions funckeyFunction = Settings.FunctionKeyFunctions.None;
				// Each of the three keys adds at most one item for its assigned function, so a
				// function assigned to two keys appears twice and a key with no listed function
				// adds nothing.
				for(int i=0 ; i < FunctionKeyCount; i++)
				{
					//determine the function
					funckeyFunction = Settings.GetFunctionKey((Settings.FunctionKey) i);
					
					//
					// End of Batch
					if(Settings.FunctionKeyFunctions.TerminateBatch == funckeyFunction)
					{
						item = new Items(m_groups);
						item.Description = ResourceString.LoadStr("END_BATCH");
						item.Actual = "";
						item.ScanSetting = OCP_CMD_END_OF_BATCH;
						item.Enabled = true;
						item.IsSelectedEnabled = false;
						
						//add the item to the group entries
						m_groups.Entries.Add(item);
					}
					
					//
					// Omit print
					if(Settings.FunctionKeyFunctions.OmitPrint == funckeyFunction)
					{
						item = new Items(m_groups);
						item.Description = ResourceString.LoadStr("OMIT_PRINT");
						item.Actual = "";
						item.ScanSetting = OCP_CMD_OMIT_PRINT;
						item.Enabled = true;
					
						//add the item to the group entries
						m_groups.Entries.Add(item);
					}
					
					//
					// Omit Multifeed/Skew
					if(Settings.FunctionKeyFunctions.OmitMultifeed == funckeyFunction)
					{
						item = new Items(m_groups);
						item.Description = ResourceString.LoadStr("OMIT_MULTIFEED");
						item.Actual = "";
						item.ScanSetting = OCP_CMD_OMIT_MULTIFEED;
						item.Enabled = true;
					
						//add the item to the group entries
						m_groups.Entries.Add(item);
					}
					
					//
					// Omit patch
					if(Settings.FunctionKeyFunctions.OmitPatch == funckeyFunction)
					{
						item = new Items(m_groups);
						item.Description = ResourceString.LoadStr("OMIT_PATCH");
						item.Actual = "";
						item.ScanSetting = OCP_CMD_OMIT_PATCH;
						item.Enabled = true;
					
						//add the item to the group entries
						m_groups.Entries.Add(item);
					}
				}
				
				//
				// CANCEL (CLEAR PATH)
				item = new Items(m_groups);
				item.Description = ResourceString.LoadStr("CLEAR_PATH");
				item.Actual = "";
				item.ScanSetting = OCP_CMD_CYCLE_TRANSPORT;
				item.Enabled = true;
				item.IsSelectedEnabled = false;
				
				//add the items to the group entries
				m_groups.Entries.Add(item);
			}
			else
			{
				// Special modes get only a title and instruction text and no entries;
				// MechCalibration reuses the image calibration message.
				if(ScannerMode.CountOnlyMode == a_scannerMode)
				{
					m_groups.Title = ResourceString.LoadStr("COUNT_ONLY_TEST");
					if(m_labelText != null)
					{
						m_labelText.Text = InsertBreak(ResourceString.LoadStr("COUNT_ONLY_MSG"));
					}
				}
				else if(ScannerMode.PatchTest == a_scannerMode)
				{
					m_groups.Title = ResourceString.LoadStr("PATCH_TEST");
					if(m_labelText != null)
					{
						m_labelText.Text = InsertBreak(ResourceString.LoadStr("PATCH_TEST_MSG"));
					}
				}
				else if(ScannerMode.PrintTest == a_scannerMode)
				{
					m_groups.Title = ResourceString.LoadStr("PRINT_TEST");
					if(m_labelText != null)
					{
						m_labelText.Text = InsertBreak(ResourceString.LoadStr("PRINT_TEST_MSG"));
					}
				}
				else if(ScannerMode.ImageCalibration == a_scannerMode)
				{
					m_groups.Title = ResourceString.LoadStr("IMAGE_CALIBRATION_TITLE");
					if(m_labelText != null)
					{
						m_labelText.Text = InsertBreak(ResourceString.LoadStr("IMAGE_CAL_MSG"));
					}
				}
				else if(ScannerMode.UddsCalibration == a_scannerMode)
				{
					m_groups.Title = ResourceString.LoadStr("UDDS_CALIBRATION_TITLE");
					if(m_labelText != null)
					{
						m_labelText.Text = InsertBreak(ResourceString.LoadStr("UDDS_CAL_MSG"));
					}
				}
				else if(ScannerMode.MechCalibration == a_scannerMode)
				{
					m_groups.Title = ResourceString.LoadStr("MECH_CALIBRATION");
					if(m_labelText != null)
					{
						m_labelText.Text = InsertBreak(ResourceString.LoadStr("IMAGE_CAL_MSG"));
					}
				}
			}
		}
		
		/// <summary>
		/// Recomputes the print offset text in the same format as CreateButtons, then redisplays
		/// the list so the new value appears.
		/// </summary>
		private void OnNewSettings(Object a_objectSender, ButtonEventArgs a_buttoneventargs)
		{
			foreach(Items item in m_groups.Entries)
			{
				//figure out which item was changed, then update it
				if(OCP_CMD_PRINT_OFFSET == item.ScanSetting)
				{
					if(Settings.PrinterUnitsType.English == Settings.PrinterUnits)
					{
						item.Actual = Settings.PrintOffsetInches.ToString();
						item.Actual += ResourceString.LoadStr("PRINTER_UNITS_ENGLISH_ABBREV");
					}
					else
					{
						item.Actual = Settings.PrintOffsetMM.ToString("N0");
						item.Actual += ResourceString.LoadStr("PRINTER_UNITS_METRIC_ABBREV");
					}
				}
			}
			//update buttons display
			m_itemscroll.SetItems(m_groups);
		}
		
		/// <summary>
		/// For ja-JP, zh-CHS and zh-CHT the text is cut into chunks of at most 15 characters so the
		/// label can wrap. Each chunk ends at the first space inside the 15-character window, or is
		/// cut at 15 with a space appended. A 20-character run with no spaces becomes its first 15
		/// characters, a space, then the last 5. Other languages are returned unchanged.
		/// </summary>
		private string InsertBreak(string strOrig)
		{
			string strBreak = null;
			int iLe = 0;
			int iSpace = 0;
			int iLineLen = 15;
			switch (Settings.Language)
			{
				case "ja-JP":
				case "zh-CHS":
				case "zh-CHT":
					// Stops once 15 or fewer characters remain; an empty string skips the loop and
					// returns empty.
					while (strOrig.Length - iLe > iLineLen)
					{
						iSpace = strOrig.IndexOf(" ", iLe, iLineLen);
						if (-1 == iSpace)
						{
							//add the whole line plus space
							strBreak += strOrig.Substring(iLe, iLineLen);
							strBreak += " ";
							iLe += iLineLen;
						}
						else
						{
							//add the whole line including the space
							strBreak += strOrig.Substring(iLe, iSpace - iLe + 1);
							// Moves past the space just copied so the next window starts at the
							// following word.
							iLe = iSpace + 1;
						}
					}

					//add the short one if needed.
					strBreak += strOrig.Substring(iLe, (strOrig.Length - iLe));
					break;
				default:
					strBreak = strOrig;
					break;

			}

			return strBreak;
		}
			
		/// <summary>
		/// Command codes stored in each item's ScanSetting and compared in OnClickItem and
		/// OnNewSettings; each must stay distinct or two actions would share one branch.
		/// </summary>
		private const long OCP_CMD_LOWER_ELEVATOR = 3;
		private const long OCP_CMD_CYCLE_TRANSPORT = 5;
		private const long OCP_CMD_OMIT_PRINT = 8;
		private const long OCP_CMD_OMIT_PATCH = 9;
		private const long OCP_CMD_OMIT_MULTIFEED = 10;
		private const long OCP_CMD_END_OF_BATCH = 24;
		private const long OCP_CMD_TOGGLE_STATE = 27;
		private const long OCP_CMD_PRINT_OFFSET = 28;
		/// <summary>
		/// Number of function keys read by CreateButtons, cast to Settings.FunctionKey values 0 to
		/// 2.
		/// </summary>
		private const int FunctionKeyCount = 3;
			
		private ItemScroll m_itemscroll = null;
		private Groups m_groups = null;
		private ButtonAreaLarge m_buttonarea = null;
		private Label m_labelText = null;
		private PictureBox m_picturebox = null;
		private ScannerMode m_scannerMode;
		/// <summary>
		/// Replaced with a new popup on each print offset click.
		/// </summary>
		private PopUpPrintOffset m_popUpPrintOffset = null;
			
	}
}
