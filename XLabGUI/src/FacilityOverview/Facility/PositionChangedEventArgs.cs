/*
 * Carry a facility object's position change to event handlers, either as whole Vector3F old and
 * new positions or, in the second class, as one axis's old and new double values. Both classes
 * take every value in the constructor and expose it only through getters, so handlers cannot alter
 * what was reported.
 */
using System;

namespace XLabGUI.FacilityOverview.Facility
{
    public class PositionChangedEventArgs : EventArgs
    {
        private Vector3F m_oldPosition;
        private Vector3F m_newPosition;
        private eFacilityObjectType m_objectType;

        /// <summary>
        /// Old and new positions are stored as given, with no check that they differ.
        /// </summary>
        public PositionChangedEventArgs(Vector3F oldPosition, Vector3F newPosition, eFacilityObjectType objectType)
        {
            m_oldPosition = oldPosition;
            m_newPosition = newPosition;
            m_objectType = objectType;
        }

        public Vector3F OldPosition
        {
            get { return m_oldPosition; }
        }

        public Vector3F NewPosition
        {
            get { return m_newPosition; }
        }

        public eFacilityObjectType ObjectType
        {
            get { return m_objectType; }
        }
    }

    /// <summary>
    /// Used when a single coordinate is reported; Axis tells which component OldPosition and
    /// NewPosition refer to.
    /// </summary>
    public class SingelPositionChangedEventArgs : EventArgs
    {
        private double m_oldPosition;
        private double m_newPosition;
        private eFacilityObjectType m_eObjectType;
        private eAxis m_eAxisType;

        public SingelPositionChangedEventArgs(double oldPosition, double newPosition, eFacilityObjectType objectType, eAxis _eAxis)
        {
            m_oldPosition = oldPosition;
            m_newPosition = newPosition;
            m_eObjectType = objectType;
            m_eAxisType = _eAxis;
        }

        public double OldPosition
        {
            get { return m_oldPosition; }
        }
        public double NewPosition
        {
            get { return m_newPosition; }
        }

        public eFacilityObjectType ObjectType
        {
            get { return m_eObjectType; }
        }

        public eAxis Axis
        {
            get { return m_eAxisType; }
        }
    }
}
