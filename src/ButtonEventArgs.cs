/*
 * Event data that carries which Utils.Button raised a button event.
 */
using System;

using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Resources;



namespace WildfireOcpGui
{
    public class ButtonEventArgs : EventArgs
    {
        /// <summary>
        /// The delegate signature for handlers that receive a ButtonEventArgs.
        /// </summary>
        public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);
        private Utils.Button m_button;

        public ButtonEventArgs(Utils.Button a_button)
        {
            this.m_button = a_button;
        }

        public Utils.Button Button
        {
            get { return m_button; }
        }
    }


}
