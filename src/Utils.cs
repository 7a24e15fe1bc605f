/*
 * Static helpers for a Windows Forms operator panel. GetGraphic loads images from the assembly's
 * manifest resources under a shared prefix and can key out a background color.
 * CreateImageHorizontal, CreateImageVertical and DrawFrame tile those pieces into bars and framed
 * panel bitmaps. CreateLabel, CreateTextBox and the UseParent overloads build controls and move
 * them onto the topmost ancestor without changing where they appear. The static settings (Scale,
 * DialogFrame, Title, the Select and Settings keys) are read when controls and forms are built, so
 * they must be set first. The class also maps keys to Button values, reports free memory and
 * writes the localized touch-calibration text file.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace WildfireOcpGui
{
	/// <summary>
	/// All members are static, so the private fields at the end of the class hold process-wide
	/// state that every screen reads and changes.
	/// </summary>
	public class Utils
	{
		public const int iBUFFER_SIZE = 2048;
		public const uint iMAX_FILENAME_LENGTH_CHAR=64;

		public const string iHARD_DRIVE = "\\.\\Hard Disk\\"; 

		public const uint OCP_SCANNER_PERSONALITY_I600 = 600;
		public const uint OCP_SCANNER_PERSONALITY_I1800 = 1800;
 
		/// <summary>
		/// Only Left, Right, Up, Down, Go, Cancel, Settings and Select are mapped to keys by
		/// GetButtonType and GetKeyType; GetKeyType gives Keys.None for every other value.
		/// </summary>
		public enum Button
		{
			None,
			Go,
			Cancel,
			Settings,
			Left,
			Right,
			Up,
			Down,
			Select,
			Yes,
			No,
			ChangeVolume,
			ChangeTone,
			ChangeLanguage,
			ChangeIA,
			OpenLog,
			TouchCalFailed,
			TouchCalSucceeded	,
			Enable,
			EnergyStar,
			Pause,
			Resume,
			CloseInfo,
			CloseDownloadProgress,
			CloseSelftestProgress,
			CancelLampWarmup,	
			TimeoutLampWarmup,
			ClearMsgText,
			Printer,
			OK,
			ChangePrintSetup,
			ChangePrintOffset,
			FragileFeedMode,
			TouchCalibrateOK,
			TouchCalibrateCancel
		};

		public enum Platform
		{
			PLATFORM_AMPRO,
			PLATFORM_VELNETO
		};

		/// <summary>
		/// Stored through ScanningType; the default is None.
		/// </summary>
		public enum Scanning
		{
			None,
			Required,
			Optional
		}

		//width of left-justified text labels
		public const int iLABEL_FILL = -99999;
		/// <summary>
		/// Base size in points for labels, text boxes and the frame title measurement. It is cut to
		/// three quarters with integer math when Scale is on, so 16 becomes 12.
		/// </summary>
		public const int iLABEL_POINT_SIZE = 16;

		public static Color colorOUTLINE = Color.FromArgb(38,55,83);
		public static Color colorTOP_BACKGROUND = Color.FromArgb(44, 59, 85);
		public static Color colorMID_BACKGROUND = Color.FromArgb(44, 59, 85);
		/// <summary>
		/// CreateLabel gives a label whose text color equals this value the opaque
		/// colorMID_BACKGROUND instead of a transparent background.
		/// </summary>
		public static Color colorMID_TEXT = Color.FromArgb(197, 207, 234);
		public static Color colorMID_TEXT_SEL = Color.FromArgb(244, 220, 124);
		/// <summary>
		/// Static initializers run in declaration order and Color is a value type, so these two
		/// fields copy the values above once; a later change to colorMID_TEXT or colorMID_TEXT_SEL
		/// does not reach them.
		/// </summary>
		public static Color colorTOP_TEXT = colorMID_TEXT;
		public static Color colorLABEL_TEXT = Color.FromArgb(0, 0, 0);
		public static Color colorKEY_TEXT = colorMID_TEXT_SEL;
		public static Color colorGOLD_TEXT = Color.FromArgb(245, 215, 103);

		public const int iPOPUP_WIDTH = 402;		// popup screen width
		public const int iPOPUP_HEIGHT = 556;		// popup screen height
		/// <summary>
		/// SetFrame centers dialog-framed forms against these logical screen dimensions.
		/// </summary>
		public const int iSCREEN_WIDTH = 468;		// screen width
		public const int iSCREEN_HEIGHT = 630;	// screen height
        /// <summary>
        /// StringToStringArray wraps the touch-calibration text against this physical width, not
        /// iSCREEN_WIDTH.
        /// </summary>
        public const int iPHYS_SCREEN_WIDTH = 478; // physical screen width
        public const int iPHYS_SCREEN_HEIGHT = 638;  // physical screen height

        public const int iTEXT_AREA_HEIGHT = 60; 
		public const int iMAX_EVENT_MESSAGES = 300; 
		public const int iLEFT_BOARDER_MULIPLIER = 1;
		/// <summary>
		/// With the left multiplier at 1 this is 4, so the Border properties come to 4 pixels and
		/// BorderButtonGraphic to 16, before scaling.
		/// </summary>
		public const int iRIGHT_BOARDER_MULIPLIER = iLEFT_BOARDER_MULIPLIER * 4;
		public const int iLARGE_BUTTON_HEIGHT = 140;

        /// <summary>
        /// Used both to measure the touch-calibration text for wrapping and as the font height
        /// written to the file, so the wrapped lines fit only when drawn at this same size.
        /// </summary>
        public const int TOUCH_CAL_FONT_HEIGHT = 18;

        /// <summary>
        /// Standard GDI font weight values on the LOGFONT weight scale.
        /// </summary>
        public const int FW_DONTCARE = 0;
        public const int FW_THIN = 100;
        public const int FW_EXTRALIGHT = 200;
        public const int FW_LIGHT = 300;
        public const int FW_NORMAL = 400;
        public const int FW_MEDIUM = 500;
        public const int FW_SEMIBOLD = 600;
        public const int FW_BOLD = 700;
        public const int FW_EXTRABOLD = 800;
        public const int FW_HEAVY = 900;

		/// <summary>
		/// Plain load with no transparency processing; the tiling builders use this overload.
		/// </summary>
		public static Bitmap GetGraphic(string a_strGraphic)
		{
			return GetGraphic(a_strGraphic, TransparentPixel.None);
		}
		/// <summary>
		/// Chooses which corner pixel of the image supplies the fill color placed behind pure white
		/// pixels in GetGraphic.
		/// </summary>
		public enum TransparentPixel
		{
			None,
			UpperLeft,
			UpperRight,
			LowerLeft,
			LowerRight
		};

		/// <summary>
		/// Resource name prefix. It stays null until ResourcePath sets it or the first GetGraphic
		/// call fills in the default. The file name is appended directly, so the prefix must end
		/// with a dot. Setting ResourcePath to null brings back the default on the next load.
		/// </summary>
		private static string ms_strResources = null;
		public static string ResourcePath
		{
			set
			{
				ms_strResources = value;
			}
		}

		// Load an image
		public static Bitmap GetGraphic(string a_strGraphic, TransparentPixel a_transparentpixel)
		{
			// Returns null for an empty name or when no resource exists under the prefix.
			// Otherwise it returns a new bitmap that the caller owns and must dispose.
			Stream stream;

			Bitmap bitmap = null;

			if (a_strGraphic == "")
			{
				return null;
			}

			if (ms_strResources == null)
			{
				ms_strResources = "WildfireOcpGui.Resources.";
			}
			// Load the file image from the local location
			stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ms_strResources + a_strGraphic);
			if (stream == null)
			{
				return null;
			}

			// A Bitmap built from a stream needs that stream open for its whole life. The result
			// is therefore drawn or copied into a separate bitmap before the stream is closed at
			// the end.
			Bitmap bitmapStream = new Bitmap( stream );
			try
			{
				// If transparent, make it so.
				if (a_transparentpixel != TransparentPixel.None && bitmapStream.Width > 0 && bitmapStream.Height > 0)
				{
					Color color;
					// default shares the UpperLeft branch, so any unlisted value reads pixel
					// (0,0). For a 32x20 image, LowerRight reads pixel (31,19).
					switch (a_transparentpixel)
					{
						case TransparentPixel.UpperLeft:
						default:
							color = bitmapStream.GetPixel(0, 0);
							break;
						case TransparentPixel.UpperRight:
							color = bitmapStream.GetPixel(bitmapStream.Width - 1, 0);
							break;
						case TransparentPixel.LowerLeft:
							color = bitmapStream.GetPixel(0, bitmapStream.Height - 1);
							break;
						case TransparentPixel.LowerRight:
							color = bitmapStream.GetPixel(bitmapStream.Width - 1, bitmapStream.Height - 1);
							break;
					}
					// otherwise transparent
					bitmap = new Bitmap(bitmapStream.Width, bitmapStream.Height);

					// The new bitmap is first filled with the corner color, and then the source is
					// drawn over it with pure white keyed out. Every exactly white pixel therefore
					// shows the corner color, while near-white pixels stay as they are.
					using (Graphics graphics = Graphics.FromImage(bitmap))
					{
						// the colorkey the white, so first fill the background
						graphics.FillRectangle(new SolidBrush(color), 0, 0, bitmap.Width, bitmap.Height);
						// then use a white colorkey to blank out the white
						ImageAttributes imageAttributes = new ImageAttributes();
						imageAttributes.SetColorKey(Color.White, Color.White);
						Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
						graphics.DrawImage(bitmapStream, rectangle, 0, 0, bitmapStream.Width, bitmapStream.Height, GraphicsUnit.Pixel, imageAttributes);
					}
				}
				// otherwise create a duplicate of the stream
				else
				{
					// Bitmap(Image) makes a new bitmap that does not depend on the resource
					// stream.
					bitmap = new Bitmap(bitmapStream);
				}
				// close the stream and drop the object
				bitmapStream.Dispose();
			}
			finally
			{
				if (bitmapStream != null) bitmapStream.Dispose();
			}

			// The stream can be closed only here, after the bitmap no longer depends on it.
			stream.Close();
			return bitmap;

		}
		// Load an image
		public static Bitmap GetGraphic(string a_strGraphic, Color a_backColor)
		{
			// Same loading path as the TransparentPixel overload, but the roles are swapped: the
			// source's upper-left pixel is the key color and a_backColor is the fill. Every pixel
			// matching that corner is replaced by the caller's color.
			Stream stream;

			Bitmap bitmap = null;

			if (a_strGraphic == "")
			{
				return null;
			}

			if (ms_strResources == null)
			{
				ms_strResources = "WildfireOcpGui.Resources.";
			}
			// Load the file image from the local location
			stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(ms_strResources + a_strGraphic);
			if (stream == null)
			{
				return null;
			}

			Bitmap bitmapStream = new Bitmap(stream);
			try
			{
				// if white, then nothing to change
				if (a_backColor != Color.White && bitmapStream.Width > 0 && bitmapStream.Height > 0)
				{
					Color color = bitmapStream.GetPixel(0, 0);
					// otherwise transparent
					bitmap = new Bitmap(bitmapStream.Width, bitmapStream.Height);
					using (Graphics graphics = Graphics.FromImage(bitmap))
					{
						// first fill the background
						graphics.FillRectangle(new SolidBrush(a_backColor), 0, 0, bitmap.Width, bitmap.Height);
						// then use the upper left pixel as colorkey to blank it out
						ImageAttributes imageAttributes = new ImageAttributes();
						// Only pixels that exactly match the upper-left pixel are keyed. An
						// anti-aliased edge around the background keeps its original color.
						imageAttributes.SetColorKey(color, color);
						Rectangle rectangle = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
						graphics.DrawImage(bitmapStream, rectangle, 0, 0, bitmapStream.Width, bitmapStream.Height, GraphicsUnit.Pixel, imageAttributes);
					}
				}
				else
				{
					bitmap = new Bitmap(bitmapStream);
				}
			}
			finally
			{
				if (bitmapStream != null) bitmapStream.Dispose();
			}
			stream.Close();
			return bitmap;
		}

		// Create label
		public static Label CreateLabel(Control a_controlParent)
		{
			// Defaults: position 0,0, width filling the parent, height 0, black text, 16 point.
			return CreateLabel(a_controlParent, 0, 0, iLABEL_FILL, 0, colorLABEL_TEXT, iLABEL_POINT_SIZE);
		}
		public static Label CreateLabel(Control a_controlParent, int a_iLeft, int a_iTop, int a_iWidth,
			int a_iHeight)
		{
			return CreateLabel(a_controlParent, a_iLeft, a_iTop, a_iWidth, a_iHeight, colorLABEL_TEXT, iLABEL_POINT_SIZE);
		}
		public static Label CreateLabel(Control a_controlParent, int a_iLeft, int a_iTop, int a_iWidth,
			int a_iHeight, Color a_color)
		{
			return CreateLabel(a_controlParent, a_iLeft, a_iTop, a_iWidth, a_iHeight, a_color, iLABEL_POINT_SIZE);
		}
		public static Label CreateLabel(Control a_controlParent, int a_iLeft, int a_iTop, int a_iWidth,
			int a_iHeight, Color a_color, int a_iPointSize)
		{
			// Integer math gives three quarters: 16 becomes 12 and 18 becomes 13.
			if (ms_blScale)
			{
				a_iPointSize = (a_iPointSize * 3 / 4);
			}
			// The face comes from Settings.GetCurrentFont, so labels follow the font chosen there.
			// The style is always bold.
			Font font = new Font(Settings.GetCurrentFont(), a_iPointSize, FontStyle.Bold);

			Label label = new Label();
			label.Left = a_iLeft;
			label.Top = a_iTop;
			label.Width = a_iWidth;
			//fill to end of parent
			if (a_iWidth == iLABEL_FILL)
			{
				// With iLABEL_FILL the label spans from a_iLeft to the parent's right edge. For
				// example, a parent 400 wide and a left of 20 give a width of 380. The parent's
				// own width is used, before UseParent moves the label onto an ancestor.
				label.Width = a_controlParent.Width - a_iLeft;
			}
			label.Height = a_iHeight;
			label.TextAlign = ContentAlignment.TopLeft;
			label.Font = font;
			label.ForeColor = a_color;
			label.BackColor = Color.Transparent;
			if (a_color == colorMID_TEXT)
			{
				label.BackColor = colorMID_BACKGROUND;
			}

			// UseParent adds every intermediate parent's offset and attaches the label to the root
			// control. The coordinates passed in here are therefore relative to a_controlParent.
			UseParent(ref label, a_controlParent);
			font = null;
			return label;
		}

        /// <summary>
        /// Takes fresh readings of both memory figures, caches them and passes them to
        /// Send.AvailableMemory.
        /// </summary>
        public static void SendAvailableMemory()
        {
            m_dwAvailPhys = SystemManager.GetAvailPhysicalMemory();
            m_dwAvailVirtual = SystemManager.GetAvailVirtualMemory();
            Send.AvailableMemory(m_dwAvailPhys, m_dwAvailVirtual);

        }

        /// <summary>
        /// Refreshes the same cached figures that SendAvailableMemory uses, without sending
        /// anything.
        /// </summary>
        public static void UpdateAvailableMemory()
        {
            if (m_dwAvailPhys != SystemManager.GetAvailPhysicalMemory())
            {
                m_dwAvailPhys = SystemManager.GetAvailPhysicalMemory();
            }
            m_dwAvailVirtual = SystemManager.GetAvailVirtualMemory();
        }


        /* Converts a string to an array of bytes                               
         *                                                                      
         * IN:                                                                  
         *  s         String to convert to byte array                           
         *                                                                      
         * RETURNS:   byte array                                                */
        private static byte[] StrToByteArray(string s)
        {
            // The default UnicodeEncoding is little-endian UTF-16, and GetBytes adds no byte-order
            // mark, so "AB" becomes 41 00 42 00. Whatever reads the file must expect that form.
            System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding();

            // Return the array.
            return encoding.GetBytes(s);
        }

        // Splits strings to display longer message on touch calib dialog
        private static void StringToStringArray(string resourceString, 
            ref string[] lengthCheckedStringArray)
        {

            // The length of the caller's array sets the maximum number of lines. Text wider than
            // iPHYS_SCREEN_WIDTH at the touch-cal font is broken at spaces into successive slots.
            // Text left over after the last slot is dropped.
            int i = 0;
            string strData = resourceString;
            string strSub = "";
            string strLeftover = "";
            SizeF strSize;
            int iLastSpaceIdx = 0;

            // create dummy control
			Control controlDummy = new Control();
			// A throwaway Control supplies a Graphics for MeasureString, so text can be measured
			// without showing any window.
			Graphics graphicsControl = controlDummy.CreateGraphics();
			Font fontDummyControl = new Font(Settings.GetCurrentFont(), TOUCH_CAL_FONT_HEIGHT,
                                                FontStyle.Bold);
            strSize = graphicsControl.MeasureString(resourceString, fontDummyControl);

            // check if string fits in one screen line
            if (strSize.Width > iPHYS_SCREEN_WIDTH)
            {
                // Each pass first stores all remaining text in slot i and stops if it fits. Later
                // slots then keep what the caller's array held; a fresh array holds nulls, which
                // become empty text when concatenated. Otherwise the inner loop cuts one word at a
                // time from the end until the prefix fits, and carries the cut words to the next
                // slot.
                for (i = 0; i < lengthCheckedStringArray.Length; i++)
                {
                    iLastSpaceIdx = strData.Length;
                    lengthCheckedStringArray[i] = strData;
                    strSize = graphicsControl.MeasureString(lengthCheckedStringArray[i], 
                                        fontDummyControl);
                    if (strSize.Width < iPHYS_SCREEN_WIDTH)
                    {
                        break;
                    }

                    while(strSize.Width > iPHYS_SCREEN_WIDTH)
                    {
                        // The search starts one character left of the previous cut, so each pass
                        // shortens the prefix by exactly one word. Example: "aa bb cc" that is too
                        // wide first cuts to "aa bb", leaving "cc".
                        iLastSpaceIdx = strData.LastIndexOf(' ', iLastSpaceIdx - 1); 
                        if (iLastSpaceIdx < 0)
                        {
                            // no space left to break at, keep the remaining text on this line
                            strSub = strData;
                            strLeftover = "";
                            break;
                        }
                        strLeftover = strData.Substring(iLastSpaceIdx + 1, 
                                            strData.Length - iLastSpaceIdx - 1);
                        strSub = strData.Substring(0, iLastSpaceIdx);
                        strSize = graphicsControl.MeasureString(strSub, fontDummyControl);
                    } // while substring too long

                    lengthCheckedStringArray[i] = strSub;
                    strData = strLeftover;
                } // for each line of touch calib string
            }
            // single line
            else
            {
                // The text fits on one line. It goes in slot 0 and every later slot is set to
                // empty, so no stale or null entries remain.
                lengthCheckedStringArray[0] = resourceString;
                // for the rest set them to empty strings
                for (int j = 1; j < lengthCheckedStringArray.Length; j++)
                {
                    lengthCheckedStringArray[j] = "";
                }
            }

            fontDummyControl.Dispose();
            graphicsControl.Dispose();
            controlDummy.Dispose();
        }

        /// <summary>
        /// This creates a text file containing the text and parameters used 
        /// by the calibrate touch C++ app.
        /// </summary>
        public static void WriteTouchCalStringFile()
        {
            // The file is rebuilt on every call. An existing copy is deleted before OpenWrite
            // because OpenWrite does not truncate, and a longer earlier file would otherwise leave
            // its tail behind.
            FileStream strStream;
            string strFileString = "";
            string[] touchWords = new string[3];
            string[] calWords = new string[2];

            // See if file exists and create if not
            if (!File.Exists("\\Hard Disk\\TouchCalStrings.txt"))
            {
                strStream = File.Create("\\Hard Disk\\TouchCalStrings.txt");
            }
            else
            {
                // delete the each run
                File.Delete("\\Hard Disk\\TouchCalStrings.txt");
                strStream = File.OpenWrite("\\Hard Disk\\TouchCalStrings.txt");
            }

            try
            {
            // Both messages are loaded in the current Settings.Language. The touch message gets up
            // to three lines and the success message two.
            string resourceStrTouch = ResourceString.LoadStr("TOUCH_MSG", Settings.Language);
            string resourceStrCalib = ResourceString.LoadStr("CAL_SUCCEEDED", Settings.Language);
            StringToStringArray(resourceStrTouch, ref touchWords);
            StringToStringArray(resourceStrCalib, ref calWords);

            // The output is nine CRLF-separated lines with no trailing newline: three touch lines,
            // two success lines, font face, character set, font height (18) and font weight. Empty
            // or null slots become empty lines, so each value keeps its fixed line position.
            strFileString = touchWords[0] + "\r\n" +
                touchWords[1] + "\r\n" + 
                touchWords[2] + "\r\n" +
                calWords[0] + "\r\n" +
                calWords[1] + "\r\n" + 
                Settings.GetCurrentFont() + "\r\n" +  
                Settings.GetCharacterSet(Settings.Language) + "\r\n" +  
                TOUCH_CAL_FONT_HEIGHT + "\r\n" +  
                Settings.GetFontWeight(Settings.Language);

            // convert string for writing
            byte[] strFileStringBytes = StrToByteArray(strFileString);

            strStream.Write(strFileStringBytes, 0, strFileStringBytes.Length); 
            }
            finally
            {
                strStream.Close(); 
            }
        }

		// Create textbox
		public static TextBox CreateTextBox(Control a_controlParent, int a_iLeft, int a_iTop,
			int a_iWidth, int a_iHeight, Color a_color, bool a_blMultiline)
		{
			// Uses the same point-size rule as CreateLabel. Unlike CreateLabel, the box is
			// attached directly to a_controlParent without offsets, takes the parent's background
			// color and has no border.
			int iPointSize = iLABEL_POINT_SIZE;
			if (ms_blScale)
			{
				iPointSize = (iPointSize * 3 / 4);
			}
			Font font = new Font(Settings.GetCurrentFont(), iPointSize, FontStyle.Bold);

			TextBox textBox = new TextBox();
			textBox.Left = a_iLeft;
			textBox.Top = a_iTop;
			textBox.Width = a_iWidth;
			//fill to end of parent
			if (a_iWidth == iLABEL_FILL)
			{
				textBox.Width = a_controlParent.Width - a_iLeft;
			}
			textBox.Height = a_iHeight;
			textBox.TextAlign = HorizontalAlignment.Left;
			textBox.Font = font;
			textBox.ForeColor = a_color;
			textBox.BackColor = a_controlParent.BackColor;
			textBox.BorderStyle = BorderStyle.None;
			textBox.Parent = a_controlParent;
			textBox.Multiline = a_blMultiline;
			// A single-line TextBox sets its own height from the font. When it ends up shorter
			// than requested, it is moved down by half the difference to center it; for example,
			// 40 requested and 28 actual moves it down 6.
			if (!a_blMultiline && textBox.Height < a_iHeight)
			{
				textBox.Top += (a_iHeight - textBox.Height) / 2;
			}
			font = null;
			return textBox;
		}

		// Create an image created from 3 image pieces (horizontal graphic)
		public static bool CreateImageHorizontal(string a_strLeft, string a_strMiddle, string a_strRight, int a_iWidth, ref Bitmap a_bitmap)
		{
			// Builds a bar a_iWidth wide and as tall as the left piece. The left cap sits at x 0,
			// the middle is tiled after it, and the right cap is flush with the right edge. It
			// returns false and leaves a_bitmap untouched when the width already matches or a
			// piece fails to load.
			Bitmap bitmapBuffer;
			int iMiddleXCur, iMiddleXEnd, iIdx;
			bool blValid = false;

			// if same size, do nothing
			if (a_bitmap != null && a_bitmap.Width == a_iWidth)
			{
				return false;
			}

			// The pieces are loaded fresh on each call and disposed when the using blocks end;
			// only the composed buffer survives.
			using (Bitmap bitmapLeft = GetGraphic(a_strLeft))
			{
				using (Bitmap bitmapMiddle = GetGraphic(a_strMiddle))
				{
					using (Bitmap bitmapRight = GetGraphic(a_strRight))
					{
						// if not valid, go home
						if (bitmapLeft == null || bitmapRight == null || bitmapMiddle == null)
						{
							return false;
						}
						// otherwise build a new one
						bitmapBuffer = new Bitmap(a_iWidth, bitmapLeft.Height);
						if (bitmapBuffer == null)
						{
							return false;
						}
						using (Graphics graphicsBuffer = Graphics.FromImage(bitmapBuffer))
						{
							// left
							iMiddleXCur = a_iWidth - bitmapLeft.Width - bitmapRight.Width;
							// only middle if positive
							if (iMiddleXCur >= 0)
							{
								// draw the middle
								iMiddleXEnd = bitmapLeft.Width;
								// The loop runs to <=, so one more tile than fits is drawn; the
								// right cap is drawn afterwards and covers the overrun. Example:
								// width 100, caps 10 each, middle 15: room 80, 80/15 = 5, six
								// tiles cover x 10 to 100, then the right cap goes at x 90.
								iMiddleXCur /= bitmapMiddle.Width;
								for (iIdx = 0; iIdx <= iMiddleXCur; iIdx++)
								{
									graphicsBuffer.DrawImage(bitmapMiddle, iMiddleXEnd, 0);
									iMiddleXEnd += bitmapMiddle.Width;
								}
								iMiddleXEnd = bitmapBuffer.Width - bitmapRight.Width;
							}
							else
							{
								iMiddleXEnd = bitmapLeft.Width;
							}
							// draw the ends
							graphicsBuffer.DrawImage(bitmapLeft, 0, 0);
							graphicsBuffer.DrawImage(bitmapRight, iMiddleXEnd, 0);
							// free old and assign new
							if (a_bitmap != null)
							{
								a_bitmap.Dispose();
								a_bitmap = null;
							}
							a_bitmap = bitmapBuffer;
							blValid = true;
						}
						// free if not valid
						if (!blValid)
						{
							bitmapBuffer.Dispose();
							bitmapBuffer = null;
						}
					} // right
				} // middle
			} // left
			return blValid;
		}
		// Create an image created from 3 image pieces (vertical graphic)
		public static bool CreateImageVertical(string a_strTop, string a_strMiddle, string a_strBottom, int a_iHeight, ref Bitmap a_bitmap)
		{
			// Vertical counterpart of CreateImageHorizontal. The width comes from the top piece,
			// the top cap sits at y 0, the middle is tiled downward and the bottom cap is flush
			// with the bottom edge. Return and ownership rules are the same, keyed on height.
			Bitmap bitmapBuffer;
			int iMiddleYCur, iMiddleYEnd, iIdx;
			bool blValid = false;

			// if same size, do nothing
			if (a_bitmap != null && a_bitmap.Height == a_iHeight)
			{
				return false;
			}

			using (Bitmap bitmapTop = GetGraphic(a_strTop))
			{
				using (Bitmap bitmapMiddle = GetGraphic(a_strMiddle))
				{
					using (Bitmap bitmapBottom = GetGraphic(a_strBottom))
					{
						// if not valid, go home
						if (bitmapTop == null || bitmapMiddle == null || bitmapBottom == null)
						{
							return false;
						}
						// otherwise build a new one
						bitmapBuffer = new Bitmap(bitmapTop.Width, a_iHeight);
						if (bitmapBuffer == null)
						{
							return false;
						}
						using (Graphics graphicsBuffer = Graphics.FromImage(bitmapBuffer))
						{
							// left
							iMiddleYCur = a_iHeight - bitmapTop.Height - bitmapBottom.Height;
							// only middle if positive
							if (iMiddleYCur >= 0)
							{
								// draw the middle
								iMiddleYEnd = bitmapTop.Height;
								// Example: height 60, top 8, bottom 12, middle 10: room 40, 40/10
								// = 4, five tiles from y 8 to 58, then the bottom cap at y 48
								// covers the overrun.
								iMiddleYCur /= bitmapMiddle.Height;
								for (iIdx = 0; iIdx <= iMiddleYCur; iIdx++)
								{
									graphicsBuffer.DrawImage(bitmapMiddle, 0, iMiddleYEnd);
									iMiddleYEnd += bitmapMiddle.Height;
								}
								iMiddleYEnd = bitmapBuffer.Height - bitmapBottom.Height;
							}
							else
							{
								iMiddleYEnd = bitmapTop.Height;
							}
							// draw the ends
							graphicsBuffer.DrawImage(bitmapTop, 0, 0);
							graphicsBuffer.DrawImage(bitmapBottom, 0, iMiddleYEnd);
							// free old and assign new
							if (a_bitmap != null)
							{
								a_bitmap.Dispose();
								a_bitmap = null;
							}
							a_bitmap = bitmapBuffer;
							blValid = true;
						}
						// free if not valid
						if (!blValid)
						{
							bitmapBuffer.Dispose();
							bitmapBuffer = null;
						}
					} // bottom
				} // middle
			} // top
			return blValid;
		}

		// Based on the value of the KeyEventArgs return a button type
		public static Button GetButtonType(KeyEventArgs a_keyeventargs)
		{
			// The configurable Select and Settings keys are checked before the fixed keys, so
			// either one wins if set to an arrow, Return or Escape. Only KeyCode is compared, so
			// modifier keys are ignored.
			if (a_keyeventargs.KeyCode == ms_keysSettings)
			{
				return Button.Settings;
			}
			if (a_keyeventargs.KeyCode == ms_keysSelect)
			{
				return Button.Select;
			}

			switch (a_keyeventargs.KeyCode)
			{
				case Keys.Left:
					return Button.Left;
				case Keys.Right:
					return Button.Right;
				case Keys.Up:
					return Button.Up;
				case Keys.Down:
					return Button.Down;
				case Keys.Return:
					return Button.Go;
		        case Keys.Escape:
		            return Button.Cancel;
				default:
					break;
			}
			return Button.None;
		}

		// Get the KeyData from the button
		public static Keys GetKeyType(Button a_button)
		{
			// Inverse of GetButtonType for the eight mapped buttons. It reads the current Select
			// and Settings keys, so changing them changes both directions.
			switch (a_button)
			{
				case Button.Left:
					return Keys.Left;
				case Button.Right:
					return Keys.Right;
				case Button.Up:
					return Keys.Up;
				case Button.Down:
					return Keys.Down;
				case Button.Settings:
					return ms_keysSettings;
				case Button.Select:
					return ms_keysSelect;
				case Button.Go:
					return Keys.Return;
				case Button.Cancel:
					return Keys.Escape;
				default:
					break;
			}
			return Keys.None;
		}


		// Returns the textwidth of the passed in label
		public static int GetTextWidth(Label a_label)
		{
			// Returns 0 for a missing label, text or font. Otherwise it measures with a Graphics
			// from a temporary control sized like the label; MeasureString includes its default
			// padding, and the result is truncated to int.
			if (a_label == null || a_label.Text == null || a_label.Handle == null || a_label.Font == null)
			{
				return 0;
			}
			Graphics graphics;

			Control controlDummy = new Control();
			controlDummy.Size = a_label.Size;
			// get the graphics from the control
			graphics = controlDummy.CreateGraphics();
			if (graphics == null)
			{
				return 0;
			}
			int iWidth = (int)graphics.MeasureString(a_label.Text, a_label.Font).Width;
			graphics.Dispose();
			graphics = null;
			controlDummy.Dispose();
			controlDummy = null;
			return iWidth;
		}

		// returns the size of the passed in text for the passed in label 
		public static Size GetTextSize(Label a_label)
		{
			Graphics graphics;
			Size size = new Size(0, 0);
			if (a_label == null || a_label.Text == null || a_label.Handle == null || a_label.Font == null)
			{
				return size;
			}

			Control controlDummy = new Control();
			controlDummy.Size = a_label.Size;
			// get the graphics from the control
			graphics = controlDummy.CreateGraphics();
			if (graphics == null)
			{
				return size;
			}
			// The height comes from a second, identical measurement, and both values are truncated
			// toward zero.
			SizeF sizeString = graphics.MeasureString(a_label.Text, a_label.Font);
			size.Width = (int)sizeString.Width;
			size.Height = (int)graphics.MeasureString(a_label.Text, a_label.Font).Height;
			graphics.Dispose();
			graphics = null;
			controlDummy.Dispose();
			controlDummy = null;
			return size;
		}

		// Center the Passed in Label around the passed in point
		public static void CenterText(ref Label a_label, int a_centerX, int a_centerY)
		{
			// Example: text measuring 100x20, centered at (200,50), puts the label at left 150 and
			// top 40 with width 105 and height 20. The width gets 5 pixels of slack beyond the
			// measured text.
			Size size = GetTextSize(a_label);
			a_label.Left = a_centerX - size.Width / 2;
			a_label.Top = a_centerY - size.Height / 2;
			a_label.Width = size.Width + 5;
			a_label.Height = size.Height;
		}

		// Scale a number (make it shorter)
		public static int ScaleNumber(int a_iNumber)
		{
			// Integer three quarters, rounding toward zero: 630 becomes 472, 4 becomes 3 and 1
			// becomes 0.
			if (!ms_blScale)
			{
				return a_iNumber;
			}
			else
			{
				return (a_iNumber * 3 / 4);
			}
		}

		// Border widths
		public static int BorderLeft
		{
			get
			{
				// All four borders are 1*4 = 4 pixels, or 3 when Scale is on.
				return ScaleNumber(iLEFT_BOARDER_MULIPLIER * iRIGHT_BOARDER_MULIPLIER);
			}
		}
		public static int BorderTop
		{
			get
			{
				return ScaleNumber(iLEFT_BOARDER_MULIPLIER * iRIGHT_BOARDER_MULIPLIER);
			}
		}
		public static int BorderRight
		{
			get
			{
				return ScaleNumber(iLEFT_BOARDER_MULIPLIER * iRIGHT_BOARDER_MULIPLIER);
			}
		}
		public static int BorderBottom
		{
			get
			{
				return ScaleNumber(iLEFT_BOARDER_MULIPLIER * iRIGHT_BOARDER_MULIPLIER);
			}
		}
		public static int BorderButtonGraphic
		{
			get
			{
				// 1*4*4 = 16, or 12 when Scale is on.
				return ScaleNumber(iLEFT_BOARDER_MULIPLIER * iRIGHT_BOARDER_MULIPLIER * iRIGHT_BOARDER_MULIPLIER);
			}
		}

		// Set the frame
		public static bool SetFrame(Form a_form, int a_iWidth, int a_iHeight, int a_iOffset)
		{
			// Remove border, set normal backcolor, set title
			a_form.FormBorderStyle = FormBorderStyle.None;
			// The form always loses its border first; dialog mode below puts a sizable border
			// back.
			a_form.Width = ScaleNumber(a_iWidth);
			a_form.Height = ScaleNumber(a_iHeight);
			a_form.BackColor = colorOUTLINE;
			a_form.Text = ms_strTitle;

			// if we are a dialog make it a dialog
			if (ms_blDialogFrame)
			{
				// Dialog mode shows a sizable border without a control box or minimize and
				// maximize buttons.
				a_form.MaximizeBox = false;
				a_form.MinimizeBox = false;
				a_form.ControlBox = false;
				a_form.FormBorderStyle = FormBorderStyle.Sizable;
				// move down
				a_form.Left += (iSCREEN_WIDTH - a_iWidth) / 2;
				// Moves the form from its current position toward the screen center. Example with
				// Scale off, for a 402x556 popup: right by (468-402)/2 = 33 and down by
				// (630-556)/2 = 37.
				a_form.Top += (iSCREEN_HEIGHT - a_iHeight) / 2;
			}
			// The return value tells the caller whether dialog framing, with its border and
			// offset, was applied.
			return ms_blDialogFrame;
		}

		// Draw a frame around the area
		public static void DrawFrame(ref PictureBox a_picturebox, string a_strResource, ref Rectangle a_rectArea)
		{
			// Overload with no title; the local label exists only to fill the ref parameter.
			Label label = null;
			DrawFrame(ref a_picturebox, a_strResource, false, ref label, ref a_rectArea);
		}
		public static void DrawFrame(ref PictureBox a_picturebox, string a_strResource, bool a_blTitle, ref Label a_labelTitle, ref Rectangle a_rectArea)
		{
			// if image is created, bail
			if (a_picturebox.Image != null && a_picturebox.Image.Width == a_picturebox.Width && a_picturebox.Image.Height == a_picturebox.Height)
			{
				// An existing image that already matches the box size is kept, so the frame is
				// rebuilt only after a resize.
				return;
			}
			if (a_picturebox.Height <= 0)
			{
				return;
			}

			// The frame uses eight resources: a_strResource followed by FrameUL.png, FrameUR.png,
			// FrameLL.png, FrameLR.png, FrameTop.png, FrameBottom.png, FrameLeft.png and
			// FrameRight.png. If any of them is missing, nothing changes.
			Bitmap bitmapDraw, bitmapTemp;
			int iMiddleTop, iMiddleBottom, iMiddleLeft, iMiddleRight, iIdx, iCur;

			using (Bitmap bitmapUL = GetGraphic(a_strResource + "FrameUL.png", TransparentPixel.None))
			{
				using (Bitmap bitmapUR = GetGraphic(a_strResource + "FrameUR.png", TransparentPixel.None))
				{
					using (Bitmap bitmapLL = GetGraphic(a_strResource + "FrameLL.png", TransparentPixel.None))
					{
						using (Bitmap bitmapLR = GetGraphic(a_strResource + "FrameLR.png", TransparentPixel.None))
						{
							using (Bitmap bitmapTop = GetGraphic(a_strResource + "FrameTop.png", TransparentPixel.None))
							{
								using (Bitmap bitmapBottom = GetGraphic(a_strResource + "FrameBottom.png", TransparentPixel.None))
								{
									using (Bitmap bitmapLeft = GetGraphic(a_strResource + "FrameLeft.png", TransparentPixel.None))
									{
										using (Bitmap bitmapRight = GetGraphic(a_strResource + "FrameRight.png", TransparentPixel.None))
										{
											if (bitmapUL == null || bitmapUR == null || bitmapLL == null || bitmapLR == null ||
												bitmapTop == null || bitmapBottom == null || bitmapLeft == null || bitmapRight == null)
											{
												return;
											}
											// build new bitmapDraw
											bitmapDraw = new Bitmap(a_picturebox.Width, a_picturebox.Height);
											if (bitmapDraw == null)
											{
												return;
											}
											// if need title
											if (a_blTitle && a_labelTitle == null)
											{
												// The title label is created only when none is
												// passed in. Its height is the measured height of a
												// single "A" in the label font, and it sits between
												// the side pieces, centered vertically in the top
												// band.
												Control controlDummy = new Control();
												Graphics graphicsControl = controlDummy.CreateGraphics();
												string strDummy = "A";
												Font fontDummyControl = new Font(Settings.GetCurrentFont(), iLABEL_POINT_SIZE, FontStyle.Bold);
												SizeF strSize = graphicsControl.MeasureString(strDummy, fontDummyControl);
												if (fontDummyControl != null)
												{
													fontDummyControl.Dispose();
													fontDummyControl = null;
												}
												if (graphicsControl != null)
												{
													graphicsControl.Dispose();
													graphicsControl = null;
												}
												if (controlDummy != null)
												{
													controlDummy.Dispose();
													controlDummy = null;
												}
												// Example: a top piece 30 high and an "A" measuring
												// 24 high give a top of 15 - 12 = 3. CreateLabel
												// then shifts this onto the root control through
												// UseParent.
												a_labelTitle = CreateLabel(a_picturebox, bitmapLeft.Width, bitmapTop.Height / 2 - (int)strSize.Height / 2,
													a_picturebox.Width - bitmapLeft.Width - bitmapRight.Width, (int)strSize.Height);
												// The title background is sampled from the center of
												// the top piece so that it matches that band.
												a_labelTitle.BackColor = bitmapTop.GetPixel(bitmapTop.Width / 2, bitmapTop.Height / 2);
											}
											// draw the new one
											using (Graphics graphicsDraw = Graphics.FromImage(bitmapDraw))
											{
												// Clearing to the box's background color makes the
												// interior show that color.
												graphicsDraw.Clear(a_picturebox.BackColor);
												// make sure we arent too small.
												iMiddleTop = a_picturebox.Width - bitmapUL.Width - bitmapUR.Width;
												iMiddleBottom = a_picturebox.Width - bitmapLL.Width - bitmapLR.Width;
												iMiddleLeft = a_picturebox.Height - bitmapUL.Height - bitmapLL.Height;
												iMiddleRight = a_picturebox.Height - bitmapUR.Height - bitmapLR.Height;
												// Go see if we can use an existing bitmap
												bitmapTemp = a_picturebox.Image as Bitmap;

												if (iMiddleTop < 0 || iMiddleBottom < 0 || iMiddleLeft < 0 || iMiddleRight < 0)
												{
													if (a_picturebox.Image != null)
													{
														a_picturebox.Image.Dispose();
													}
													a_picturebox.Image = null;
													if (a_blTitle && a_labelTitle != null)
													{
														a_labelTitle.Visible = false;
													}
													if (bitmapTemp != null)
													{
														bitmapTemp.Dispose();
														bitmapTemp = null;
													}
													bitmapDraw.Dispose();
													return;
												}

												// Draw the border horizontally
												iCur = bitmapUL.Width;
												// Same rule as in CreateImageHorizontal: room
												// divided by piece size, plus one tiles. The overrun
												// runs under the corners, which are drawn last.
												iMiddleTop /= bitmapTop.Width;
												for (iIdx = 0; iIdx <= iMiddleTop; iIdx++)
												{
													graphicsDraw.DrawImage(bitmapTop, iCur, 0);
													iCur += bitmapTop.Width;
												}

												// Draw the border vertically
												iCur = bitmapUL.Height;
												iMiddleLeft /= bitmapLeft.Height;
												for (iIdx = 0; iIdx <= iMiddleLeft; iIdx++)
												{
													graphicsDraw.DrawImage(bitmapLeft, 0, iCur);
													iCur += bitmapLeft.Height;
												}

												iCur = bitmapUR.Height;
												iMiddleRight /= bitmapRight.Height;
												for (iIdx = 0; iIdx <= iMiddleRight; iIdx++)
												{
													// The right edge pieces are placed flush with the
													// bitmap's right side.
													graphicsDraw.DrawImage(bitmapRight, bitmapDraw.Width - bitmapRight.Width, iCur);
													iCur += bitmapRight.Height;
												}

												iCur = bitmapLL.Width;
												iMiddleBottom /= bitmapBottom.Width;
												for (iIdx = 0; iIdx <= iMiddleBottom; iIdx++)
												{
													graphicsDraw.DrawImage(bitmapBottom, iCur, bitmapDraw.Height - bitmapBottom.Height);
													iCur += bitmapBottom.Width;
												}

												{
													// Corners are drawn with a color key. The left
													// corners key out (44,59,85), the same values as
													// colorMID_BACKGROUND, and the right corners key out
													// white, so those pixels let the edges and the
													// cleared background show through.
													ImageAttributes imageAttributes = new ImageAttributes();
													Rectangle rectangle = new Rectangle(0, 0, bitmapUL.Width, bitmapUL.Height);
													imageAttributes.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
													graphicsDraw.DrawImage(bitmapUL, rectangle, 0, 0, bitmapUL.Width, bitmapUL.Height, GraphicsUnit.Pixel, imageAttributes);
													imageAttributes.SetColorKey(Color.White, Color.White);
													rectangle = new Rectangle(bitmapDraw.Width - bitmapUR.Width, 0, bitmapUR.Width, bitmapUR.Height);
													graphicsDraw.DrawImage(bitmapUR, rectangle, 0, 0, bitmapUR.Width, bitmapUR.Height, GraphicsUnit.Pixel, imageAttributes);
													imageAttributes.SetColorKey(Color.FromArgb(44, 59, 85), Color.FromArgb(44, 59, 85));
													rectangle = new Rectangle(0, bitmapDraw.Height - bitmapLL.Height, bitmapLL.Width, bitmapLL.Height);
													graphicsDraw.DrawImage(bitmapLL, rectangle, 0, 0, bitmapLL.Width, bitmapLL.Height, GraphicsUnit.Pixel, imageAttributes);
													imageAttributes.SetColorKey(Color.White, Color.White);
													rectangle = new Rectangle(bitmapDraw.Width - bitmapLR.Width, bitmapDraw.Height - bitmapLR.Height, bitmapLR.Width, bitmapLR.Height);
													graphicsDraw.DrawImage(bitmapLR, rectangle, 0, 0, bitmapLR.Width, bitmapLR.Height, GraphicsUnit.Pixel, imageAttributes);
												}
												// Draw the resulting image into a picturebox
												a_picturebox.Image = bitmapDraw;
												// Make sure that our Label is visible
												if (a_blTitle && a_labelTitle != null)
												{
													// The title is shown again in case an earlier call
													// hid it when the box was too small.
													a_labelTitle.Visible = true;
												}
												// Get rid of the old image
												if (bitmapTemp != null)
												{
													// The previous image is disposed only after the box
													// holds the new one.
													bitmapTemp.Dispose();
													bitmapTemp = null;
												}
												// Rect Area
												a_rectArea.Width = a_picturebox.Width - bitmapRight.Width - a_rectArea.Left;
												a_rectArea.Height = a_picturebox.Height - bitmapBottom.Height - a_rectArea.Top;
											} // bitmapDraw
										} // right
									} // left
								} // bottom
							} // top
						} // lower right
					} // lower left
				} // upper right
			} // upper left
		}

		// show all message if this setting is true
		public static bool ShowAllText
		{
			get
			{
				return ms_blShowAllText;
			}
			set
			{
				ms_blShowAllText = value;
			}
		}

		// The max number of scroll buttons per screen
		public static int MaxScrollButtons
		{
			get
			{
				return ms_iMaxScrollButtons;
			}

			set
			{
				// Negative counts are ignored and the previous value is kept.
				if (value >= 0)
				{
					ms_iMaxScrollButtons = value;
				}
			}
		}

		// The max number of item buttons per screen
		public static int MaxItemButtons
		{
			get
			{
				return ms_iMaxItemButtons;
			}

			set
			{
				// Negative counts are ignored and the previous value is kept.
				if (value >= 0)
				{
					ms_iMaxItemButtons = value;
				}
			}
		}

		// The scanning type
		public static Scanning ScanningType
		{
			get
			{
				return ms_scanning;
			}

			set
			{
				ms_scanning = value;
			}
		}

		// The title to be displayed on each screen
		public static string Title
		{
			get
			{
				return ms_strTitle;
			}

			// SetFrame reads this when it runs, so a form framed earlier keeps its old caption.
			set
			{
				ms_strTitle = value;
			}
		}

		// Whether or not we should load configuration info from Wildfire
		public static bool LoadDeviceConfig
		{
			get
			{
				return ms_blDeviceConfig;
			}

			set
			{
				ms_blDeviceConfig = value;
			}
		}

		// Determine the OCP platform
		public static Platform GetOCPPlatform()
		{
			// The choice depends only on the OS major version: 6 or higher gives
			// PLATFORM_VELNETO, anything lower gives PLATFORM_AMPRO.
			OperatingSystem osPlatform = Environment.OSVersion;
			if (osPlatform.Version.Major >= 6)
				return Platform.PLATFORM_VELNETO;

			return Platform.PLATFORM_AMPRO;
		}

		#region Creating Controls Correctly
		// Use Parent (assign it a Parent taking into account previous coordinates)
		public static void UseParent(ref PictureBox a_picturebox, Control a_controlParent)
		{
			// Adds the Left and Top of a_controlParent and of each ancestor below the root, then
			// attaches the control to the root, so it stays where it would appear inside
			// a_controlParent. Example: (5,5) in a panel at (20,40) on a form becomes (25,45) on
			// the form. A null parent detaches it.
			Control controlParent = a_controlParent;
			if (a_controlParent == null)
			{
				a_picturebox.Parent = null;
				return;
			}
			while (controlParent.Parent != null)
			{
				a_picturebox.Left += controlParent.Left;
				a_picturebox.Top += controlParent.Top;
				controlParent = controlParent.Parent;
			}
			a_picturebox.Parent = controlParent;
			a_picturebox.BringToFront();
			controlParent = null;
		}
		// Use Parent (assign it a Parent taking into account previous coordinates)
		public static void UseParent(ref Label a_label, Control a_controlParent)
		{
			// Same reparenting rule as the PictureBox overload, applied to a Label.
			Control controlParent = a_controlParent;
			if (a_controlParent == null)
			{
				a_label.Parent = null;
				return;
			}
			while (controlParent.Parent != null)
			{
				a_label.Left += controlParent.Left;
				a_label.Top += controlParent.Top;
				controlParent = controlParent.Parent;
			}
			a_label.Parent = controlParent;
			a_label.BringToFront();
		}
		// Use Parent (assign it a Parent taking into account previous coordinates)
		public static void UseParent(ref PictureButton a_picButton, Control a_controlParent)
		{
			// Same reparenting rule, applied to a PictureButton.
			Control controlParent = a_controlParent;
			if (a_controlParent == null)
			{
				a_picButton.Parent = null;
				return;
			}
			while (controlParent.Parent != null)
			{
				a_picButton.Left += controlParent.Left;
				a_picButton.Top += controlParent.Top;
				controlParent = controlParent.Parent;
			}
			a_picButton.Parent = controlParent;
			a_picButton.BringToFront();
		}
		#endregion

		// Accessors/Modifiers
        public static bool Scale
        {
            // Read when CreateLabel, CreateTextBox, ScaleNumber, SetFrame and the Border
            // properties run; controls that already exist keep their sizes.
            set
            {
                ms_blScale = value;
            }
            get
            {
                return ms_blScale;
            }
        }
		public static Keys KeysSelect
		{
			get
			{
				return ms_keysSelect;
			}
			// Changes both GetButtonType and GetKeyType for the Select button.
			set
			{
                ms_keysSelect = value;
			}
		}
		public static Keys KeysSettings
		{
			get
			{
				return ms_keysSettings;
			}
			set
			{
				ms_keysSettings = value;
			}
		}
		public static bool DialogFrame
		{
			get
			{
				return ms_blDialogFrame;
			}
			// Read by SetFrame each time it frames a form.
			set
			{
				ms_blDialogFrame = value;
			}
		}

		// Private Data
		private static bool ms_blScale = false;
		private static bool ms_blShowAllText = false;
		private static bool ms_blDeviceConfig = false;
		private static int ms_iMaxScrollButtons = 0;
		private static int ms_iMaxItemButtons = 0;
		private static Scanning ms_scanning = Scanning.None;
		/// <summary>
		/// The default title is a single space.
		/// </summary>
		private static string ms_strTitle = " ";
		/// <summary>
		/// Default keys: F9 for Select and F12 for Settings.
		/// </summary>
		private static Keys ms_keysSelect = Keys.F9;
		private static Keys ms_keysSettings = Keys.F12;
		private static bool ms_blDialogFrame = false;

		/// <summary>
		/// Read from SystemManager during type initialization, so the cache holds real readings
		/// before either memory method runs.
		/// </summary>
		private static uint m_dwAvailPhys = SystemManager.GetAvailPhysicalMemory();
		private static uint m_dwAvailVirtual = SystemManager.GetAvailVirtualMemory();
	};

}
