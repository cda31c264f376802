/*
 * Carries the angle before and after a rotation about one axis, X, Y or Z, as read-only values
 * fixed in the constructor, so an event handler can compare the old and new rotation.
 */
using System;

namespace XLabGUI.FacilityOverview
{
    public class RotationChangedEventArgs : EventArgs
    {
        public enum Axis
        {
            X,
            Y,
            Z
        }

        double m_oldRotation;
        double m_newRotation;
        Axis m_rotationAxis;

        public RotationChangedEventArgs(double oldRotation, double newRotation, Axis rotationAxis)
        {
            m_oldRotation = oldRotation;
            m_newRotation = newRotation;
            m_rotationAxis = rotationAxis;
        }

        public double OldRotation
        {
            get { return m_oldRotation; }
        }

        public double NewRotation
        {
            get { return m_newRotation; }
        }

        public Axis RotationAxis
        {
            get { return m_rotationAxis; }
        }
    }
}
