/*
 * Draws a button from pre-composed images, with an optional overlay image that flips between
 * toggled and untoggled states. Each image setter copies the given bitmap onto a new bitmap filled
 * with a back colour, leaving out pixels of a drop colour, and then recomputes where the toggle
 * overlay sits. Mouse down flips the toggle state and shows the pressed image; mouse up restores
 * the normal one. OnPaint layers the button image, the toggle overlay and the caption, and
 * background painting is suppressed so the control paints everything itself.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace WildfireOcpGui
{
    public class PictureButton : Control
    {
        /// <summary>
        /// Back and drop colours are applied when an image is assigned, so they must be set before
        /// the images they affect; changing them later does not redraw images already stored.
        /// </summary>
        private Color buttonBackColor = Color.Transparent;
        private Color buttonDropColor = Color.Transparent;
        private Color togBackColor = Color.Transparent;
        private Color togDropColor = Color.Transparent;
        private Image backgroundImage = null;
        private Image pressedImage = null;
        private Image toggledImage = null;
        private Image unToggledImage = null;
        /// <summary>
        /// is_pressed lasts only from mouse down to mouse up; is_toggled persists and flips on each
        /// press or Toggle call.
        /// </summary>
        private bool is_pressed = false;
        private bool is_toggled = false;
        /// <summary>
        /// When true, the caption is centred over the whole control; otherwise it is placed right
        /// of the background image.
        /// </summary>
        private bool is_centered = true;
        /// <summary>
        /// Offset of the toggle overlay inside the control, set by CalcCenterToggle.
        /// </summary>
        private int toggleX = 0;
        private int toggleY = 0;

        /// <summary>
        /// Disposes the four composed bitmaps, which this control created in its setters and owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (backgroundImage != null)
                {
                    backgroundImage.Dispose();
                    backgroundImage = null;
                }

                if (pressedImage != null)
                {
                    pressedImage.Dispose();
                    pressedImage = null;
                }

                if (toggledImage != null)
                {
                    toggledImage.Dispose();
                    toggledImage = null;
                }

                if (unToggledImage != null)
                {
                    unToggledImage.Dispose();
                    unToggledImage = null;
                }
            }

            base.Dispose(disposing);
        }

        public PictureButton()
        {
        }

        public bool IsTextCentered
        {
            set { is_centered = value; }
            get { return is_centered; }
        }

        public Image BackgroundImage
        {
            get
            {
                return backgroundImage;
            }
            set
            {
                // The value must be a Bitmap; any other value, null included, leaves bitmap null,
                // and the next line throws.
                Bitmap bitmap = value as Bitmap;

                // create a new image filled with background color instead of transparent
                backgroundImage = new Bitmap(bitmap.Width, bitmap.Height);

                // use temp graphics to draw background, draw button pic next, then dispose
                using (Graphics g = Graphics.FromImage(backgroundImage))
                {
                    // The back colour fills the new bitmap first, so wherever the source is keyed
                    // out, this colour shows instead of transparency.
                    using (SolidBrush brush = new SolidBrush(buttonBackColor))
                    {
                        g.FillRectangle(
                            brush,
                            0, 0, bitmap.Width, bitmap.Height);
                    }

                    using (ImageAttributes attrib = new ImageAttributes())
                    {
                        // A colour-key range of a single colour: source pixels exactly equal to
                        // buttonDropColor are not drawn, and the fill shows through.
                        attrib.SetColorKey(buttonDropColor, buttonDropColor);
                        Rectangle rectangleSource = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

                        g.DrawImage(bitmap, rectangleSource, 0, 0, bitmap.Width, bitmap.Height,
                            GraphicsUnit.Pixel, attrib);
                    }
                }

                // Recomputed after every image change; the offset only changes once all four
                // images exist.
                CalcCenterToggle();
            }
        }

        public Image PressedImage
        {
            get
            {
                return pressedImage;
            }
            set
            {
                // Same composition as BackgroundImage, using the button colours; shown while the
                // mouse is held down.
                Bitmap bitmap = value as Bitmap;

                // create a new image filled with background color instead of transparent
                pressedImage = new Bitmap(bitmap.Width, bitmap.Height);

                // use temp graphics to draw background, draw button pic next, then dispose
                using (Graphics g = Graphics.FromImage(pressedImage))
                using (SolidBrush brush = new SolidBrush(buttonBackColor))
                using (ImageAttributes attrib = new ImageAttributes())
                {
                    g.FillRectangle(
                        brush,
                        0,
                        0,
                        bitmap.Width,
                        bitmap.Height);

                    attrib.SetColorKey(buttonDropColor, buttonDropColor);
                    Rectangle rectangleSource = new Rectangle(0, 0, bitmap.Width, bitmap.Height);

                    g.DrawImage(
                        bitmap,
                        rectangleSource,
                        0,
                        0,
                        bitmap.Width,
                        bitmap.Height,
                        GraphicsUnit.Pixel,
                        attrib);
                }

                CalcCenterToggle();
            }
        }

        public Image UnToggledImage
        {
            get
            {
                return unToggledImage;
            }
            set
            {
                // Same composition, but with the toggle back and drop colours, since the overlay
                // sits on top of the button image.
                Bitmap bitmap = value as Bitmap;

                // create a new image filled with background color instead of transparent
                unToggledImage = new Bitmap(bitmap.Width, bitmap.Height);

                // use temp graphics to draw background, draw button pic next, then dispose
                using (Graphics g = Graphics.FromImage(unToggledImage))
                using (SolidBrush brush = new SolidBrush(togBackColor))
                using (ImageAttributes attrib = new ImageAttributes())
                {
                    g.FillRectangle(
                        brush,
                        0, 0, bitmap.Width, bitmap.Height);

                    attrib.SetColorKey(togDropColor, togDropColor);
                    Rectangle rectangleSource = new Rectangle(0, 0, unToggledImage.Width, unToggledImage.Height);

                    g.DrawImage(bitmap, rectangleSource, 0, 0, bitmap.Width, bitmap.Height,
                        GraphicsUnit.Pixel, attrib);
                }

                CalcCenterToggle();
            }
        }

        public Image ToggledImage
        {
            get
            {
                return toggledImage;
            }
            set
            {
                Bitmap bitmap = value as Bitmap;

                // create a new image filled with background color instead of transparent
                toggledImage = new Bitmap(bitmap.Width, bitmap.Height);

                // use temp graphics to draw background, draw button pic next, then dispose
                using (Graphics g = Graphics.FromImage(toggledImage))
                using (SolidBrush brush = new SolidBrush(togBackColor))
                using (ImageAttributes attrib = new ImageAttributes())
                {
                    // Uses the toggle colours, like UnToggledImage, so both overlay states are
                    // composed the same way.
                    g.FillRectangle(brush, 0, 0, bitmap.Width, bitmap.Height);

                    attrib.SetColorKey(togDropColor, togDropColor);
                    Rectangle rectangleSource = new Rectangle(0, 0, toggledImage.Width, toggledImage.Height);

                    g.DrawImage(bitmap, rectangleSource, 0, 0, bitmap.Width, bitmap.Height,
                        GraphicsUnit.Pixel, attrib);
                }

                CalcCenterToggle();
            }
        }

        public Color ButtonBackColor
        {
            set
            {
                buttonBackColor = value;
            }
            get
            {
                return buttonBackColor;
            }
        }

        public Color ButtonDropColor
        {
            set
            {
                buttonDropColor = value;
            }
            get
            {
                return buttonDropColor;
            }
        }

        public Color TogBackColor
        {
            set
            {
                togBackColor = value;
            }
            get
            {
                return togBackColor;
            }
        }

        public Color TogDropColor
        {
            set
            {
                togDropColor = value;
            }
            get
            {
                return togDropColor;
            }
        }

        public void UpdateText(String a_newText)
        {
            Text = a_newText;
            // Invalidate forces a repaint so the new caption shows; setting Text alone is left to
            // the base control.
            Invalidate();
        }

        public void Toggle()
        {
            // Flips the overlay state from code without the pressed look; a mouse press flips it
            // as well.
            is_toggled = !is_toggled;
            Invalidate();
        }

        /// <summary>
        /// Centres the untoggled overlay on the background image. Example: background 100x40 and
        /// overlay 30x20 give (35, 10). If either offset would be negative, both are reset to 0.
        /// Nothing changes until all four images are set, and the toggled image uses the same
        /// offset as the untoggled one.
        /// </summary>
        private void CalcCenterToggle()
        {
            if (null != pressedImage
                && null != backgroundImage
                && null != toggledImage
                && null != unToggledImage)
            {
                toggleX = (backgroundImage.Width - unToggledImage.Width) / 2;
                toggleY = (backgroundImage.Height - unToggledImage.Height) / 2;

                if (0 > toggleX
                    || 0 > toggleY)
                {
                    toggleX = 0;
                    toggleY = 0;
                }
            }
        }

        //==============================================================
        // control handlers...

        protected override void OnMouseDown(MouseEventArgs e)
        {
            is_pressed = true;
            // Every press flips the toggle state, so one click toggles once and the pressed image
            // shows until release.
            is_toggled = !is_toggled;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            is_pressed = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            SizeF sizeText;
            Color colorText = ForeColor;

            // Pressed image when held, else the background image; the area right of the image is
            // filled with BackColor, because background painting is suppressed.
            if (is_pressed && null != pressedImage)
            {
                e.Graphics.DrawImage(pressedImage, 0, 0);
                using (SolidBrush brush = new SolidBrush(BackColor))
                {
                    e.Graphics.FillRectangle(brush,
                        pressedImage.Width,
                        0,
                        ClientSize.Width - pressedImage.Width,
                        ClientSize.Height);
                }

                // Grey caption while pressed, to show the press.
                colorText = Color.Gray;
            }
            else if (null != backgroundImage)
            {
                e.Graphics.DrawImage(backgroundImage, 0, 0);
                using (SolidBrush brush = new SolidBrush(BackColor))
                {
                    e.Graphics.FillRectangle(brush,
                        backgroundImage.Width,
                        0,
                        ClientSize.Width - backgroundImage.Width,
                        ClientSize.Height);
                }
            }

            // The overlay is drawn after the button image so it sits on top; with no overlay
            // images, this step draws nothing.
            if (is_toggled && null != toggledImage)
            {
                e.Graphics.DrawImage(toggledImage, toggleX, toggleY);
            }
            else if (null != unToggledImage)
            {
                e.Graphics.DrawImage(unToggledImage, toggleX, toggleY);
            }

            if (is_centered)
            {
                // Empty text draws nothing; otherwise the measured size centres the caption in the
                // client area.
                if (Text.Length > 0)
                {
                    sizeText = e.Graphics.MeasureString(Text, Font);

                    using (SolidBrush brush = new SolidBrush(colorText))
                    {
                        e.Graphics.DrawString(Text, Font,
                            brush,
                            (ClientSize.Width - sizeText.Width) / 2,
                            (ClientSize.Height - sizeText.Height) / 2);
                    }
                }
            }
            else
            {
                // Needs the background image, because the caption box starts at its right edge;
                // the text is centred vertically in a box spanning the remaining width.
                if (Text.Length > 0 && null != backgroundImage)
                {
                    sizeText = e.Graphics.MeasureString(Text, Font);
                    RectangleF rect = new RectangleF(
                        backgroundImage.Width,
                        ClientSize.Height / 2 - sizeText.Height / 2,
                        ClientSize.Width - backgroundImage.Width,
                        sizeText.Height);
                    using (SolidBrush brush = new SolidBrush(colorText))
                    {
                        e.Graphics.DrawString(Text, Font,
                            brush,
                            rect);
                    }
                }
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Left empty so the base class does not erase the control before OnPaint; OnPaint fills
        /// the area beside the images itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
    }
}
