using System;

namespace XLabGUI
{
    /// <summary>
    /// Event arguments carrying the type of the lab object concerned.
    /// </summary>
    public class MyEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed at construction; the Type property has no setter.
        /// </summary>
        private eXLabTypes m_eXlabTypes;
        public MyEventArgs(eXLabTypes xlabTypes)
        {
            m_eXlabTypes = xlabTypes;
        }
        public eXLabTypes Type
        {
            get
            {
                return m_eXlabTypes;
            }
        }
    }
}
