/*
 * Tracks which item in a list is highlighted and which slice of the list is visible, keeping the
 * highlight inside the view as the list moves. Scroll is the main entry: it takes an optional new
 * view size, then moves the highlight by a number of positions with wraparound, and returns true
 * when the visible slice changed. Item count, view size and indexes are clamped by their property
 * setters, and -1 marks values not yet set.
 */
using System.Xml.Serialization;
using System.Windows.Forms;

namespace WildfireOcpGui
{
    public class ScrollManager
    {
        /// <summary>
        /// -1 until a Scroll call supplies a non-negative view size.
        /// </summary>
        private int m_iMaxItemsInView = -1;
        private int m_iNumberItemsInView = -1;
        private int m_iNumberItems;
        /// <summary>
        /// -1 means nothing is highlighted yet; the first Scroll then starts at item 0.
        /// </summary>
        private int m_iIndexHighlightedItem = -1;
        private int m_iIndexFirstItemInView;

        protected void Clear()
        {
            m_iNumberItems = 0;
            m_iMaxItemsInView = -1;
            m_iNumberItemsInView = -1;
            m_iIndexFirstItemInView = 0;
            m_iIndexHighlightedItem = -1;
        }

        /// <summary>
        /// A negative a_iMaxItemsInView keeps the current view size and only moves the highlight.
        /// The return value is true when the first visible index or the view size changed, and
        /// tells the caller to redraw.
        /// </summary>
        protected bool Scroll(int a_iPositions, int a_iMaxItemsInView)
        {
            int iNewIndex;
            int iNumberItemsInViewPrior;
            bool fResult = false;

            if (0 <= a_iMaxItemsInView)
            {
                m_iMaxItemsInView = a_iMaxItemsInView;
                iNumberItemsInViewPrior = m_iNumberItemsInView;
                // Goes through the setter, so the view is clamped to the item count: a maximum of
                // 7 with 5 items gives 5.
                NumberItemsInView = m_iMaxItemsInView;

                // A negative first index is read as its negation, then moved so the highlight
                // stays within the view.
                if (0 > m_iIndexFirstItemInView)
                {
                    if (m_iIndexHighlightedItem < -m_iIndexFirstItemInView)
                    {
                        m_iIndexFirstItemInView = m_iIndexHighlightedItem;
                    }
                    else if (m_iIndexHighlightedItem >= -m_iIndexFirstItemInView + m_iNumberItemsInView)
                    {
                        m_iIndexFirstItemInView = m_iIndexHighlightedItem - -m_iIndexFirstItemInView + 1;
                    }
                    else
                    {
                        m_iIndexFirstItemInView = -m_iIndexFirstItemInView;
                    }
                }

                // After a change in view size, the first index is moved so the highlight stays
                // visible and the view does not run past the end. Example: 10 items, view 4,
                // highlight 8, first 0 gives first 5.
                if (0 < m_iNumberItemsInView
                    && iNumberItemsInViewPrior != m_iNumberItemsInView)
                {
                    if (0 <= m_iIndexHighlightedItem
                        && m_iIndexHighlightedItem >= m_iIndexFirstItemInView + m_iNumberItemsInView)
                    {
                        m_iIndexFirstItemInView = m_iIndexHighlightedItem - m_iNumberItemsInView + 1;
                    }

                    if (m_iNumberItems < m_iIndexFirstItemInView + m_iNumberItemsInView)
                    {
                        m_iIndexFirstItemInView = m_iNumberItems - m_iNumberItemsInView;
                    }

                    fResult = true;
                }
            }

            if (0 >= m_iNumberItems)
            {
                iNewIndex = 0;
            }
            else
            {
                iNewIndex = 0;

                // With no current highlight, a_iPositions is ignored and the highlight goes to
                // item 0.
                if (0 <= m_iIndexHighlightedItem)
                {
                    iNewIndex = m_iIndexHighlightedItem + a_iPositions;
                }

                // Wraps around the list: with 5 items, highlight 4 plus 1 gives 5, which wraps to
                // 0.
                while (0 > iNewIndex)
                {
                    iNewIndex += m_iNumberItems;
                }

                while (iNewIndex >= m_iNumberItems)
                {
                    iNewIndex -= m_iNumberItems;
                }
            }

            // Scrolls only as far as needed: to the top when the highlight is above the view, or
            // so the highlight becomes the last visible row.
            if (iNewIndex != m_iIndexHighlightedItem)
            {
                m_iIndexHighlightedItem = iNewIndex;

                if (iNewIndex < m_iIndexFirstItemInView)
                {
                    m_iIndexFirstItemInView = iNewIndex;
                    fResult = true;
                }
                else if (0 < m_iNumberItemsInView
                    && iNewIndex >= m_iIndexFirstItemInView + m_iNumberItemsInView)
                {
                    m_iIndexFirstItemInView = iNewIndex - m_iNumberItemsInView + 1;
                    fResult = true;
                }
            }

            return fResult;
        }

        protected int NumberItemsInView
        {
            get { return m_iNumberItemsInView; }
            // Clamped to 0 or above and then to the item count, so the view never shows more rows
            // than there are items.
            private set
            {
                if (0 > value)
                {
                    value = 0;
                }

                m_iNumberItemsInView = value;

                if (m_iNumberItems < m_iNumberItemsInView)
                {
                    m_iNumberItemsInView = m_iNumberItems;
                }
            }
        }

        protected int NumberItems
        {
            get { return m_iNumberItems; }
            set
            {
                if (0 > value)
                {
                    value = 0;
                }

                m_iNumberItems = value;

                // Changing the item count clamps the view again; before any Scroll sets a maximum,
                // the -1 maximum gives a view of 0.
                NumberItemsInView = m_iMaxItemsInView;
            }
        }

        protected int MaxItemsInView
        {
            get { return m_iMaxItemsInView; }
        }

        protected int IndexFirstItemInView
        {
            get { return m_iIndexFirstItemInView; }
            set
            {
                if (0 > value)
                {
                    value = 0;
                }

                m_iIndexFirstItemInView = value;
            }
        }

        protected int IndexHighlightedItem
        {
            get { return m_iIndexHighlightedItem; }
            set
            {
                if (0 > value)
                {
                    value = 0;
                }

                m_iIndexHighlightedItem = value;
            }
        }

        /// <summary>
        /// Position of the highlight relative to the first visible row; the setter writes back
        /// through the first visible index.
        /// </summary>
        protected int IndexViewedHighlight
        {
            get { return m_iIndexHighlightedItem - m_iIndexFirstItemInView; }
            set
            {
                if (value < m_iNumberItemsInView)
                {
                    m_iIndexHighlightedItem = m_iIndexFirstItemInView + value;
                }
            }
        }
    }
}
