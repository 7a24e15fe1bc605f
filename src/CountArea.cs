/*
 * Builds and drives a status strip made of four controls on the parent: a background box of fixed
 * height, a right-aligned count label, a three-line message label, and a warning icon laid over
 * that label's top-left corner. All four are added to the parent's control collection, not to this
 * control, so Dispose removes them from the parent. The order of creation matters. The message
 * label's setup calls SetCount, which needs the background and the count label. The icon step
 * calls DisplayLastEvent, which reaches SetText and needs the icon. SetText compares each message
 * against the shared Settings.MessageSeverity threshold, which ClearText and ResetSeverity set
 * back to 5.
 */
using System;
using System.Drawing.Text;
using System.Security.Principal;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;


namespace WildfireOcpGui
{
    // Count Area (display main count).
    public class CountArea : Control
    {
        // Used for common layout.
        private const int iBORDER = 6;
        private const int iBUTTON_WIDTH = 198;
        private const int iSTATUS_SPACING = 4;
        private Control m_controlParent;
        private PictureBox m_pictureboxBack = null;
        private PictureBox m_pictureboxCheckLog = null;

        // Used for images/layout.
        private string m_strResource;
        private int m_iMinLocationY = 0; 

        // Colors.
        public static Color colorBTN_LABEL_IDLE = Color.FromArgb(189, 200, 231);
        public static Color colorBTN_LABEL_ENABLED = Color.FromArgb(223, 245, 217);
        public static Color colorBTN_LABEL_SCAN = Color.FromArgb(223, 245, 217);
        public static Color colorBTN_LABEL_SAMPLE = Color.FromArgb(245, 221, 206);

        // Text labels.
        // Status text.
        private Label m_labelMessage = null;

        // Count value.
        private Label m_labelCountNumber = null;

        // Fonts.
        private Font m_countFont = null;
        private Font m_textFont = null;

        //Separate left, right borders for use with SetRect functions.
        private int m_iBorderLeft = Utils.BorderLeft;
        private int m_iBorderRight = Utils.BorderRight;
        private int m_iBorderTop = Utils.BorderTop;
        private int m_iBorderBottom = Utils.BorderBottom;

        // Construction and destruction.
        public CountArea(Control a_controlParent, int a_iMinLocationY)
        {
            m_controlParent = a_controlParent;
            m_iMinLocationY = a_iMinLocationY;
            m_strResource = "ButtonAreaIdle.";

            // SetText also measures wrap points with m_textFont, so a change to its size moves
            // where long messages get broken.
            m_countFont = new Font(Settings.GetCurrentFont(), 20, FontStyle.Bold);
            m_textFont = new Font(Settings.GetCurrentFont(), 14, FontStyle.Bold);

            //creator image
            PictureBox topAreaBack = creatPictureBox();
            //creator label
            Label countLabel = createCountLabel();
            Size textLabelSize;
            Label messageLabel = createMessageLabel(out textLabelSize);
 
            CreateCheckLogIcon(textLabelSize);
            // Each BringToFront puts its control on top, so the icon, called last, ends up above
            // the message label it overlaps.
            BringControlsToFront();
        }

        //creator background image
        private PictureBox creatPictureBox() {
            m_pictureboxBack = new PictureBox();
            m_pictureboxBack.Top = m_controlParent.ClientRectangle.Top;
            m_pictureboxBack.Left = m_controlParent.ClientRectangle.Left;
            // The background spans the parent's client width minus the left border and is 105
            // pixels tall; the other controls align to its bottom and right edges.
            m_pictureboxBack.Width = m_controlParent.ClientRectangle.Width - m_iBorderLeft;
            m_pictureboxBack.Height = 105;
            m_pictureboxBack.BackColor = Utils.colorTOP_BACKGROUND;
            Utils.UseParent(ref m_pictureboxBack, m_controlParent);
            m_controlParent.Controls.Add(m_pictureboxBack);
            return m_pictureboxBack;
        }

        //creator Count Label
        private Label createCountLabel() {
            m_labelCountNumber = Utils.CreateLabel(this);
            m_labelCountNumber.Font = m_countFont;
            // A ten-digit sample sets the first size and position; SetCount later re-measures the
            // real count.
            m_labelCountNumber.Text = "0123456789";
            Size labelSize = Utils.GetTextSize(m_labelCountNumber);
            // The label's bottom sits on the background's bottom edge.
            m_labelCountNumber.Top = m_pictureboxBack.Bottom - labelSize.Height;
            m_labelCountNumber.Left = m_pictureboxBack.Right - Utils.BorderLeft - labelSize.Width - 10;
            m_labelCountNumber.Width = labelSize.Width + Utils.BorderRight;
            m_labelCountNumber.Height = labelSize.Height;
            m_labelCountNumber.BackColor = Utils.colorTOP_BACKGROUND;
            m_labelCountNumber.ForeColor = Utils.colorMID_TEXT;
            m_controlParent.Controls.Add(m_labelCountNumber);
            return m_labelCountNumber;
        }

        private Label createMessageLabel(out Size textLabelSize) {
            m_labelMessage = Utils.CreateLabel(this);
            // Measuring one character gives the height of a single text line, which sizes both
            // this label and the icon.
            m_labelMessage.Text = "A";
            m_labelMessage.Font = m_textFont;
            textLabelSize = Utils.GetTextSize(m_labelMessage);
            int textWidth = m_pictureboxBack.Width / 2;
            int textHight = textLabelSize.Height * 3;
            int textLeft = m_pictureboxBack.Left + Utils.BorderLeft + 10;
            int textTop = m_pictureboxBack.Bottom - textHight; 

            m_labelMessage.Bounds = new Rectangle(textLeft, textTop, textWidth, textHight);
            m_labelMessage.BackColor = Utils.colorTOP_BACKGROUND;
            m_labelMessage.ForeColor = Utils.colorMID_TEXT;
            m_controlParent.Controls.Add(m_labelMessage);
            m_labelMessage.Text = "";
            // This only works because the count label and background already exist.
            SetCount(0);
            return m_labelMessage;
        }

        private void CreateCheckLogIcon(Size a_textLabelSize) { 
            m_pictureboxCheckLog = new PictureBox();
            // The icon is one text line high and 3 pixels wider than high, and sits on the message
            // label's first line.
            m_pictureboxCheckLog.Height = a_textLabelSize.Height;
            m_pictureboxCheckLog.Width = a_textLabelSize.Height + 3;
            m_pictureboxCheckLog.Top = m_labelMessage.Top;
            m_pictureboxCheckLog.Left = m_labelMessage.Left;
            m_pictureboxCheckLog.BackColor = Utils.colorTOP_BACKGROUND;
            Bitmap checkLogImgae = Utils.GetGraphic("Groups.WarningLog.png");
            m_pictureboxCheckLog.Image = new Bitmap(m_pictureboxCheckLog.Width, m_pictureboxCheckLog.Height);

            using (Graphics g = Graphics.FromImage(m_pictureboxCheckLog.Image))
            using (SolidBrush backBrush = new SolidBrush(Utils.colorTOP_BACKGROUND))
            using (ImageAttributes imageAttr = new ImageAttributes())
            {
                g.FillRectangle(backBrush, 0, 0, checkLogImgae.Width, checkLogImgae.Width);
                // Black pixels in the graphic are skipped, so the background fill shows through
                // them.
                imageAttr.SetColorKey(Color.Black, Color.Black);
                Rectangle destRect = new Rectangle(0, 0, m_pictureboxCheckLog.Image.Width, m_pictureboxCheckLog.Image.Height);
                g.DrawImage(checkLogImgae, destRect, 0, 0, checkLogImgae.Width, checkLogImgae.Height, GraphicsUnit.Pixel, imageAttr);
            }
            checkLogImgae.Dispose();
            Utils.UseParent(ref m_pictureboxCheckLog, m_controlParent);
            m_controlParent.Controls.Add(m_pictureboxCheckLog);
            // The icon starts hidden. Event code 10000 matches none of the tone-specific codes, so
            // the stored message gets shown with a tone chosen by its severity alone.
            m_pictureboxCheckLog.Visible = false;
            DisplayLastEvent((uint)Settings.EventCode.NoEvent);
        }

        private void BringControlsToFront() {
            m_pictureboxBack.BringToFront();
            m_labelCountNumber.BringToFront();
            m_labelMessage.BringToFront();
            m_pictureboxCheckLog.BringToFront();
        }
        ~CountArea()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal for readability and maintainability.
            Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            // Each block nulls its field after disposing, so a repeated call skips that control.
            if (disposing && m_pictureboxBack != null)
            {
                if (m_pictureboxBack.Image != null)
                {
                    m_pictureboxBack.Image.Dispose();
                    m_pictureboxBack.Image = null;
                }
                m_controlParent.Controls.Remove(m_pictureboxBack);
                m_pictureboxBack.Dispose();
                m_pictureboxBack = null;
            }
            if (disposing && m_labelMessage != null)
            {
                m_controlParent.Controls.Remove(m_labelMessage);
                m_labelMessage.Dispose();
                m_labelMessage = null;
            }
            if (disposing && m_labelCountNumber != null)
            {
                m_controlParent.Controls.Remove(m_labelCountNumber);
                m_pictureboxCheckLog.Visible = false;
                m_labelCountNumber.Dispose();
                m_labelCountNumber = null;
            }
            if (disposing && m_pictureboxCheckLog != null)
            {
                if (m_pictureboxCheckLog.Image != null)
                {
                    m_pictureboxCheckLog.Image.Dispose();
                    m_pictureboxCheckLog.Image = null;
                }
                m_controlParent.Controls.Remove(m_pictureboxCheckLog);
                m_pictureboxCheckLog.Dispose();
                m_pictureboxCheckLog = null;
            }
            base.Dispose(disposing);
            GC.SuppressFinalize(this);
        }

        public void ClearText()
        {
            // Restores the 14-point font with a new Font each time.
            Font oldFont = m_labelMessage.Font;
            m_labelMessage.Font = new Font(Settings.GetCurrentFont(), 14, FontStyle.Bold);
            if (oldFont != m_textFont)
            {
                oldFont.Dispose();
            }
            m_labelMessage.Text = "";
            m_pictureboxCheckLog.Visible = false;
            // Setting the threshold to 5 lets the next message of severity 0 to 5 be displayed.
            Settings.MessageSeverity = 5;
        }

        public void SetText(string a_msg, uint a_error_severity, uint a_event_code) {
            string adjustedMsg = a_msg;
            string tempText = null;
            string padding = "    ";
            // Break points are added only to messages that have no spaces and are at least 15
            // characters long; other messages are shown as given.
            if (a_msg.IndexOf(" ") == -1 && a_msg.Length >= 15)
            {
                Graphics g1 = this.CreateGraphics();
                SizeF stringSize = g1.MeasureString(a_msg, m_textFont);
                int index = a_msg.Length == 15 ? 15 : 16;
                //Adjust the string to fit the Message Label
                while (stringSize.Width > m_labelMessage.Width)
                {
                    adjustedMsg = a_msg.Insert(index, " ");
                    tempText = a_msg.Substring(0, index);
                    stringSize = g1.MeasureString(tempText, m_textFont);
                    index--;
                }
                if (a_msg.Length >= 33)
                {
                    // A second break goes at position 33. If the 33 characters measured from the
                    // first break are still too wide, a further space is added at 32.
                    adjustedMsg = adjustedMsg.Insert(33, " ");
                    tempText = a_msg.Substring(adjustedMsg.IndexOf(" "), Math.Min(33, a_msg.Length - adjustedMsg.IndexOf(" ")));
                    stringSize = g1.MeasureString(tempText, m_textFont);
                    if (stringSize.Width > m_labelMessage.Width)
                    {
                        adjustedMsg = adjustedMsg.Insert(32, " ");
                    } 
                }
                g1.Dispose();
            }
            else
            {
                adjustedMsg = a_msg;
            }
            //Display Error Log icon 
            if (Settings.MessageSeverity >= a_error_severity || (uint)Settings.EventCode.PodOpen == a_event_code || (uint)Settings.EventCode.PodClose == a_event_code)
            {
                if (a_error_severity == 0)
                {
                    m_pictureboxCheckLog.Visible = true;
                    // Four leading spaces push the text clear of the icon drawn over the label's
                    // top-left corner. The check stops the padding from being added twice.
                    if (!adjustedMsg.StartsWith(padding))
                    {
                        m_labelMessage.Text = padding + adjustedMsg;
                    }
                    else
                    {
                        m_labelMessage.Text = adjustedMsg;
                    }
                }
                else
                {
                    m_pictureboxCheckLog.Visible = false;
                    m_labelMessage.Text = adjustedMsg;
                }                
            }
            //Play event tones
            if ((uint)Settings.EventCode.MultiFeed == a_event_code)
            {
                Settings.PlayEvent(Settings.ToneEvent.MultiFeed);
            }
            else if ((uint)Settings.EventCode.DocumentJam == a_event_code)
            {
                Settings.PlayEvent(Settings.ToneEvent.Jam);
            }
            else if ((uint)Settings.EventCode.LampsReadyForCalibration == a_event_code)
            {
                Settings.PlayEvent(Settings.ToneEvent.LampsReady);
            }
            else if (a_error_severity == 3 || a_error_severity == 2 || a_error_severity == 1)
            {
                Settings.PlayEvent(Settings.ToneEvent.Warning);
            }
            else if (a_error_severity == 0)
            {
                Settings.PlayEvent(Settings.ToneEvent.Error);
            }
        }

        public void ResetSeverity() {
            // Resets the threshold just as ClearText does, but leaves the label and icon as they
            // are.
            Settings.MessageSeverity = 5;
        }

        public void SetCount(uint a_count) {
            m_labelCountNumber.Text = a_count.ToString();
            Size countSize = Utils.GetTextSize(m_labelCountNumber);
            // The count stays right-aligned because Left is recomputed from the new text width.
            // With a right edge of 800, a border of 5 and a text width of 40, Left becomes 745.
            m_labelCountNumber.Left = m_pictureboxBack.Right - Utils.BorderLeft - countSize.Width - 10;
            m_labelCountNumber.Width = countSize.Width + Utils.BorderRight;
        }

        public void DisplayLastEvent(uint a_event_code)
        {
            if (Settings.CriticalErrorState)
            {
                // The critical message always goes through as severity 0, so it is shown with the
                // icon and plays the Error tone.
                SetText(Settings.CriticalErrorMsgText, 0, (uint)Settings.EventCode.NoEvent);
            } 
            else
            {
                SetText(Settings.MessageText, Settings.MessageSeverity, a_event_code);
            }
        }

        public void DisplayChecklogIcon(bool a_isDisplay)
        {
            // Overrides the icon's visibility without changing the message or the threshold.
            m_pictureboxCheckLog.Visible = a_isDisplay;
        }

        private void SetBackgroundImage()
        {
            // Get the new image.
            Bitmap bmpNew = null;
            // The background may already be disposed, and then there is nothing to draw.
            if (m_pictureboxBack == null)
            {
                return;
            }
            // The old image is replaced only when the composite was built. The previous bitmap is
            // disposed first so it does not stay alive.
            if (Utils.CreateImageHorizontal(
                m_strResource + "AreaLeft.png",
                m_strResource + "AreaMiddle.png",
                m_strResource + "AreaRight.png",
                m_pictureboxBack.Width, ref bmpNew) == true)
            {
                // Set the new image.
                if (m_pictureboxBack.Image != null)
                {
                    m_pictureboxBack.Image.Dispose();
                    m_pictureboxBack.Image = null;
                }
                m_pictureboxBack.Image = bmpNew;
            }
        }

        // Properties.
        public int CountHeight
        {
            get
            {
                if (m_pictureboxBack != null)
                {
                    // The height is the 105-pixel background plus the bottom border, and 0 once
                    // Dispose has cleared the background.
                    return m_pictureboxBack.Height + m_iBorderBottom;
                }
                return 0;
            }
        }

    }
}
