/*
 * Holds per-element data with a density taken from a fixed table, and a static holder for
 * trajectory objects. TrajectoryClass keeps a selected trajectory kind plus at most one rotation
 * and one helix object, each created on first use and reused afterwards. GetInstance and
 * GetTrajectoryNode act on whichever kind is selected. SetTrajectoryNode selects the kind from the
 * XML child names before loading, so it should run before those calls when restoring from a
 * document.
 */
using System;
using XRayOfficeCore;
using LanlaLor;
using VellaTro;
using LanlaLor;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Xml;
using System.Security.Permissions;
using XLabGUI.PropertyClasses;
using System.Linq.Expressions;
using MultiViewerRenderFrame;


namespace XLabGUI
{
	#region Classes

	#region Element Class
	public class ElementClass
	{
		protected string m_strName;
		protected string m_strKurzzeichen;
		protected Int32 m_iKennzahl;
		protected Double m_dAtomicWeight;
		protected Double m_dIonEnergy;

		/// <summary>
		/// Starts with empty strings and zeros, so Density returns entry 0 of the table, which is
		/// 0.
		/// </summary>
		public ElementClass()
		{
			m_strKurzzeichen = string.Empty;
			m_strName = string.Empty;
			m_iKennzahl = 0;
			m_dAtomicWeight = 0;
			m_dIonEnergy = 0;
		}

		/// <summary>
		/// Indexed directly by atomic number; entry 0 is a 0 placeholder so that index n is element
		/// n. Its 101 entries cover indices 0 to 100.
		/// </summary>
		protected double[] m_densities = new double[] {0,    0.00008988, 0.0001785, 0.534,  1.848,
															2.370,   2.265,  0.0012506, 0.001429, 0.001696, 0.0008999,
															0.971,   1.74,   2.699,     2.330,    2.200,    2.070,
															0.003214,0.0017837,0.862,   1.550,    2.989,    4.540,
															6.110,   7.180,  7.440,     7.874,    8.900,    8.902,
															8.960,   7.133,  5.904,     5.323,    5.730,    4.500,
															0.00759, 0.003733, 1.532,   2.540,    4.469,    6.506,
															8.570,  10.220, 11.500,    12.41,    12.41,    12.020,
															10.500,  8.650,  7.310,     7.310,    6.691,    6.240,
															4.930,   0.005887, 1.873,   3.500,    6.154,    6.657,
															6.710,   6.900,  7.220,     7.460,    5.243,    7.900,
															8.229,   8.550,  8.795,     9.066,    9.321,    6.730,
															9.849,  13.310, 16.654,    19.300,   21.020,   22.570,
															22.420, 21.450, 19.320,    13.546,   11.720,   11.350,
															9.747,   9.320,  9.000,     0.009730, 5.000,    5.000,
															10.070, 11.720, 15.370,    18.950,   20.250,   19.840,
															13.670, 13.510, 14.000,    14.000,   14.000,   14.0       };

		public String Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}

		public String Kurzzeichen
		{
			get { return m_strKurzzeichen; }
			set { m_strKurzzeichen = value; }
		}

		public Int32 Kennzahl
		{
			get { return m_iKennzahl; }
			set { m_iKennzahl = value; }
		}

		public Double AtomicWeight
		{
			get { return m_dAtomicWeight; }
			set { m_dAtomicWeight = value; }
		}
		public Double IonizationsEnergiy
		{
			get { return m_dIonEnergy; }
			set { m_dIonEnergy = value; }
		}
		/// <summary>
		/// Read-only and derived from Kennzahl. For example, Kennzahl 26 returns m_densities[26] =
		/// 7.874. Any value above 100 returns 0 instead of indexing past the table.
		/// </summary>
		public Double Density
		{
			get
			{
				if (Kennzahl <= 100)
				{
					return m_densities[Kennzahl];
				}
				return 0;

			}
		}

	}
	#endregion


	#region TrajectoryClass

	class TrajectoryClass
	{
		private static TrajectoryClass m_sThis;
		protected static eTrajectories m_seTrajectoryType;
		protected static ObjRotationTrajectory m_sObjectRotationTr;
		protected static TrajectoryHelix m_sHelixTraj;

		/// <summary>
		/// Creates the object for the selected kind on first request and then returns that same
		/// object. Unlisted kinds fall back to the rotation trajectory. Both objects persist, so
		/// switching kinds and back keeps the earlier settings.
		/// </summary>
		public static TrajectoryBase GetInstance()
		{
			switch (m_seTrajectoryType)
			{
				case eTrajectories.StandardCT:
					return (m_sObjectRotationTr == null) ? m_sObjectRotationTr = new ObjRotationTrajectory() : m_sObjectRotationTr;
				case eTrajectories.HelixCT:
					return (m_sHelixTraj == null) ? m_sHelixTraj = new TrajectoryHelix() : m_sHelixTraj;
				default:
					return (m_sObjectRotationTr == null) ? m_sObjectRotationTr = new ObjRotationTrajectory() : m_sObjectRotationTr;
			}
		}

		public static eTrajectories TrajectoryType
		{
			get { return m_seTrajectoryType; }
			set { m_seTrajectoryType = value; }
		}

		/// <summary>
		/// Only the two known kinds act here; any other selection leaves the document untouched.
		/// The helix object uses its own GetHelixNode method rather than GetTrajectoryNode.
		/// </summary>
		public static void GetTrajectoryNode(XmlDocument docParent)
		{
			switch (m_seTrajectoryType)
			{
				case eTrajectories.StandardCT:
					m_sObjectRotationTr = (m_sObjectRotationTr == null) ?
						new ObjRotationTrajectory() : m_sObjectRotationTr;
					m_sObjectRotationTr.GetTrajectoryNode(docParent);
					break;
				case eTrajectories.HelixCT:
					m_sHelixTraj = (m_sHelixTraj == null) ?
						new TrajectoryHelix() : m_sHelixTraj;
					m_sHelixTraj.GetHelixNode(docParent);
					break;
			}
		}

		/// <summary>
		/// A node without children logs an error and returns, leaving the selected kind unchanged.
		/// It also stays unchanged when no child name matches.
		/// </summary>
		public static void SetTrajectoryNode(XmlDocument doc, XmlNode trajNode)
		{
			if (!trajNode.HasChildNodes)
			{
				Logger.getInstance().Write("Can't read the trajectory node.", LogType.ERROR);
				return;
			}

			// Child names are compared in lower case, so the match ignores case. Each matching
			// object receives the whole trajectory node, not just the matching child.
			foreach (XmlNode node in trajNode.ChildNodes)
			{
				if (node.Name.ToLower() == "objrotationtrajectory")
				{
					m_sObjectRotationTr = (m_sObjectRotationTr == null) ?
						new ObjRotationTrajectory() : m_sObjectRotationTr;
					m_seTrajectoryType = eTrajectories.StandardCT;
					m_sObjectRotationTr.SetTrajectoryNode(doc, trajNode);
					// A rotation match ends the scan. A spiral match keeps scanning, so a later
					// rotation child switches the kind back to StandardCT.
					break;
				}
				else if (node.Name.ToLower() == "spiraltrajectory")
				{
					m_sHelixTraj = (m_sHelixTraj == null) ?
						new TrajectoryHelix() : m_sHelixTraj;
					m_seTrajectoryType = eTrajectories.HelixCT;
					m_sHelixTraj.SetTrajectoryNode(doc, trajNode);
				}
			}
		}


	}

	#endregion

	#endregion

}
