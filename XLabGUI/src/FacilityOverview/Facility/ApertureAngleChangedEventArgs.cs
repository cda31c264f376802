/*
 * Event data that carries an aperture angle's value before and after a change, as two read-only
 * doubles set once in the constructor.
 */
using System;

namespace XLabGUI.FacilityOverview.Facility
{
	/// <summary>
	/// Summary description for ApertureAngleChangedEventArgs.
	/// </summary>
	public class ApertureAngleChangedEventArgs : System.EventArgs
	{
		private double m_oldAngle;
		private double m_newAngle;

		public ApertureAngleChangedEventArgs(double oldAngle, double newAngle)
		{
			this.m_oldAngle = oldAngle;
			this.m_newAngle = newAngle;
		}

		public double OldAngle { get { return this.m_oldAngle; } }

		public double NewAngle { get { return this.m_newAngle; } }
	}
}
