/*
 * Carries a list of IssueRecords.ListItem values together with six flags: an all-in-favorites flag
 * and a none-in-favorites flag for each of red, yellow and green. Each property is a plain get and
 * set over its own field.
 */
using System.Collections.Generic;

namespace ViewEvents
{
    internal class RightClickEventData
    {
        #region Private Fields

        private List<IssueRecords.ListItem> m_category;
        private bool m_favoritesSetColorRed;
        private bool m_favoritesSetColorYellow;
        private bool m_favoritesSetColorGreen;
        private bool m_noneIsInFavoritesColorRed;
        private bool m_noneIsInFavoritesColorYellow;
        private bool m_noneIsInFavoritesColorGreen;
        #endregion

        #region Public Properties

        /// <summary>
        /// Null until a caller sets it, because the constructor creates no list.
        /// </summary>
        public List<IssueRecords.ListItem> ItemData
        { get { return m_category; } set { m_category = value; } }

        public bool AllInFavoritesSetRed
        { get { return m_favoritesSetColorRed; } set { m_favoritesSetColorRed = value; } }
        public bool AllInFavoritesSetYellow
        { get { return m_favoritesSetColorYellow; } set { m_favoritesSetColorYellow = value; } }
        public bool AllInFavoritesSetGreen
        { get { return m_favoritesSetColorGreen; } set { m_favoritesSetColorGreen = value; } }

        public bool NoneInFavoritesSetRed
        { get { return m_noneIsInFavoritesColorRed; } set { m_noneIsInFavoritesColorRed = value; } }
        public bool NoneInFavoritesSetYellow
        { get { return m_noneIsInFavoritesColorYellow; } set { m_noneIsInFavoritesColorYellow = value; } }
        public bool NoneInFavoritesSetGreen
        { get { return m_noneIsInFavoritesColorGreen; } set { m_noneIsInFavoritesColorGreen = value; } }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Every flag starts true, so a flag reads true unless a caller clears it, and a new
        /// instance that no caller has changed reports all six as true.
        /// </summary>
        public RightClickEventData()
        {
            m_favoritesSetColorRed = true;
            m_favoritesSetColorGreen = true;
            m_favoritesSetColorYellow = true;
            m_noneIsInFavoritesColorRed = true;
            m_noneIsInFavoritesColorYellow = true;
            m_noneIsInFavoritesColorGreen = true;
        }
        #endregion
    }
}
