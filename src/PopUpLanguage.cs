/*
 * Shows a pop-up list of interface languages and applies a choice as soon as an item is clicked.
 * Load records the language in effect, builds the button area and the item scroll list, and fills
 * the list from CreateButtons. A click on a list item maps the entry's ScanSetting code to a
 * culture name, stores it in Settings.Language and reloads the visible text. A button other than
 * Go hides the form, first comparing the current language with the recorded one so that only a
 * real change raises ChangeLanguage and calls Send.Language. Closing detaches the handlers and
 * disposes the button area, list and groups.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Net.Sockets;
using System.ComponentModel;
using System.Windows.Forms;

namespace WildfireOcpGui
{
    public class PopUpLanguage : Form
    {
        //=================================================================================================
        // public events..

        public event ButtonEventArgs.ButtonEventHandler ClickEvent;

        //=================================================================================================
        // privates...

        private int m_iBorderLeft = Utils.BorderLeft;
        /// <summary>
        /// Right border taken four times over; the constructor subtracts it from the width.
        /// </summary>
        private int m_iBorderRight = Utils.BorderRight * 4;

        private ItemScroll m_itemscroll;
        private Groups m_groups;
        private ButtonArea m_buttonarea;
        /// <summary>
        /// Language in effect when the pop-up loaded, or when a change was last reported;
        /// OnClickButton compares against it to decide whether anything changed.
        /// </summary>
        private string m_origLanguage;

        //=================================================================================================
        // construction...

        public PopUpLanguage(Control a_controlParent, int a_iOffset)
        {
            InitializeComponent();

            FormBorderStyle = FormBorderStyle.None;
            BackColor = Utils.colorOUTLINE;

            // Narrows the form by the right border, then centres it on the point (239, 319), half
            // of 478 by 638; with Height 638, Top comes out as 0.
            Width = 478 - m_iBorderRight;
            Height = 638;

            Top = 319 - Height / 2;
            Left = 239 - Width / 2 - m_iBorderLeft;
        }

        //=================================================================================================
        // events..

        private void PopUpLanguage_Load(object sender, System.EventArgs e)
        {
            // Taken before any item can be clicked, so a later mismatch with Settings.Language
            // means the operator picked a different language here.
            m_origLanguage = Settings.Language;

            m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.SettingsPopUp, 0);
            m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);

            // The list sits below the button area, so the button area must exist first for
            // AreaHeight to be known.
            m_itemscroll = new ItemScroll(this, 0, m_buttonarea.AreaHeight, 7, ItemScroll.ItemStyle.Settings, true);
            m_itemscroll.Click += new System.EventHandler(OnClickItem);

            // CreateButtons must run before SetItems, because it builds the m_groups instance that
            // SetItems receives.
            CreateButtons();
            m_itemscroll.SetItems(m_groups);
        }

        /// <summary>
        /// Each member is checked for null because UpdateText replaces m_buttonarea, and teardown
        /// must not run twice on the same object.
        /// </summary>
        private void PopUpLanguage_Closing(
        object sender,
        System.ComponentModel.CancelEventArgs e)
        {
            if (m_buttonarea != null)
            {
                // The handler is removed before disposal so the old button area keeps no reference
                // to this form.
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

        //=================================================================================================
        // dtor..

        ~PopUpLanguage()
        {
            // Finalizer path: only the base disposal runs, because components are released only
            // when disposing is true.
            Dispose(false);
        }

        //=================================================================================================
        // handlers..

        private void OnClickButton(
        object a_objectSender,
        ButtonEventArgs a_buttoneventargs)
        {
            // Any button except Go closes the pop-up; Go is ignored, since the language has
            // already been applied by the item click.
            if (a_buttoneventargs.Button != Utils.Button.Go)
            {
                // Reports a change only when the language differs from the recorded one; the
                // record is then updated, so a second close without a new pick raises None.
                if (m_origLanguage != Settings.Language)
                {
                    m_origLanguage = Settings.Language;

                    if (ClickEvent != null)
                    {
                        // Listeners are told before Send.Language runs.
                        ClickEvent(this, new ButtonEventArgs(Utils.Button.ChangeLanguage));
                    }

                    Send.Language();
                }
                else
                {
                    if (ClickEvent != null)
                    {
                        // No change: listeners still get an event, with Button.None, so they learn
                        // that the pop-up closed.
                        ClickEvent(this, new ButtonEventArgs(Utils.Button.None));
                    }
                }

                // Hidden, not closed; the Closing handler does not run here.
                this.Hide();
            }
        }

        private void OnClickItem(object a_objectSender, System.EventArgs a_eventargs)
        {
            // The highlighted row indexes Entries directly, but the language is chosen by
            // ScanSetting and not by that index. When Korean is left out, Russian sits at index 10
            // but still carries ScanSetting 11.
            Items item = m_groups.Entries[m_itemscroll.HighlightedIndex] as Items;

            // Codes 0 to 11 match the values assigned in CreateButtons; any other code leaves
            // Settings.Language unchanged, and the text is still reloaded.
            if (0L == item.ScanSetting)
            {
                Settings.Language = "en-US";
            }
            else if (1L == item.ScanSetting)
            {
                Settings.Language = "fr-FR";
            }
            else if (2L == item.ScanSetting)
            {
                Settings.Language = "de-DE";
            }
            else if (3L == item.ScanSetting)
            {
                Settings.Language = "it-IT";
            }
            else if (4L == item.ScanSetting)
            {
                Settings.Language = "nl-NL";
            }
            else if (5L == item.ScanSetting)
            {
                Settings.Language = "pt-BR";
            }
            else if (6L == item.ScanSetting)
            {
                Settings.Language = "es-ES";
            }
            else if (7L == item.ScanSetting)
            {
                Settings.Language = "ja-JP";
            }
            else if (8L == item.ScanSetting)
            {
                Settings.Language = "zh-CHT";
            }
            else if (9L == item.ScanSetting)
            {
                Settings.Language = "zh-CHS";
            }
            else if (10L == item.ScanSetting)
            {
                Settings.Language = "ko-KR";
            }
            else if (11L == item.ScanSetting)
            {
                Settings.Language = "ru-RU";
            }

            // Applied at once, so the pop-up itself switches language before it is closed.
            UpdateText();
        }

        //=================================================================================================
        // privates..

        private void UpdateText()
        {
            // The title is loaded again under the language just stored in Settings.Language.
            m_itemscroll.Title = ResourceString.LoadStr("LANGUAGE");

            if (m_buttonarea != null)
            {
                // The button area is disposed and built again rather than kept, so it is created
                // afresh after the language change; the handler is detached first and attached
                // again afterwards.
                m_buttonarea.ClickEvent -= new ButtonEventArgs.ButtonEventHandler(OnClickButton);
                m_buttonarea.Dispose();
                m_buttonarea = null;
            }

            m_buttonarea = new ButtonArea(this, ButtonArea.ButtonAreaStyle.SettingsPopUp, 0);
            m_buttonarea.ClickEvent += new ButtonEventArgs.ButtonEventHandler(OnClickButton);

            // Runs last, after the pop-up's own controls have been rebuilt.
            Settings.InitStrings();
        }

        /// <summary>
        /// Builds a fresh group of language entries, one per supported language, and marks the
        /// entry for the current Settings.Language as selected and highlighted. Any earlier group
        /// is disposed first, so repeated calls do not stack entries.
        /// </summary>
        private void CreateButtons()
        {
            if (m_groups != null)
            {
                m_groups.Dispose();
                m_groups = null;
            }
            m_groups = new Groups();
            // Group type set as it stands; the pop-up does not read it again.
            m_groups.Type = Groups.GroupType.PopUpBwThres;
            m_groups.Title = ResourceString.LoadStr("LANGUAGE");

            m_groups.Entries = new ArrayList();

            m_groups.ItemStyle = ItemScroll.ItemStyle.Settings;

            Items item;
            // One shared font for the Latin and Cyrillic entries; the Japanese, Chinese and Korean
            // entries each get their own font.
            Font font = new Font("Tahoma", 16.0f, FontStyle.Bold);

            item = new Items(m_groups);
            // Each description is loaded in its own culture, so every language shows its name in
            // that language whatever the current setting.
            item.Description = ResourceString.LoadStr("ENGLISH", "en-US");
            item.Actual = "";
            // ScanSetting is the code that OnClickItem maps back to a culture name; each value
            // must stay in step with that method.
            item.ScanSetting = 0L;
            item.Enabled = true;
            item.Font = font;
            // Only the entry matching the current language is selected; if none matches, no entry
            // is selected and Highlight keeps the value Groups starts with.
            if (Settings.Language == "en-US")
            {
                item.Selected = true;
                m_groups.Highlight = 0;
            }
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("FRENCH", "fr-FR");
            item.Actual = "";
            item.ScanSetting = 1L;
            item.Enabled = true;
            item.Font = font;
            if (Settings.Language == "fr-FR")
            {
                item.Selected = true;
                m_groups.Highlight = 1;
            }
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("GERMAN", "de-DE");
            item.Actual = "";
            item.ScanSetting = 2L;
            item.Enabled = true;
            item.Font = font;
            if (Settings.Language == "de-DE")
            {
                item.Selected = true;
                m_groups.Highlight = 2;
            }
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("ITALIAN", "it-IT");
            item.Actual = "";
            item.ScanSetting = 3L;
            item.Enabled = true;
            item.Font = font;
            if (Settings.Language == "it-IT")
            {
                item.Selected = true;
                m_groups.Highlight = 3;
            }
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("DUTCH", "nl-NL");
            item.Actual = "";
            item.ScanSetting = 4L;
            item.Enabled = true;
            item.Font = font;
            if (Settings.Language == "nl-NL")
            {
                item.Selected = true;
                m_groups.Highlight = 4;
            }
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("BRAZIL_PORTUGUESE", "pt-BR");
            item.Actual = "";
            item.ScanSetting = 5L;
            item.Enabled = true;
            item.Font = font;
            if (Settings.Language == "pt-BR")
            {
                item.Selected = true;
                m_groups.Highlight = 5;
            }
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("SPANISH", "es-ES");
            item.Actual = "";
            item.ScanSetting = 6L;
            item.Enabled = true;
            item.Font = font;
            if (Settings.Language == "es-ES")
            {
                item.Selected = true;
                m_groups.Highlight = 6;
            }
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("JAPANESE", "ja-JP");
            item.Actual = "";
            item.ScanSetting = 7L;
            item.Enabled = true;
            item.Font = new Font("MS UI Gothic", 16.0f, FontStyle.Bold);
            if (Settings.Language == "ja-JP")
            {
                item.Selected = true;
                m_groups.Highlight = 7;
            }
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("TRADITIONAL_CHINESE", "zh-CHT");
            item.Actual = "";
            item.ScanSetting = 8L;
            item.Enabled = true;
            item.Font = new Font("MingLiu", 16.0f, FontStyle.Bold);
            if (Settings.Language == "zh-CHT")
            {
                item.Selected = true;
                m_groups.Highlight = 8;
            }
            m_groups.Entries.Add(item);

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("SIMPLIFIED_CHINESE", "zh-CHS");
            item.Actual = "";
            item.ScanSetting = 9L;
            item.Enabled = true;
            item.Font = new Font("SimSun", 16.0f, FontStyle.Bold);
            if (Settings.Language == "zh-CHS")
            {
                item.Selected = true;
                m_groups.Highlight = 9;
            }
            m_groups.Entries.Add(item);

            // The Korean entry is added only when Settings reports Korean font support; without
            // it, every later entry moves up one place in Entries, while its ScanSetting stays the
            // same.
            if (Settings.IsKoreanFontSupported())
            {
                item = new Items(m_groups);
                item.Description = ResourceString.LoadStr("KOREAN", "ko-KR");
                item.Actual = "";
                item.ScanSetting = 10L;
                item.Enabled = true;
                item.Font = new Font("Gulim", 16.0f, FontStyle.Bold);
                if (Settings.Language == "ko-KR")
                {
                    item.Selected = true;
                    m_groups.Highlight = 10;
                }
                m_groups.Entries.Add(item);
            }

            item = new Items(m_groups);
            item.Description = ResourceString.LoadStr("RUSSIAN", "ru-RU");
            item.Actual = "";
            item.ScanSetting = 11L;
            item.Enabled = true;
            item.Font = font;
            if (Settings.Language == "ru-RU")
            {
                item.Selected = true;
                m_groups.Highlight = m_groups.Entries.Count;
            }
            m_groups.Entries.Add(item);
        }

        //=================================================================================================
        // etc..

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from the finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();

            this.SuspendLayout();
            // 
            // PopUpLanguage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Menu = this.mainMenu1;
            this.Name = "PopUpLanguage";
            this.Text = "PopUpLanguage";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PopUpLanguage_Closing);
            this.Load += new System.EventHandler(this.PopUpLanguage_Load);
            this.ResumeLayout(false);

        }

        private IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
    }
}
