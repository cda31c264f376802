/*
 * Event-argument classes that each carry an old and a new double: one for angle changes, one for
 * general value changes. Both are filled once in the constructor and expose the pair read-only.
 * Only ValueChangedEventArgs adds a mutable flag, IsNewEvent.
 */
using System;

namespace XLabGUI.FacilityOverview.Controls
{
    public class AngleChangedEventArgs : EventArgs
    {
        #region Fields
            private double m_oldAngle;
            private double m_newAngle;
        #endregion

        #region Properties
            public double OldAngle
            {
                get { return this.m_oldAngle; }
            }
            public double NewAngle
            {
                get { return this.m_newAngle; }
            }
        #endregion

            public AngleChangedEventArgs(double oldAngle, double newAngle)
            {
                this.m_oldAngle = oldAngle;
                this.m_newAngle = newAngle;
            }
    }

    /// <summary>
    /// Same old/new pair as AngleChangedEventArgs, plus the settable IsNewEvent flag.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        #region Fields
            private double m_oldValue;
            private double m_newValue;
            private bool m_bIsNewEvent;
        #endregion


        #region Properties
            public double OldValue
            {
                get { return this.m_oldValue; }
            }

            public double NewValue
            {
                get { return this.m_newValue; }
            }
        #endregion

        #region Constructors
            public ValueChangedEventArgs(double oldValue, double newValue)
            {
                this.m_oldValue = oldValue;
                this.m_newValue = newValue;
                // IsNewEvent always starts false. It is the only member that can change after
                // construction, so whoever needs it true must set it explicitly.
                this.m_bIsNewEvent = false;
            }

            public bool IsNewEvent
            {
                get
                {
                    return m_bIsNewEvent;
                }

                set
                {
                    m_bIsNewEvent = value;
                }
            }

        #endregion
    }
}
