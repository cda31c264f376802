/*
 * Holds an axis-aligned box as three raw min/max pairs. Each getter orders its pair when read, so
 * callers always get a lower bound no greater than the upper one, whatever order the values were
 * given in.
 */
using System;

namespace XLabGUI.FacilityOverview.Facility
{
    public class Limits3F
    {
        private float m_xMin;
        private float m_xMax;
        private float m_yMin;
        private float m_yMax;
        private float m_zMin;
        private float m_zMax;

        public Limits3F(float xMin, float xMax, float yMin, float yMax, float zMin, float zMax)
        {
            m_xMin = xMin;
            m_xMax = xMax;
            m_yMin = yMin;
            m_yMax = yMax;
            m_zMin = zMin;
            m_zMax = zMax;
        }

        /// <summary>
        /// Example: constructed with xMin 5 and xMax 2, XMin reads 2 and XMax reads 5. The setter
        /// stores the raw value, so setting XMin above XMax only swaps which field each getter
        /// returns.
        /// </summary>
        public float XMin
        {
            get { return Math.Min(m_xMin, m_xMax); }
            set { m_xMin = value; }
        }

        public float XMax
        {
            get { return Math.Max(m_xMin, m_xMax); }
            set { m_xMax = value; }
        }

        public float YMin
        {
            get { return Math.Min(m_yMin, m_yMax); }
            set { m_yMin = value; }
        }

        public float YMax
        {
            get { return Math.Max(m_yMin, m_yMax); }
            set { m_yMax = value; }
        }

        public float ZMin
        {
            get { return Math.Min(m_zMin, m_zMax); }
            set { m_zMin = value; }
        }

        public float ZMax
        {
            get { return Math.Max(m_zMin, m_zMax); }
            set { m_zMax = value; }
        }
    }
}
