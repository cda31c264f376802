/*
 * Models a synchrotron X-ray source as a single settings object that is loaded from and saved to
 * the project XML and shown in a property grid. GetInstance creates it on first use. Delete drops
 * it, so the next GetInstance builds a fresh one with reset attributes. SetXmlNode reads
 * attributes from a "SynchrotronSource" child of the given node and hands any filter and
 * focal-spot children to other helpers. GetXmlNode rebuilds PROJECT/Source from the current
 * values, writing each attribute only when it differs from its reset value. MaterialComponent
 * pairs an element name with a fraction.
 */
using System;
using XRayOfficeCore.Configuration;
using System.Xml;
using System.Windows.Forms;

namespace XLabGUI
{
	// Gemeinsame Hilfsklasse für Synchrotronquelle etc.
	#region synchrotron source helpers

	internal class SynchrotronSource : SourceClass
	{
		double m_dEGeV ;
		double m_dCurrent ;
		private double m_dRadius_M ;
		double m_dBandwidth ;
		private bool m_bFocalSpotSim ;
		private double m_dVerticalAngle ;

		protected SynchrotronSource()
		{
			ResetAttributes() ;
		}
		
		/// <summary>
		/// Clears the base attributes first and then this class's own values. FocalSpotSim is reset
		/// to true, while the numeric values and the name are reset to zero or empty.
		/// </summary>
		public override void ResetAttributes()
		{
			base.ResetAttributes () ;
			Name = "" ;
			m_dEGeV = 0 ;
			m_dCurrent = 0 ;
			m_dRadius_M = 0 ;
			m_dVerticalAngle = 0 ;
			m_dBandwidth = 0 ;
			m_bFocalSpotSim = true ;
			return ;
		}

		// singleton model
		static SynchrotronSource m_this ;

		public static SynchrotronSource GetInstance()
		{
			if ( null == m_this)
			{
				m_this = new SynchrotronSource() ;
			}
			return m_this ;
		}
		
		/// <summary>
		/// Only clears the reference. Any code still holding the old instance keeps using it.
		/// </summary>
		public static void Delete()
		{
			m_this = null ;
		}

		/// <summary>
		/// Only the first child named "SynchrotronSource" is used. If no such child exists, the
		/// method returns with nothing changed.
		/// </summary>
		public override void SetXmlNode(XmlNode nodeSource)
		{
			if ( false == nodeSource.HasChildNodes)
				return ;
			XmlNode nodeCurrentSource = null ;
			foreach ( XmlNode n in nodeSource.ChildNodes)
			{
				if ( n.Name == "SynchrotronSource")
				{
					nodeCurrentSource = n ;
					break ;
				}
			}
			if ( null == nodeCurrentSource)
			{
				return ;
			}
			// Values are not reset before reading, so an attribute that is absent, unknown or
			// fails to parse leaves the current value as it was. Each parse failure is silently
			// swallowed.
			foreach ( XmlAttribute attr in nodeCurrentSource.Attributes)
			{
				if ( attr.Name == "Name")
					Name = attr.Value ;
				else if ( attr.Name == "Energy")
				{
					try
					{
						// XmlConvert parses with invariant rules, so "7.5" reads as 7.5 regardless
						// of the machine's locale.
						EGeV = System.Xml.XmlConvert.ToDouble( attr.Value) ;
					}
					catch{}
				}
				else if ( attr.Name == "Current")
				{
					try
					{
						Current = System.Xml.XmlConvert.ToDouble( attr.Value) ;
					}
					catch{}
				}
				else if ( attr.Name == "Radius")
				{
					try
					{
						Radius_M = System.Xml.XmlConvert.ToDouble( attr.Value) ;
					}
					catch{}
				}
				else if ( attr.Name == "VerticalAngle")
				{
					try
					{
						VerticalAngle = System.Xml.XmlConvert.ToDouble( attr.Value) ;
					}
					catch{}
				}
				else if ( attr.Name == "Bandwidth")
				{
					try
					{
						Bandwidth = System.Xml.XmlConvert.ToDouble( attr.Value) ;
					}
					catch{}
				}
 				else if ( attr.Name == "TranslX")
				{
					try
					{
						TranslXDir = System.Xml.XmlConvert.ToDouble( attr.Value) ;
					}
					catch{}
				}
				else if ( attr.Name == "TranslY")
				{
					try
					{
						TranslYDir = System.Xml.XmlConvert.ToDouble( attr.Value) ;
					}
					catch{}
				}
				else if ( attr.Name == "TranslZ")
				{
					try
					{
						TranslZDir = System.Xml.XmlConvert.ToDouble( attr.Value) ;
					}
					catch{}
				}
				else if ( attr.Name == "FocalSpotSim")
				{
					try
					{
						FocalSpotSim = System.Xml.XmlConvert.ToBoolean( attr.Value) ;
					}
					catch{}
				}
			}
			// now find a possible filter
			if ( nodeCurrentSource.HasChildNodes)
			{
				// The loop checks every child, so several SimpleFilter nodes would each create a
				// filter and a tree node.
				foreach ( XmlNode n in nodeCurrentSource.ChildNodes)
				{
					if ( n.Name == "FocalSpotSimulation")
					{
						base.SetFocalNode(n);
					}
					if ( n.Name == "SimpleFilter")
					{
						// Builds the filter from its node and passes it to Source.SetFilter. It
						// also adds a tree node named "filter", carrying the filter context menu,
						// under Source's tree node.
						SimpleFilter filter = new SimpleFilter() ;
						filter.SetSimpleFilterNode(n) ;
						System.Windows.Forms.TreeNode nodeFilter = new System.Windows.Forms.TreeNode ( "SimpleFilter") ;
						nodeFilter.Name = "filter" ;
						nodeFilter.ContextMenuStrip = ContextMenuMaker.GetInstance().FilterContextStrip ;
						Source.SetFilter ( filter) ;
						Source.GetTreeNode().Nodes.Add ( nodeFilter) ;
					}
				}
			}
			return ;
		}

		public void GetXmlNode(XmlDocument docParent)
		{
			// Returns without writing anything when the document has no PROJECT child.
			if ( false == XLabXmlIOController.CheckChildNodes( docParent, "PROJECT"))
				return ;
			XmlNode nodeProject = docParent.SelectSingleNode( "PROJECT") ;
			XmlNode nodeSource = null ;
			if ( true == XLabXmlIOController.CheckChildNodes( nodeProject, "Source"))
			{
				// delete possibly existing nodes
				nodeSource = docParent.SelectSingleNode( "PROJECT/Source") ;
				// RemoveAll drops both the children and the attributes of the existing Source
				// node, so only the SynchrotronSource element added below remains.
				nodeSource.RemoveAll() ;
			}
			else
			{
				// create node from scratch
				nodeSource = docParent.CreateElement( "Source" ) ;
				nodeProject.AppendChild( nodeSource) ;
			}
			XmlNode nodeSynchrotronSource = docParent.CreateElement( "SynchrotronSource") ;
			if ( Name != "" || Name.Trim() != "")
			{
				XmlAttribute attrDet = docParent.CreateAttribute( "Name") ;
				attrDet.Value = Name ;
				nodeSynchrotronSource.Attributes.Append( attrDet) ;
			}
			// Attributes are written only when they differ from their reset values. Zero values
			// are left out, and reading them back leaves the current value instead of setting
			// zero.
			if ( EGeV != 0)
			{
				XmlAttribute attrEnergy = docParent.CreateAttribute( "Energy") ;
				attrEnergy.Value = System.Xml.XmlConvert.ToString( EGeV) ;
				nodeSynchrotronSource.Attributes.Append( attrEnergy) ;
			}
			if ( Current != 0)
			{
				XmlAttribute attrCurrent = docParent.CreateAttribute( "Current") ;
				attrCurrent.Value = System.Xml.XmlConvert.ToString( Current) ;
				nodeSynchrotronSource.Attributes.Append( attrCurrent) ;
			}
			if ( Radius_M != 0)
			{
				XmlAttribute attrRadius = docParent.CreateAttribute( "Radius") ;
				attrRadius.Value = System.Xml.XmlConvert.ToString( Radius_M) ;
				nodeSynchrotronSource.Attributes.Append( attrRadius) ;
			}
			if ( VerticalAngle != 0)
			{
				XmlAttribute attrVerticalAngle = docParent.CreateAttribute( "VerticalAngle") ;
				attrVerticalAngle.Value = System.Xml.XmlConvert.ToString( VerticalAngle) ;
				nodeSynchrotronSource.Attributes.Append( attrVerticalAngle) ;
			}
			if ( Bandwidth != 0)
			{
				XmlAttribute attrBandwidth = docParent.CreateAttribute( "Bandwidth") ;
				attrBandwidth.Value = System.Xml.XmlConvert.ToString( Bandwidth) ;
				nodeSynchrotronSource.Attributes.Append( attrBandwidth) ;
			}
			if ( TranslXDir != -100)
			{
				XmlAttribute attrTranslx = docParent.CreateAttribute( "TranslX") ;
				attrTranslx.Value = System.Xml.XmlConvert.ToString( TranslXDir) ;
				nodeSynchrotronSource.Attributes.Append( attrTranslx) ;
			}
			if ( TranslYDir != 0)
			{
				XmlAttribute attrTransly = docParent.CreateAttribute( "TranslY") ;
				attrTransly.Value = System.Xml.XmlConvert.ToString( TranslYDir) ;
				nodeSynchrotronSource.Attributes.Append( attrTransly) ;
			}
			if ( TranslZDir != 0)
			{
				XmlAttribute attrTranslz = docParent.CreateAttribute( "TranslZ") ;
				attrTranslz.Value = System.Xml.XmlConvert.ToString( TranslZDir) ;
				nodeSynchrotronSource.Attributes.Append( attrTranslz) ;
			}
			// FocalSpotSim resets to true, so only false is written, as the string "false".
			// SetXmlNode reads it back with XmlConvert.ToBoolean.
			if ( false == FocalSpotSim)
			{
				XmlAttribute attrFocalSpotSim = docParent.CreateAttribute( "FocalSpotSim") ;
				attrFocalSpotSim.Value = System.Xml.XmlConvert.ToString( FocalSpotSim) ;
				nodeSynchrotronSource.Attributes.Append( attrFocalSpotSim) ;
			}

			// and at the end focal spot node and filter node
			base.GetFocalNode ( docParent, nodeSynchrotronSource) ;

			// The focal-spot node is added to the new element first, so it is complete when it is
			// attached under Source.
			nodeSource.AppendChild( nodeSynchrotronSource) ;
			return ;
		}
		
		#region properties

		// here -before position properties, which we will get automatically- come properties for settings
		// of energy, current, etc.
		[System.ComponentModel.Category("Options"),
		System.ComponentModel.Description("Total energy of the electrons (GeV)"),
		System.ComponentModel.DisplayName("Total energy")]
		[System.ComponentModel.Browsable(true)]
		public double EGeV
		{
			// The Category, Description, DisplayName and Browsable attributes control how a
			// PropertyGrid groups, labels and shows each property. The value itself is read and
			// written without checks.
			get
			{
				return m_dEGeV ;
			}
			set
			{
				m_dEGeV = value ;
			}
		}

		/// <summary>
		/// Listed under "Power settings" rather than "Options", so the grid shows it in its own
		/// group.
		/// </summary>
		[System.ComponentModel.Category("Power settings"),
		System.ComponentModel.Description("Current in mA"), 
		System.ComponentModel.Browsable(true)]
		public double Current
		{
			get
			{
				return m_dCurrent ;
			}
			set
			{
				m_dCurrent = value ;
			}
		}

		[System.ComponentModel.Category("Options"),
		System.ComponentModel.Description(""),
		System.ComponentModel.DisplayName("Radius")]
		[System.ComponentModel.Browsable(true)]
		public double Radius_M
		{
			get
			{
				return m_dRadius_M ;
			}
			set
			{
				m_dRadius_M = value ;
			}
		}

		[System.ComponentModel.Category("Options"),
		System.ComponentModel.Description(""),
		System.ComponentModel.DisplayName("Vertical opening angle")]
		[System.ComponentModel.Browsable(true)]
		public double VerticalAngle
		{
			get
			{
				return m_dVerticalAngle ;
			}
			set
			{
				m_dVerticalAngle = value ;
			}
		}

		[System.ComponentModel.Category("Options"),
		System.ComponentModel.Description(""),
		System.ComponentModel.DisplayName("Bandwidth")]
		[System.ComponentModel.Browsable(true)]
		public double Bandwidth
		{
			get
			{
				return m_dBandwidth ;
			}
			set
			{
				m_dBandwidth = value ;
			}
		}

		/// <summary>
		/// When this is false, GetXmlNode writes the FocalSpotSim attribute. The focal-spot node
		/// itself is written by base.GetFocalNode in every case.
		/// </summary>
		[System.ComponentModel.Category("Options"),
		System.ComponentModel.Description("Simulate a focal spot")]
		[System.ComponentModel.Browsable(true)]
		public bool FocalSpotSim
		{
			get
			{
				return m_bFocalSpotSim ;
			}
			set
			{
				m_bFocalSpotSim = value ;
			}
		}

		#endregion

	}
	#endregion

	/// <summary>
	/// Pairs an element name with a fraction. The parameterless constructor gives an empty name and
	/// a fraction of 0, and neither value is checked when it is set.
	/// </summary>
	public class MaterialComponent
	{
		private string m_strElement ;
		private double m_dFraction ;

		public MaterialComponent () 
		{
			m_strElement = string.Empty ;
			m_dFraction = 0 ;
		}

		public MaterialComponent ( string strEl, double frac) 
		{
			m_strElement = strEl ;
			m_dFraction = frac ;
		}
 
		public string Element
		{
			get
			{
				return m_strElement ;
			}
			set
			{
				m_strElement = value ;
			}
		}

		public double Fraction
		{
			get
			{
				return m_dFraction ;
			}
			set
			{
				m_dFraction = value ;
			}
		}
	}
}
