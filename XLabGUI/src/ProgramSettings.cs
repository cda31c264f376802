/*
 * Loads the GUI's axis unit, the matching scale factors and the per-axis translation flags for
 * object, source, detector and trajectory from the shared settings store, and holds them in one
 * lazily created instance. GetInstance builds that instance on first use, and its constructor
 * calls GetValues, which reads everything once. Later calls return the same object, so changes
 * made in the store after that first call are not seen. The setters change only the in-memory
 * values, and this class has no code that writes them back.
 */
using System;
using XRayOfficeCore.Configuration;

namespace XLabGUI
{
	internal class ProgramSettings
	{
		/// <summary>
		/// The one shared instance; it stays null until the first GetInstance call.
		/// </summary>
		protected static ProgramSettings m_this ;
		protected float m_fAxisFactor ;
		protected eAxisUnits m_eAxisUnit ;
		protected int m_iSourceTranslationDirection ;
		protected bool m_bSourceTransX ;
		protected bool m_bSourceTransY ;
		protected bool m_bSourceTransZ ;
		protected int m_iDetectorTranslationDirection ;
		protected bool m_bDetectorTransX ;
		protected bool m_bDetectorTransY ;
		protected bool m_bDetectorTransZ ;
		protected int m_iTrajectoryTranslationDirection ;
		protected bool m_bTrajectoryTransX ;
		protected bool m_bTrajectoryTransY ;
		protected bool m_bTrajectoryTransZ ;
		protected bool m_bObjectTransX ;
		protected bool m_bObjectTransY ;
		protected bool m_bObjectTransZ ;
		/// <summary>
		/// Set to the same value as m_fAxisFactor in every branch of GetValues.
		/// </summary>
		protected float m_fDetectorFactor ;

		/// <summary>
		/// Protected so that callers go through GetInstance. The unit is set to cm before GetValues
		/// runs, so the field is already set if reading fails early.
		/// </summary>
		protected ProgramSettings()
		{
			m_eAxisUnit = eAxisUnits.cm ;
			GetValues () ;
		}

		private void GetValues()
		{
			SettingsController WinSet = null;
			try
			{
				m_eAxisUnit = eAxisUnits.cm ;
				WinSet = SettingsController.getInstance();
				// A missing key yields "centimetre", which selects unit cm and factor 1.
				string strTemp = WinSet.getValue ( "XLabGUI/GUISettings", "AxisUnits" , "centimetre");
				// The factors are relative to centimetres: 0.01 for metre and 10 for millimetre.
				// For example, 25 cm becomes 250 under millimetre and 0.25 under metre.
				switch ( strTemp)
				{
					case "metre":
						m_eAxisUnit = eAxisUnits.m ;
						m_fAxisFactor = 0.01f ;
						m_fDetectorFactor = 0.01f ;
						break ;
					case "centimetre":
						m_eAxisUnit = eAxisUnits.cm ;
						m_fAxisFactor = 1 ;
						m_fDetectorFactor = 1;
						break ;
					case "millimetre":
						m_eAxisUnit = eAxisUnits.mm ;
						m_fAxisFactor = 10 ;
						m_fDetectorFactor = 10 ;
						break ;
				}
				// Flexibility
				m_bObjectTransX = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "objectX" , true) ;
				m_bObjectTransY = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "objectY" , false) ;
				m_bObjectTransZ = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "objectZ" , true) ;
				// Default axes when a key is missing: object X and Z plus all three trajectory
				// axes are true, and every source and detector axis is false.
				m_bSourceTransX = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "sourceX" , false) ;
				m_bSourceTransY = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "sourceY" , false) ;
				m_bSourceTransZ = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "sourceZ" , false) ;
				m_bDetectorTransX = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "detectorX" , false) ;
				m_bDetectorTransY = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "detectorY" , false) ;
				m_bDetectorTransZ = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "detectorZ" , false) ;
				m_bTrajectoryTransX = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "trajectoryX" , true) ;
				m_bTrajectoryTransY = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "trajectoryY" , true) ;
				m_bTrajectoryTransZ = WinSet.getBoolValue ( "XLabGUI/GUISettings/Flexibility", "trajectoryZ" , true) ;
			}
			catch ( Exception )
			{
				// Any exception while reading resets the unit to cm and both factors to 1, even if
				// the switch had already chosen another unit. Flags read before the failure keep
				// their values.
				m_eAxisUnit = eAxisUnits.cm ;
				m_fAxisFactor = 1 ;
				m_fDetectorFactor = 1;
			}
		}

		/// <summary>
		/// Creates the instance on the first call, which reads the settings, and returns that same
		/// object on every later call.
		/// </summary>
		public static ProgramSettings GetInstance()
		{
			if ( null == m_this)
			{
				m_this = new ProgramSettings() ;
			}
			return m_this ;
		}

		#region properties
		/// <summary>
		/// Changing the unit here does not recompute AxisFactor, so callers must set both to keep
		/// them consistent.
		/// </summary>
		public eAxisUnits AxisUnit
		{
			get
			{
				return m_eAxisUnit ;
			}
			set
			{
				m_eAxisUnit = value ;
			}
		}

		/// <summary>
		/// Returns the enum member's name, for example "mm" when the unit is millimetre.
		/// </summary>
		public string AxisUnitString
		{
			get
			{
				return m_eAxisUnit.ToString () ;
			}
		}

		public float AxisFactor
		{
			get
			{
				return m_fAxisFactor ;
			}
			set
			{
				m_fAxisFactor = value ;
			}
		}

		public bool DetectorTransX
		{
			get
			{
				return m_bDetectorTransX ;
			}
			set
			{
				m_bDetectorTransX = value ;
			}
		}

		public bool DetectorTransY
		{
			get
			{
				return m_bDetectorTransY ;
			}
			set
			{
				m_bDetectorTransY = value ;
			}
		}

		public bool DetectorTransZ
		{
			get
			{
				return m_bDetectorTransZ ;
			}
			set
			{
				m_bDetectorTransZ = value ;
			}
		}

		public bool TrajectoryTransX
		{
			get
			{
				return m_bTrajectoryTransX ;
			}
			set
			{
				m_bTrajectoryTransX = value ;
			}
		}

		public bool TrajectoryTransY
		{
			get
			{
				return m_bTrajectoryTransY ;
			}
			set
			{
				m_bTrajectoryTransY = value ;
			}
		}

		public bool TrajectoryTransZ
		{
			get
			{
				return m_bTrajectoryTransZ ;
			}
			set
			{
				m_bTrajectoryTransZ = value ;
			}
		}

		public bool SourceTransX
		{
			get
			{
				return m_bSourceTransX ;
			}
			set
			{
				m_bSourceTransX = value ;
			}
		}

		public bool SourceTransY
		{
			get
			{
				return m_bSourceTransY ;
			}
			set
			{
				m_bSourceTransY = value ;
			}
		}

		public bool SourceTransZ
		{
			get
			{
				return m_bSourceTransZ ;
			}
			set
			{
				m_bSourceTransZ = value ;
			}
		}

		public bool ObjectTransX
		{
			get
			{
				return m_bObjectTransX ;
			}
			set
			{
				m_bObjectTransX = value ;
			}
		}

		public bool ObjectTransY
		{
			get
			{
				return m_bObjectTransY ;
			}
			set
			{
				m_bObjectTransY = value ;
			}
		}

		public bool ObjectTransZ
		{
			get
			{
				return m_bObjectTransZ ;
			}
			set
			{
				m_bObjectTransZ = value ;
			}
		}
		#endregion
	}
}
