using System;
using System.IO;
using System.Windows.Forms;

namespace XLabGUI
{
	/// <summary>
	/// Checks the project's input before a save or a run. CheckIsInputComplete tells the user what
	/// is missing, CheckValues lists the values that the simulation cannot take ("" when all are
	/// fine), CheckMTFData and CheckSpotFile say whether a referenced file is not used (0), found
	/// (1) or missing (2).
	/// </summary>
	internal class ProcessInputController
	{
		private static ProcessInputController m_this;

		public ProcessInputController()
		{
		}

		public static ProcessInputController GetInstance()
		{
			if (m_this == null)
			{
				m_this = new ProcessInputController();
			}
			return m_this;
		}

		/// <summary>
		/// The phantom needs an absorber; each absorber a material and a composition, each
		/// composition an object; a custom source its spectrum file.
		/// </summary>
		internal bool CheckIsInputComplete()
		{
			string strMissing = string.Empty;
			if (Source.GetInstance() is CustomSource && string.IsNullOrEmpty(((CustomSource)Source.GetInstance()).FileName))
				strMissing += "The custom source has no spectrum file.\n";
			if (PhantomClass.GetInstance().AbsorberList.Count == 0)
				strMissing += "The phantom has no absorber.\n";
			foreach (AbsorberClass absorber in PhantomClass.GetInstance().AbsorberList)
			{
				if (absorber.MaterialName == "")
					strMissing += "An absorber has no material.\n";
				if (absorber.Composition.Count == 0)
					strMissing += "An absorber has no composition.\n";
				foreach (CompositionClass composition in absorber.Composition)
				{
					if (composition.GeometricObjects.Count == 0)
						strMissing += "A composition has no object.\n";
				}
			}
			if (strMissing == string.Empty)
				return true;
			MessageBox.Show(strMissing + "Please complete the project.", "Incomplete input");
			return false;
		}

		internal string CheckValues()
		{
			string strRet = string.Empty;
			ProjectClass project = ProjectClass.GetInstance();
			if (project.EMax <= project.EMin)
				strRet += "EMax must be greater than EMin.\n";
			if (project.EIncrement <= 0)
				strRet += "The energy increment must be greater than 0.\n";
			DetectorBase detector = DetectorClass.GetInstance();
			if (detector.PixelX == 0 || detector.PixelY == 0)
				strRet += "The detector needs at least one pixel in each direction.\n";
			if (detector.PixelSizeH <= 0 || detector.PixelSizeV <= 0)
				strRet += "The detector's pixel size must be greater than 0.\n";
			if (TrajectoryClass.GetInstance().NumberOfProjections <= 0)
				strRet += "The trajectory needs at least one projection.\n";
			return strRet;
		}

		internal int CheckMTFData()
		{
			if (DetectorClass.DetectorMTF != eDetectorMTF.File)
				return 0;
			return File.Exists(DetectorClass.MTFSampleData) ? 1 : 2;
		}

		internal int CheckSpotFile()
		{
			SourceClass source = Source.GetInstance();
			if (source == null || !source.UseFocalSpotFile)
				return 0;
			return File.Exists(source.FocalSpotPath) ? 1 : 2;
		}
	}
}
