/*
 * Holds one menu group: its kind, its title, two graphic names, a list of Items entries, and the
 * highlight, first-visible and item-style state used when it is scrolled. Copy builds a separate
 * duplicate. Each of its entries is copied and pointed back at the new group, so changing the
 * copy's entries or state leaves the original alone. Dispose undoes that linkage by clearing each
 * entry's Group and Font and then dropping the list, so Entries is null afterwards.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace WildfireOcpGui
{
    /// <summary>
    /// Groups
    /// </summary>
    public class Groups : IDisposable
    {
        #region Enums
        /// <summary>
        /// Values come in numbered blocks, and each member without a value counts up from the one
        /// before it. So FlashDrive is 2, Printer 4, FileType 102, PopUpBwCont 154, Date 206 and
        /// PopUpFmtTime 259. Adding a member inside a block shifts every later value in that block.
        /// </summary>
        public enum GroupType
        {
            None = 0,
            // HME String Groups
            Email = 1,
            FlashDrive,
            Network,
            Printer,
            // System Message Cmd Strings
            ScanAs = 101,
            FileType,
            ScanMode,
            Resolution,
            DocumentType,
            AdjustmentsBw,
            Copies,
            // PopUp SysMsg Choices
            PopUpBwType = 150,
            PopUpClrQual,
            PopUpCompress,
            PopUpBwThres,
            PopUpBwCont,
            // Admin String Groups
            Language = 201,
            Device,
            IpAddress,
            EmailSetup,
            Time,
            Date,
            // PopUp Admin Choices
            PopUpStaticIp = 250,
            PopUpEmailSize,
            PopUpEmailSmtp,
            PopUpTimeZone,
            PopUpDaylight,
            PopUpHour,
            PopUpSepDate,
            PopUpSepTime,
            PopUpFmtDate,
            PopUpFmtTime
        }
        #endregion Enums

        #region Data Members
        /// <summary>
        /// Holds GroupType.None (0) until Type is set or Copy assigns it.
        /// </summary>
        private GroupType m_grouptype;
        private string m_strTitle;
        private string m_strGraphicForList;
        private string m_strGraphicForScan;
        /// <summary>
        /// Dispose and Copy both treat every element as Items. The list may be null, and both
        /// methods then leave it null.
        /// </summary>
        private ArrayList m_arraylistEntries;
        /// <summary>
        /// Highlight and FirstInView start at 0 and are plain numbers with no range check here.
        /// </summary>
        private int m_iHighlight;
        private int m_iFirstInView;
        private ItemScroll.ItemStyle m_itemstyle;
        /// <summary>
        /// Starts at -1 until Index is set, and Copy carries the value over unchanged.
        /// </summary>
        private int m_iIdx = -1;
        #endregion Data Members

        #region Miscellaneous Methods
        /// <summary>
        /// Disposable-pattern implementation (to eliminate FxCop warnings).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposable-pattern implementation (to eliminate FxCop warnings).
        /// </summary>
        protected virtual void Dispose(bool a_blDisposing)
        {
            // Work is done only on the disposing path; with false nothing is released.
            if (a_blDisposing)
            {
                if (m_arraylistEntries != null)
                {
                    // Each entry's Group back-reference is cleared so no entry still points at
                    // this group. An element that is not Items makes the foreach cast throw.
                    foreach (Items items in m_arraylistEntries)
                    {
                        items.Group = null;
                        items.Font = null;
                    }
                    m_arraylistEntries.Clear();
                    // Nulling the list makes a second Dispose call do nothing.
                    m_arraylistEntries = null;
                }
            }
        }

        /// <summary>
        /// Performs a deep copy of a Groups object.
        /// </summary>
        /// <param name="a_groups">Groups</param>
        /// <returns>copied Groups</returns>
        public static Groups Copy(Groups a_groups)
        {
            // just in case
            if (a_groups == null)
            {
                return null;
            }

            // The new group starts with default fields, including m_iIdx of -1, and every one is
            // overwritten below.
            Groups groupsTemp = new Groups();

            groupsTemp.m_grouptype = a_groups.m_grouptype;

            if (a_groups.m_strTitle != null)
            {
                // String.Copy gives the copy its own string instance. A null title or graphic name
                // stays null in the copy.
                groupsTemp.m_strTitle = String.Copy(a_groups.m_strTitle);
            }
            if (a_groups.m_strGraphicForList != null)
            {
                groupsTemp.m_strGraphicForList = String.Copy(a_groups.m_strGraphicForList);
            }
            if (a_groups.m_strGraphicForScan != null)
            {
                groupsTemp.m_strGraphicForScan = String.Copy(a_groups.m_strGraphicForScan);
            }

            if (a_groups.m_arraylistEntries != null)
            {
                // A new list is built even when the source list is empty, so the two groups never
                // share a list object.
                groupsTemp.m_arraylistEntries = new ArrayList();
                Items items;
                foreach (Items itemsTemp in a_groups.m_arraylistEntries)
                {
                    // just in case
                    if (itemsTemp != null)
                    {
                        items = Items.Copy(itemsTemp);
                        // Re-pointing Group makes each copied entry belong to the new group rather
                        // than the original.
                        items.Group = groupsTemp;
                        groupsTemp.m_arraylistEntries.Add(items);
                    }
                }
            }

            // Highlight and FirstInView are copied as numbers, not recomputed. Where null slots
            // were dropped, they index into the shorter list.
            groupsTemp.m_iHighlight = a_groups.m_iHighlight;
            groupsTemp.m_iFirstInView = a_groups.m_iFirstInView;
            groupsTemp.m_itemstyle = a_groups.m_itemstyle;

            groupsTemp.m_iIdx = a_groups.m_iIdx;

            return groupsTemp;
        }
        #endregion Miscellaneous Methods

        #region Accessors
        public GroupType Type
        {
            get
            {
                return m_grouptype;
            }
            set
            {
                m_grouptype = value;
            }
        }

        public string Title
        {
            get
            {
                return m_strTitle;
            }
            set
            {
                m_strTitle = value;
            }
        }

        public string GraphicForList
        {
            get
            {
                return m_strGraphicForList;
            }
            set
            {
                m_strGraphicForList = value;
            }
        }

        public string GraphicForScan
        {
            get
            {
                return m_strGraphicForScan;
            }
            set
            {
                m_strGraphicForScan = value;
            }
        }

        public ArrayList Entries
        {
            get
            {
                return m_arraylistEntries;
            }
            // Stores the list reference as given. Unlike Copy, it does not set each entry's Group
            // to this group.
            set
            {
                m_arraylistEntries = value;
            }
        }

        public int FirstInView
        {
            get
            {
                return m_iFirstInView;
            }
            set
            {
                m_iFirstInView = value;
            }
        }

        public int Highlight
        {
            get
            {
                return m_iHighlight;
            }
            set
            {
                m_iHighlight = value;
            }
        }

        public ItemScroll.ItemStyle ItemStyle
        {
            get
            {
                return m_itemstyle;
            }
            set
            {
                m_itemstyle = value;
            }
        }

        public int Index
        {
            get
            {
                return m_iIdx;
            }
            set
            {
                m_iIdx = value;
            }
        }
        #endregion Accessors

    }
}
