/*
 * Static front for the detector: it stores the selected detector type, the matching instance, a
 * shared list of filters and a tree node for the GUI. FlatPanelDetector is the only type with
 * behaviour; each branch forwards to FlatPanelDetectorClass's shared instance, and for any other
 * type the methods fall back to null, "Unknown source", eDetectorMTF.none or an empty string.
 * SetType clears the instance and fetches it again, and the property accessors call SetType first
 * whenever the instance is null. Filters read from XML go both into the list and, when a tree node
 * has been set, into the tree.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
namespace XLabGUI
{
	public class DetectorClass
	{
		public DetectorClass()
		{
		}

		/// <summary>
		/// The type starts as FlatPanelDetector, so GetInstance returns the flat panel without any
		/// prior SetType call.
		/// </summary>
		static private eDetectors s_eDetectorType = eDetectors.FlatPanelDetector;

		static private DetectorBase s_objSelectedDetector = null;

		static private List<SimpleFilter> s_lstFilter = new List<SimpleFilter>();

		#region Interface GUI <-> Classes
		/// <summary>
		///	Returns the actual instance of DetectorBase.
		/// </summary>
		static public DetectorBase GetInstance()
		{
			// The instance is fetched lazily and then cached; for any type other than
			// FlatPanelDetector it stays null.
			if (s_objSelectedDetector == null)
			{
				if (s_eDetectorType == eDetectors.FlatPanelDetector)
				{
					s_objSelectedDetector = FlatPanelDetectorClass.GetInstance();
				}
			}
			return s_objSelectedDetector;
		}

		/// <summary>
		/// Makes sure that there is the correct type of DetectorBase instance.
		/// Sets s_objSelectedDetector to null.
		/// </summary>
		static public void SetType(eDetectors eType)
		{
			s_eDetectorType = eType;
			// Clearing before the type check means switching to a type without a branch leaves no
			// stale flat-panel instance behind.
			s_objSelectedDetector = null;

			if (s_eDetectorType == eDetectors.FlatPanelDetector)
			{
				s_objSelectedDetector = FlatPanelDetectorClass.GetInstance();
			}
		}

		/// <summary>
		/// Returns the current type of the s_objSelectedDetector
		/// </summary>
		static public eDetectors GetType()
		{
			return s_eDetectorType;
		}

		#endregion
		#region Interface to setup-file

		/// <summary>
		/// Writes the complete xml-node with all values.
		/// </summary>
		static public void GetXmlNode(XmlDocument doc)
		{
			if (s_eDetectorType == eDetectors.FlatPanelDetector)
			{
				FlatPanelDetectorClass.GetInstance().GetDetectorNode(doc);
			}
		}

		/// <summary>
		/// Sets all values from the xml-node.
		/// </summary>
		static public string SetXmlNode(XmlDocument doc, XmlNode node)
		{
			if (node == null)
			{
				return "Error";
			}
			string sReturn = "Detector type  not found";
			// Each child is checked by name; if several match, the last one wins, and if none do,
			// the "not found" text is returned without changing the type.
			foreach (XmlNode child in node.ChildNodes)
			{
				switch (child.Name)
				{
					case "FlatPanelDetector":
						SetType(eDetectors.FlatPanelDetector);
						((FlatPanelDetectorClass)s_objSelectedDetector).SetDetectorNode(doc, node);
						sReturn = "FlatPanelDetector";
						break;
				}
			}
			return sReturn;
		}
		#endregion
		#region Interface to GUI
		#region functions
		/// <summary>
		/// Filters loaded by SetFilterNode are attached to this node only if SetTreeNode was called
		/// first; otherwise they go into the list alone.
		/// </summary>
		static TreeNode m_sMyNode = null;

		static public void SetTreeNode(TreeNode nd)
		{
			m_sMyNode = nd;
		}

		static public TreeNode GetTreeNode()
		{
			return m_sMyNode;
		}

		static public string GetDisplayText()
		{
			if (s_eDetectorType == eDetectors.FlatPanelDetector)
			{
				return "Flatpanel detector";
			}
			return "Unknown source";
		}
		#endregion functions

		#region Filter
		static public void SetFilter(SimpleFilter Filter)
		{
			s_lstFilter.Add(Filter);
		}

		static public SimpleFilter GetFilter(TreeNode filterNode)
		{
			// The node's Tag must hold a SimpleFilter, as SetFilterNode puts there; any other
			// object makes the cast throw.
			return (SimpleFilter)filterNode.Tag;
		}

		static public int FilterListCount()
		{
			return s_lstFilter.Count;
		}

		static public void RemoveFilter(SimpleFilter filter)
		{
			// Remove returns false and changes nothing when the filter is not in the list.
			if (s_lstFilter.Count > 0)
				s_lstFilter.Remove(filter);
		}

		static public List<SimpleFilter> FilterList
		{
			get { return s_lstFilter; }
		}

		static public void ClearAllFilter()
		{
			if (s_lstFilter.Count > 0)
				s_lstFilter.Clear();
		}

		static public void GetFilterNodes(XmlDocument doc, XmlNode detectorNode)
		{
			if (s_lstFilter.Count == 0)
				return;
			// Each filter writes its own element under detectorNode, in the order the filters were
			// added.
			foreach (SimpleFilter Filter in s_lstFilter)
			{
				Filter.GetSimpleFilterNode(doc, detectorNode);
			}
		}

		static public void SetFilterNode(XmlNode nodeFilter)
		{
			// Any exception, whether from parsing or from building the tree node, is swallowed; if
			// it comes before SetFilter, the filter is neither listed nor shown.
			try
			{
				SimpleFilter objDummy = new SimpleFilter();
				objDummy.SetSimpleFilterNode(nodeFilter);
				TreeNode ndTest = new TreeNode("SimpleFilter");
				ndTest.Name = "filter";
				ndTest.Tag = objDummy;
				ndTest.ContextMenuStrip = ContextMenuMaker.GetInstance().FilterContextStrip;
				SetFilter(objDummy);
				if (GetTreeNode() != null)
				{
					DetectorClass.GetTreeNode().Nodes.Add(ndTest);
				}
			}
			catch (Exception)
			{
			}
		}

		#endregion
		static internal void SetDefaultValue()
		{
			if (s_eDetectorType == eDetectors.FlatPanelDetector)
			{
				FlatPanelDetectorClass.GetInstance().SetDefaultValue();
			}
		}

		static public eDetectorMTF DetectorMTF
		{
			get
			{
				// Makes sure the instance exists before it is cast, so the flat-panel branch does
				// not cast a null reference.
				if (s_objSelectedDetector == null)
				{
					SetType(s_eDetectorType);
				}

				if (s_eDetectorType == eDetectors.FlatPanelDetector)
				{
					return ((FlatPanelDetectorClass)s_objSelectedDetector).DetectorMTF;
				}
				return eDetectorMTF.none;
			}
			set
			{
				if (s_objSelectedDetector == null)
				{
					SetType(s_eDetectorType);
				}

				if (s_eDetectorType == eDetectors.FlatPanelDetector)
				{
					((FlatPanelDetectorClass)s_objSelectedDetector).DetectorMTF = value;
				}
			}
		}

		static public string MTFSampleData
		{
			get
			{
				if (s_objSelectedDetector == null)
				{
					SetType(s_eDetectorType);
				}

				if (s_eDetectorType == eDetectors.FlatPanelDetector)
				{
					return ((FlatPanelDetectorClass)s_objSelectedDetector).MTFSampleData;
				}
				return string.Empty;
			}
			set
			{
				if (s_objSelectedDetector == null)
				{
					SetType(s_eDetectorType);
				}

				if (s_eDetectorType == eDetectors.FlatPanelDetector)
				{
					((FlatPanelDetectorClass)s_objSelectedDetector).MTFSampleData = value;
				}
			}
		}

		static internal void SetQuantumEfficiency()
		{
			if (s_eDetectorType == eDetectors.FlatPanelDetector)
			{
				((FlatPanelDetectorClass)s_objSelectedDetector).SetQuantumEfficiency();
			}
		}
		#endregion Interface to GUI
	}
}
