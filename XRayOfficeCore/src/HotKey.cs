/*
 * Pairs a Windows Forms key with modifier flags. Both are fixed at construction and exposed
 * read-only.
 */
using System.Windows.Forms;

namespace XRayOfficeCore
{
    public class HotKey
    {
        /// <summary>
        /// Each modifier is a separate bit, so combinations are made with bitwise OR; for example
        /// modControl | modShift is 0x6.
        /// </summary>
        public enum HotkeyModifierFlags : int
        {
            NONE = 0x0,
            modAlt = 0x1,
            modControl = 0x2,
            modShift = 0x4,
            modWin = 0x8,
        }
        
        #region Private Non-Static Members

        private Keys m_key;
        private HotkeyModifierFlags m_modifier;

        #endregion

        #region Constructor

        /// <summary>
        /// A key without modifiers; the modifier is NONE.
        /// </summary>
        public HotKey(Keys strKey)
        {
            m_modifier = 0;
            this.m_key = strKey;
        }

        public HotKey(HotkeyModifierFlags modifier, Keys strKey)
        {
            this.m_modifier = modifier;
            this.m_key = strKey;
        }

        #endregion

        public HotkeyModifierFlags Modifier
        {
            get { return this.m_modifier; }
        }

        public Keys Key
        {
            get { return this.m_key; }
        }
    }
}
