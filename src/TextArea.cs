/*
 * Builds a background PictureBox covering the parent's client area and places a centred bold label
 * on it. The properties pass position, size, text and visibility through to those two controls.
 * Dispose releases both controls and sets the fields to null, so afterwards the getters return 0
 * or null and the setters do nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WildfireOcpGui
{
	internal class TextArea : IDisposable
	{
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only a true argument touches the child controls; the finalizer passes false, so managed
		/// controls are never disposed from there.
		/// </summary>
		protected virtual void Dispose(bool a_blDisposing)
		{
			if (a_blDisposing == true)
			{
				if (m_labelText != null)
				{
					m_labelText.Dispose();
					m_labelText = null;
				}
				if (m_pictureboxBack != null)
				{
					m_pictureboxBack.Dispose();
					m_pictureboxBack = null;
				}
				if (m_fontText != null)
				{
					m_fontText.Dispose();
					m_fontText = null;
				}
			}
		}

		/// <summary>
		/// Keeps the last requested visibility, so the getter still answers after the background
		/// control is gone.
		/// </summary>
		private Boolean m_blVisible = true;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_controlParent">Parent to plug into</param>
		public TextArea(Control a_controlParent)
		{
			this.m_pictureboxBack = new PictureBox();
			this.m_pictureboxBack.Location = new System.Drawing.Point(0, 0);
			this.m_pictureboxBack.Width = a_controlParent.ClientRectangle.Width;
			this.m_pictureboxBack.Height = a_controlParent.ClientRectangle.Height;
			this.m_pictureboxBack.BackColor = Utils.colorTOP_BACKGROUND;
			Utils.UseParent(ref this.m_pictureboxBack, a_controlParent);
			this.m_pictureboxBack.BringToFront();

			Control pseudo_control = new Control();
			Graphics graphics = pseudo_control.CreateGraphics();
			String strLargestyMetricString = "A";
			Font font = new Font(Settings.GetCurrentFont(), 16.0F, System.Drawing.FontStyle.Bold);
			// The height of one bold 16-point line sets the label's vertical offset.
			SizeF sizef = graphics.MeasureString(strLargestyMetricString, font);         // so what we can center the text veritcally
			font.Dispose();
			graphics.Dispose();
			pseudo_control.Dispose();

			// The top is half of the height left after two measured lines: a height of 100 with a
			// line height of 25 gives (100 - 50) / 2 = 25.
			this.m_labelText = Utils.CreateLabel(this.m_pictureboxBack,
				Utils.BorderLeft,
				((this.m_pictureboxBack.Height - ((int)(sizef.Height))*2) / 2),
				this.m_pictureboxBack.Width - Utils.BorderLeft - Utils.BorderRight,
				this.m_pictureboxBack.Height - Utils.BorderBottom - Utils.BorderTop,
				Utils.colorTOP_TEXT);
			this.m_labelText.TextAlign = System.Drawing.ContentAlignment.TopCenter;

		}

		~TextArea()
		{
			this.Dispose(false);
		}

		/// <summary>
		/// Returns 0 once the background control has been released.
		/// </summary>
		public int Bottom
		{
			get
			{
				if (this.m_pictureboxBack != null)
				{
					return (this.m_pictureboxBack.Top + this.m_pictureboxBack.Height);
				}

				return 0;
			}
		}

		public int Left { set { if (this.m_pictureboxBack != null) this.m_pictureboxBack.Left = value; } }
		public int Top { set { if (this.m_pictureboxBack != null) this.m_pictureboxBack.Top = value; } }

		public int Width
		{
			get { if (this.m_pictureboxBack != null) { return this.m_pictureboxBack.Width; } return 0; }
		}

		public int Height
		{
			get { if (this.m_pictureboxBack != null) { return this.m_pictureboxBack.Height; } return 0; }
		}

		public String Text
		{
			get { if (this.m_labelText != null) { return this.m_labelText.Text; } return null; }

			set
			{
				if (this.m_labelText != null) {
					// Builds a new font from the current setting on every assignment, so a changed
					// font setting shows with the next text.
					Font fontOld = this.m_fontText;
					this.m_fontText = new Font(Settings.GetCurrentFont(), 16.0F, System.Drawing.FontStyle.Bold);
					this.m_labelText.Font = this.m_fontText;
					if (fontOld != null) { fontOld.Dispose(); }
					this.m_labelText.Text = value;
					// Update paints the invalidated label immediately instead of waiting for the
					// message loop.
					this.m_labelText.Update();
				}
			}
		}

		public Boolean Visible
		{
			get
			{
				return this.m_blVisible;
			}

			set
			{
				this.m_blVisible = value;
				if (this.m_pictureboxBack != null) { this.m_pictureboxBack.Visible = value; }
			}
		}

		private PictureBox m_pictureboxBack;
		private Label m_labelText;
		private Font m_fontText;
	}
}
