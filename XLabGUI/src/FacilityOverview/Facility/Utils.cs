/*
 * Static numeric helpers for facility geometry: variadic min and max, a median of three that
 * Arrange uses to clamp a vector into a Limits3F box, and a relative comparison for doubles. It
 * also holds two settings in static fields that are shared by every caller in the process.
 */
using System;

namespace XLabGUI.FacilityOverview.Facility
{
    internal class Utils
    {
        protected static double m_sdFocusDetDist = 1700d;
        private static double m_sdApartureAngle = 1d;

        /// <summary>
        /// Throws ArgumentException when called with no values, and Min below does the same.
        /// </summary>
        public static float Max(params float[] values)
        {
            if (values.Length == 0)
            {
                throw new ArgumentException();
            }
            float result = values[0];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] > result)
                {
                    result = values[i];
                }
            }
            return result;
        }

        public static float Min(params float[] values)
        {
            if (values.Length == 0)
            {
                throw new ArgumentException();
            }
            float result = values[0];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] < result)
                {
                    result = values[i];
                }
            }
            return result;
        }

        public static double ApertureAngle
        {
            get { return m_sdApartureAngle; }
            set { m_sdApartureAngle = value; }
        }

        /// <summary>
        /// Returns whichever argument lies between the other two, that is, the median. Example:
        /// Between(0, 5, 3) fails both tests, because 5 is not between 0 and 3 and 0 is not between
        /// 5 and 3, so it returns 3.
        /// </summary>
        public static float Between(float first, float second, float third)
        {
            if (first <= second && second <= third || third <= second && second <= first)
            {
                return second;
            }
            if (second <= first && first <= third || third <= first && first <= second)
            {
                return first;
            }
            return third;
        }

        /// <summary>
        /// A null limits means no clamping. Because the Limits3F getters are already ordered, the
        /// median of min, value and max equals the value clamped into the box.
        /// </summary>
        public static Vector3F Arrange(Vector3F vector, Limits3F limits)
        {
            if (limits == null)
            {
                return vector;
            }
            return new Vector3F(Between(limits.XMin, vector.X, limits.XMax),
                                Between(limits.YMin, vector.Y, limits.YMax),
                                Between(limits.ZMin, vector.Z, limits.ZMax));
        }

        /// <summary>
        /// The tolerance is 0.01% of the smaller argument, taken as an absolute value. So 100 and
        /// 100.005 give a tolerance of 0.01 and compare equal, while a zero argument makes the
        /// tolerance zero.
        /// </summary>
        public static bool EqualsD(double first, double second)
        {
            double tolerance = Math.Min(first, second) * 0.0001;
            return Math.Abs(first - second) <= Math.Abs(tolerance);
        }

        public static double FocusDetectorDistance
        {
            get { return m_sdFocusDetDist; }
            set { m_sdFocusDetDist = value; }
        }
    }
}
