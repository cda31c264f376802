/*
 * Keeps one shared set of project settings for X-ray simulation and reconstruction, shows them in
 * a property grid, and converts them to and from a PROJECT XML element. GetInstance creates the
 * object on first use, and the constructor loads the defaults through InitAttributs.
 * GetProjectNode writes the settings as attributes, plus a Reko child element when reconstruction
 * is on. SetProjectNode reads them back by attribute name without regard to case. Loaded values go
 * through the property setters, so the limits in EMin, AutoIntensityValue and OutFileDataType also
 * apply to loaded files. PublicProperties picks the visible grid entries using the same switches
 * that decide which Reko attributes get written.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Xml;
using XRayOfficeCore.Configuration;

namespace XLabGUI
{
	/// <summary>
	/// Singleton holder of the project settings. Each field has a public property with grid
	/// attributes, and the ICustomClass methods move the values to and from XML.
	/// </summary>
	internal class ProjectClass : ICustomClass
	{
		/// <summary>
		/// The shared instance returned by GetInstance. GetNewInstance sets it back to null so that
		/// the next GetInstance builds a fresh object.
		/// </summary>
		private static ProjectClass m_this=null;
		
		/// <summary>
		/// Chosen image type for the output files. GetProjectNode writes it by enum name, and
		/// SetProjectNode matches that name with exact case.
		/// </summary>
		private eOutFileImageType m_eOutFileImageType=eOutFileImageType.IntensityImageBDCorr;
		//1out file image type
		private eOutDataType m_eOutFileDataType=eOutDataType.UInt16;
		//out file data type
		private eQuantumNoiseType m_eQuantumNoiseType=eQuantumNoiseType.none;

        /// <summary>
        /// Scatter simulation mode. GetProjectNode always writes it, whatever its value, and
        /// SetProjectNode reads it case-insensitively.
        /// </summary>
        private eScatterRadiation m_eScatterRadiation = eScatterRadiation.none;
		

		/// <summary>
		/// Output directory. The property is hidden from the grid, and neither GetProjectNode nor
		/// SetProjectNode reads or writes it.
		/// </summary>
		private   string		m_strProjectionDirectory="";	
		//value of the directory with *.raw-file
		private   string		m_strBaseDir=string.Empty;
		//projection base (project) directory - No file is saved here since 19. oct. 02
		private   string		m_strBaseName="";
		/// <summary>
		/// Text placed after the base name so that several projection sets can share the project
		/// directory.
		/// </summary>
		private string m_strBaseNameAffix="";
		/// <summary>
		/// Not read or written by any method shown here.
		/// </summary>
		private string m_strIP;
		//value of the file base name
		protected eI0Method		m_eI0Method=eI0Method.INULL_HVALUE;
		/// <summary>
		/// Bounding volume mode. SetProjectNode maps any text other than "Cuboid" or "Sphere" to
		/// none.
		/// </summary>
		protected eBoundingMode m_eBoundingMode=eBoundingMode.none;
		/// <summary>
		/// In Value mode, the numeric m_dAutoIntensityValue is used and the XML holds a number
		/// instead of the enum name.
		/// </summary>
		protected eAutoIntensity	m_eAutoIntensity=eAutoIntensity.False;
		/// <summary>
		/// An empty string means no LUT file, and then no Lut attribute is written into the Reko
		/// element.
		/// </summary>
		protected  string		m_strLut=string.Empty;
		//value of the lut file name ( path + fileName )

		private   double		m_dEMin=20;	
		//minimum energy sample value (in keV)
		private   double		m_dEMax=250	;
		//maximum energy sample value (in keV)
		private   double		m_dEIncrement=1;		
		//energy increment ( difference between two sampling points ) (in keV)
		private   double		m_dNumberOfFrames=1;		
		//number of frames to be used for averaging
		private   double		m_dNoiseQuantity=0;			
		//noise quantity - either percent value ie m_dNoiseQuantity <=1.0 or average over multiple frames
		protected double		m_dI0Value=1.0;			
		//if m_eI0_Method=SET, then this is the I0Value
		protected double		m_dUseableRam=-1;			
		//size of useable RAM
		protected double		m_dAutoIntensityValue=0;		
		//value of the cumulative probability

		private   bool			m_bDoSim=true;								
		//true if a simulation should be performed and the projections be saved to disk
		private   bool			m_bDoReko=false;								
		//DoSim = true aber DoReko==false ==> es wird projeziert aber nicht rekonstruiert
		private   bool			m_bDoLut=false;								
		//true if aggregation lut should be used, *_agg_tot.raw is saved
		private   bool			m_bDoVoxelVolume=false;
		//true if Voxel Volumen is calculated with Messungen
		protected bool			m_bCubicVoxel;							
		//true if reconstruction should be performed with cubic voxel
		protected bool m_bDoScatterApproximation=false;	//true if scatter approximation should be done




		/// <summary>
		/// Bit width of the output data. The OutFileDataType setter keeps it in step: Float 32,
		/// UInt16 16, UInt12 12, UInt8 8.
		/// </summary>
		private   int			m_iWordlength=16;
		//1out file wordlength
		private   uint			m_uiPort=0;									//port-number for the IRA
		/// <summary>
		/// A value of -1 is the default. The CPU attribute is written on PROJECT for every save,
		/// not only when reconstruction is on.
		/// </summary>
		private   int			m_iUseableCPUs=-1;							//number of cpus for IRA
		/// <summary>
		/// A value of -1 means no first slice was chosen, and then GetProjectNode leaves the
		/// FirstSlice attribute out.
		/// </summary>
		protected int			m_iFirstSlice=-1;							//first slice to be reconstructed
		/// <summary>
		/// A value of -1 means no last slice was chosen, and then GetProjectNode leaves the
		/// LastSlice attribute out.
		/// </summary>
		protected int			m_iLastSlice=-1;							//last slice to be reconstructed
		/// <summary>
		/// Used for I0 only with INULL_USERREGION. It is saved and shown only in that mode.
		/// </summary>
		protected int			m_xPos0=0;									//position in projections to search for I0
		protected int			m_yPos0=0;									//--"--
		/// <summary>
		/// The default window size of 5 applies to both axes. Like the positions, these are saved
		/// only for INULL_USERREGION.
		/// </summary>
		protected int			m_xDelta=5;									//search-window for I0
		protected int			m_yDelta=5;									//--"--
		

		//protected constructor because SingletonClass...
		protected ProjectClass()
		{
			// InitAttributs runs after the field initializers, so its values decide the state of a
			// new object. Example: I0Value starts at 65535, not 1.0.
			InitAttributs();
		}
	
		/// <summary>
		/// Resets the current instance in place, so code that already holds this reference sees the
		/// defaults. GetNewInstance instead replaces the instance.
		/// </summary>
		internal void SetDefaultValue()
		{
			// Reuses the constructor's initialization so that both paths give the same defaults.
			InitAttributs();			
		}

		/// <summary>
		/// Restores the defaults of most settings. It does not assign m_bDoLut, m_dNoiseQuantity,
		/// m_bCubicVoxel, m_uiPort or m_strIP, so a reset through SetDefaultValue keeps their
		/// current values.
		/// </summary>
		private void InitAttributs()
		{
			// Assigns the backing fields directly and skips the property setters. So the clamp in
			// the EMin setter and the wordlength update in the OutFileDataType setter do not run
			// here, and the matching defaults (EMin 20, wordlength 16 for UInt16) are set by hand.
			m_strProjectionDirectory="";						
			//value of the directory with *.raw-file
			m_strBaseNameAffix="";
			m_strBaseDir = string.Empty;
			m_strBaseName="";									
			//value of the file base name

			m_dEMin=20;											
			//minimum energy sample value (in keV)
			m_dEMax=250	;										
			//maximum energy sample value (in keV)
			m_dEIncrement=1;									
			//energy increment ( difference between two sampling points ) (in keV)

			m_eOutFileImageType=eOutFileImageType.IntensityImageBDCorr;
			//out file image type
			m_eOutFileDataType=eOutDataType.UInt16;					
			//out file data type
			m_eQuantumNoiseType=eQuantumNoiseType.none;			
			//noise type
			m_eBoundingMode=eBoundingMode.none;					
			//bounding mode
			m_eAutoIntensity=eAutoIntensity.False;				
			//auto density type
            m_eScatterRadiation = eScatterRadiation.none;

			// INULL_HVALUE is the I0 method that GetProjectNode treats as default and does not
			// write into the Reko element.
			m_eI0Method=eI0Method.INULL_HVALUE;					
			//intensity correction type

			m_dAutoIntensityValue=0;							
			//value of the cumulative probability

			m_dNumberOfFrames=1;								
			//number of frames to be used for averaging

			m_bDoSim=true;										
			//true if a simulation should be performed and the projections be saved to disk
			m_bDoReko=false;									
			//DoSim = true aber DoReko==false ==> es wird projeziert aber nicht rekonstruiert
			m_bDoVoxelVolume=false;								
			//true if volume calculation should be performed and the result written to console
			m_bDoScatterApproximation=false;					
			//true if scatter approximation should be done

			m_iWordlength=16;									
			//out file wordlength
			m_iUseableCPUs=-1;									//number of cpus for IRA

			// Together with m_iLastSlice, the -1 sentinel keeps the slice attributes out of the
			// Reko element until the user sets a value.
			m_iFirstSlice=-1;									//first slice to be reconstructed
			m_iLastSlice=-1;									//last slice to be reconstructed


			// A value of -1 means no RAM limit was given, and then the UseableRAM attribute is
			// left out.
			m_dUseableRam=-1;									//size of useable RAM
			// This overrides the field initializer's 1.0. I0Value only matters, and is only
			// written, when I0Method is INULL_EXTERNAL.
			m_dI0Value=65535;									//if m_eI0_Method=SET, then this is the I0Value
			m_xPos0=0;											//position in projections to search for I0
			m_yPos0=0;											//--"--
			m_xDelta=5;											//search-window for I0
			m_yDelta=5;											//--"--

			// An empty LUT path keeps the Lut attribute out of the Reko element.
			m_strLut=string.Empty;
		}

		/// <summary>
		/// Creates the instance lazily on the first call, and later calls return the same object.
		/// </summary>
		public static ProjectClass GetInstance()
		{
			// The instance is null on the first call, or after GetNewInstance has cleared it.
			if(m_this==null)
			{
				m_this=new ProjectClass();
			}
			return m_this;
		}

		/// <summary>
		/// Drops the cached instance and builds a new one with default settings. Any caller still
		/// holding the old reference keeps the old object and its values.
		/// </summary>
		public static ProjectClass GetNewInstance()
		{
			// Clearing the field first makes GetInstance take its construction path.
			m_this=null;
			return GetInstance();
		}

		//-----------Methodes of the ICustomClass interface-----------
		public XmlNode GetProjectNode(System.Xml.XmlDocument docParent)
		{
			//retrieve the project node
			XmlNode node;
			// If the document already has a PROJECT element, that element is reused and its
			// attributes are overwritten in place. Otherwise a new element is created, and
			// CreateNode does not insert it into the document, so the caller must attach the
			// returned node.
			if(XLabXmlIOController.CheckChildNodes(docParent,"PROJECT"))
			{node = docParent.SelectSingleNode("PROJECT");}
			else
			{node = docParent.CreateNode(XmlNodeType.Element,"PROJECT",null);}
			// If no node was obtained, the method returns null and writes no attributes, so
			// callers must expect a null result.
			if (node == null) return null;

			//now append the fields
			//BaseDir;
			if(XLabXmlIOController.CheckAttribute(node,"BaseDir")) node.Attributes["BaseDir"].Value = this.BaseDir;
			else node.Attributes.Append(docParent.CreateAttribute("BaseDir")).Value = this.BaseDir;
			//BaseName;
			if(XLabXmlIOController.CheckAttribute(node,"BaseName")) node.Attributes["BaseName"].Value = this.BaseName;
			else node.Attributes.Append(docParent.CreateAttribute("BaseName")).Value = this.BaseName;
			//BaseNameAffix
			if(XLabXmlIOController.CheckAttribute(node,"BaseNameAffix")) node.Attributes["BaseNameAffix"].Value = this.BaseNameAffix;
			else node.Attributes.Append(docParent.CreateAttribute("BaseNameAffix")).Value = this.BaseNameAffix;
			//EMin;
			if(XLabXmlIOController.CheckAttribute(node,"EMin")) node.Attributes["EMin"].Value = System.Xml.XmlConvert.ToString(this.EMin);
			else node.Attributes.Append(docParent.CreateAttribute("EMin")).Value = System.Xml.XmlConvert.ToString(this.EMin);
			//EMax;
			if(XLabXmlIOController.CheckAttribute(node,"EMax")) node.Attributes["EMax"].Value = System.Xml.XmlConvert.ToString(this.EMax);
			else node.Attributes.Append(docParent.CreateAttribute("EMax")).Value = System.Xml.XmlConvert.ToString(this.EMax);
			//EIncrement;
			if(XLabXmlIOController.CheckAttribute(node,"EIncrement")) node.Attributes["EIncrement"].Value = System.Xml.XmlConvert.ToString(this.EIncrement);
			else node.Attributes.Append(docParent.CreateAttribute("EIncrement")).Value = System.Xml.XmlConvert.ToString(this.EIncrement);
			//OutFileImageType
			if(XLabXmlIOController.CheckAttribute(node,"OutFileImageType")) node.Attributes["OutFileImageType"].Value = this.OutFileImageType.ToString();
			else node.Attributes.Append(docParent.CreateAttribute("OutFileImageType")).Value = this.OutFileImageType.ToString();
			//OutFileDataType
			if(XLabXmlIOController.CheckAttribute(node,"OutFileDataType")) node.Attributes["OutFileDataType"].Value = this.OutFileDataType.ToString();
			else node.Attributes.Append(docParent.CreateAttribute("OutFileDataType")).Value = this.OutFileDataType.ToString();
			//QuantumNoiseType;
			if(XLabXmlIOController.CheckAttribute(node,"QuantumNoiseType"))	node.Attributes["QuantumNoiseType"].Value = this.QuantumNoiseType.ToString();
			else node.Attributes.Append(docParent.CreateAttribute("QuantumNoiseType")).Value = this.QuantumNoiseType.ToString();
			//NoiseQuantity;
			if(XLabXmlIOController.CheckAttribute(node,"NoiseQuantity")) node.Attributes["NoiseQuantity"].Value = System.Xml.XmlConvert.ToString(this.NoiseQuantity);
			else node.Attributes.Append(docParent.CreateAttribute("NoiseQuantity")).Value = System.Xml.XmlConvert.ToString(this.NoiseQuantity);
			//BoundingMode;
			if(XLabXmlIOController.CheckAttribute(node,"BoundingMode")) node.Attributes["BoundingMode"].Value = this.BoundingMode.ToString();
			else node.Attributes.Append(docParent.CreateAttribute("BoundingMode")).Value = this.BoundingMode.ToString();
			//DoSim
			if(XLabXmlIOController.CheckAttribute(node,"DoSim")) node.Attributes["DoSim"].Value = System.Xml.XmlConvert.ToString(this.DoSim);
			else node.Attributes.Append(docParent.CreateAttribute("DoSim")).Value = System.Xml.XmlConvert.ToString(this.DoSim);
			//Usable CPU's
			if(XLabXmlIOController.CheckAttribute(node,"CPU")) node.Attributes["CPU"].Value = System.Xml.XmlConvert.ToString(this.CPU);
			else node.Attributes.Append(docParent.CreateAttribute("CPU")).Value = System.Xml.XmlConvert.ToString(this.CPU);
			//DoReko
			if(XLabXmlIOController.CheckAttribute(node,"DoReko")) node.Attributes["DoReko"].Value = System.Xml.XmlConvert.ToString(this.DoReko);
			else node.Attributes.Append(docParent.CreateAttribute("DoReko")).Value = System.Xml.XmlConvert.ToString(this.DoReko);
			//DoLut
			if(XLabXmlIOController.CheckAttribute(node,"DoLut")) node.Attributes["DoLut"].Value = System.Xml.XmlConvert.ToString(this.DoLut);
			else node.Attributes.Append(docParent.CreateAttribute("DoLut")).Value = System.Xml.XmlConvert.ToString(this.DoLut);
			//DoVoxelVolumen
			if(XLabXmlIOController.CheckAttribute(node,"DoVoxelVolume")) node.Attributes["DoVoxelVolume"].Value = System.Xml.XmlConvert.ToString(this.DoVoxelVolume);
			else node.Attributes.Append(docParent.CreateAttribute("DoVoxelVolume")).Value = System.Xml.XmlConvert.ToString(this.DoVoxelVolume);
			//AutoIntensity
			if (XLabXmlIOController.CheckAttribute(node,"AutoIntensity"))
			{
				// True and False are written as the enum name, while Value mode writes only the
				// number. For example, Value with 0.25 gives AutoIntensity="0.25", and
				// SetProjectNode turns any text other than true or false back into Value mode.
				if((AutoIntensity==eAutoIntensity.False)||(AutoIntensity==eAutoIntensity.True))
					node.Attributes["AutoIntensity"].Value =  AutoIntensity.ToString();
				else if(AutoIntensity==eAutoIntensity.Value)
					node.Attributes["AutoIntensity"].Value = System.Xml.XmlConvert.ToString(AutoIntensityValue);
			}
			else
			{
				// Same encoding as above, for the case where the attribute does not exist yet and
				// must be appended.
				if((AutoIntensity==eAutoIntensity.False)||(AutoIntensity==eAutoIntensity.True))
					node.Attributes.Append(docParent.CreateAttribute("AutoIntensity")).Value =  AutoIntensity.ToString();
				else if(AutoIntensity==eAutoIntensity.Value)
					node.Attributes.Append(docParent.CreateAttribute("AutoIntensity")).Value = System.Xml.XmlConvert.ToString(AutoIntensityValue);
			}
			//DoScatterApproximation
            if (this.DoScatterApproximation == true) {
                // The attribute is written only when scatter approximation is on. A false setting
                // adds no attribute, and on load a missing attribute leaves the current value
                // unchanged.
                if (XLabXmlIOController.CheckAttribute(node,"DoScatterApproximation"))
			node.Attributes["DoScatterApproximation"].Value =  System.Xml.XmlConvert.ToString(DoScatterApproximation);
                else
                    node.Attributes.Append(docParent.CreateAttribute("DoScatterApproximation")).Value = System.Xml.XmlConvert.ToString(DoScatterApproximation);
            }
			//ScatterRadiation
			if (XLabXmlIOController.CheckAttribute(node,"ScatterRadiation"))
			node.Attributes["ScatterRadiation"].Value =  ScatterRadiation.ToString();
			else
			node.Attributes.Append(docParent.CreateAttribute("ScatterRadiation")).Value = ScatterRadiation.ToString();

			//EPDLPath
			if (XLabXmlIOController.CheckAttribute(node, "EPDLPath"))
				node.Attributes["EPDLPath"].Value = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "EPDLPath", "");
			else
				node.Attributes.Append(docParent.CreateAttribute("EPDLPath")).Value = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "EPDLPath", "");
			
			//LoggerConfig
			if (XLabXmlIOController.CheckAttribute(node, "LoggerConfig"))
				node.Attributes["LoggerConfig"].Value = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "LoggerPath", "");
			else
				node.Attributes.Append(docParent.CreateAttribute("LoggerConfig")).Value = SettingsController.getInstance().getValue("XLabGUI/GUISettings", "LoggerPath", "");
		
			//one child-node with several user-defined FIELDS used for reconstruction settings
			XmlNode cn;
			// The Reko child is built only when reconstruction is on. Each attribute is left out
			// while it holds its sentinel or default (-1, INULL_HVALUE, false, empty), and on load a
			// missing attribute keeps the current value.
			if(this.DoReko)
			{
				// A new Reko element is created on every call where DoReko is true. It is then
				// appended under the PROJECT node.
				cn = docParent.CreateNode(XmlNodeType.Element,"Reko",null);
				//FirstSlice;
				if(this.FirstSlice!=-1) cn.Attributes.Append(docParent.CreateAttribute("FirstSlice")).Value = System.Xml.XmlConvert.ToString(this.FirstSlice);
				//LastSlice;
				if(this.LastSlice!=-1) cn.Attributes.Append(docParent.CreateAttribute("LastSlice")).Value = System.Xml.XmlConvert.ToString(this.LastSlice);
				//UseableRAM;
				if(this.UsableRAM!=-1) cn.Attributes.Append(docParent.CreateAttribute("UseableRAM")).Value = System.Xml.XmlConvert.ToString(this.UsableRAM);
				//I0Method
				if(this.I0Method!=eI0Method.INULL_HVALUE) cn.Attributes.Append(docParent.CreateAttribute("I0Method")).Value = this.I0Method.ToString();
				//I0Value
				if(this.I0Method==eI0Method.INULL_EXTERNAL) cn.Attributes.Append(docParent.CreateAttribute("I0Value")).Value = System.Xml.XmlConvert.ToString(this.I0Value);
				//xPos
				if(this.I0Method==eI0Method.INULL_USERREGION) cn.Attributes.Append(docParent.CreateAttribute("xPos")).Value = System.Xml.XmlConvert.ToString(this.XPos);
				//yPos
				if(this.I0Method==eI0Method.INULL_USERREGION) cn.Attributes.Append(docParent.CreateAttribute("yPos")).Value = System.Xml.XmlConvert.ToString(this.YPos);
				//xDelta
				if(this.I0Method==eI0Method.INULL_USERREGION) cn.Attributes.Append(docParent.CreateAttribute("xDelta")).Value = System.Xml.XmlConvert.ToString(this.XDelta);
				//yDelta
				if(this.I0Method==eI0Method.INULL_USERREGION) cn.Attributes.Append(docParent.CreateAttribute("yDelta")).Value = System.Xml.XmlConvert.ToString(this.YDelta);
				//Lut
				if(this.Lut!=string.Empty) cn.Attributes.Append(docParent.CreateAttribute("Lut")).Value = this.Lut;
				//CubicVoxel
				if(this.CubicVoxel) cn.Attributes.Append(docParent.CreateAttribute("CubicVoxel")).Value = System.Xml.XmlConvert.ToString(this.CubicVoxel);				
				//reko-settings-node has to be appended
				node.AppendChild(cn);
			}
			// The returned node is the reused PROJECT element, or the new one that the caller
			// still has to attach.
			return node;
		}//method

		
		
		/// <summary>
		/// Each known attribute name, lower-cased, selects one branch that ends with continue, and
		/// unknown names are ignored. When a value cannot be parsed, the current value stays,
		/// except EMin and EMax. A bad EMin falls back to 1.0, which the EMin setter raises to 20,
		/// and a bad EMax falls back to 250.
		/// </summary>
		public void SetProjectNode(XmlNode projectNode)
		{
			//obtain all project-settings from the xml tree
			foreach(XmlAttribute at in projectNode.Attributes)
			{
				//BaseDir
				if(at.Name.ToLower()=="basedir")
				{this.BaseDir = at.Value;continue;}
				//BaseName
				if(at.Name.ToLower()=="basename")
				{this.BaseName = at.Value;continue;}
				//BaseNameAffix
				if(at.Name.ToLower()=="basenameaffix")
				{this.BaseNameAffix = at.Value;continue;}
				//EMin
				if(at.Name.ToLower()=="emin")
				{try{EMin = System.Xml.XmlConvert.ToDouble(at.Value);}catch{EMin = 1.0d;}continue;}
				//EMax
				if(at.Name.ToLower()=="emax")
				{try{EMax = System.Xml.XmlConvert.ToDouble(at.Value);}catch{EMax = 250d;}continue;}
				//EIncrement
				if(at.Name.ToLower()=="eincrement")
				{try{EIncrement = System.Xml.XmlConvert.ToDouble(at.Value);}catch{continue;}continue;}
				//OutFileImageType
				if(at.Name.ToLower()=="outfileimagetype")
				{
					// Matches exact names as written by the enum's ToString, so a value in a
					// different case or an unknown name leaves the image type unchanged.
					switch(at.Value)
					{
						case "IntensityImageBDCorr":OutFileImageType=eOutFileImageType.IntensityImageBDCorr;break;
						case "IntensityImageDCorr":OutFileImageType=eOutFileImageType.IntensityImageDCorr;break;
						case "IntensityImage":OutFileImageType=eOutFileImageType.IntensityImage;break;
						case "LengthImage":OutFileImageType=eOutFileImageType.LengthImage;break;
						case "IZeroImage":OutFileImageType=eOutFileImageType.IZeroImage;break;
						case "IntensityImageBCorr":OutFileImageType=eOutFileImageType.IntensityImageBCorr;break;
						case "NoiseImage":OutFileImageType=eOutFileImageType.NoiseImage;break;
						case "ScatterImage":OutFileImageType=eOutFileImageType.ScatterImage;break;
						case "ScatterImageRel":OutFileImageType=eOutFileImageType.ScatterImageRel;break;
						case "ScatterImageRatio":OutFileImageType=eOutFileImageType.ScatterImageRatio;break;
						case "ElectronicNoiseImage":OutFileImageType=eOutFileImageType.ElectronicNoiseImage;break;
						case "InternalScatterImage":OutFileImageType=eOutFileImageType.InternalScatterImage;break;
						case "DepositeEnergyImage":OutFileImageType=eOutFileImageType.DepositeEnergyImage;break;
						case "AfterglowImage":OutFileImageType=eOutFileImageType.AfterglowImage;break;
						case "MTFDiffImage":OutFileImageType=eOutFileImageType.MTFDiffImage;break;
						default:break;
					}
					continue;
				}
				//OutFileDataType
				if(at.Name.ToLower()=="outfiledatatype")
				{
					// Compared in lower case, so "Float" and "float" both select Float. The
					// OutFileDataType setter already sets the matching wordlength, and the direct
					// assignments in two cases give the same numbers. An unknown type keeps the
					// current setting.
					switch(at.Value.ToLower())
					{
						// Example: "FLOAT" becomes "float" after lower-casing, which gives Float
						// with a wordlength of 32.
						case "float":OutFileDataType=eOutDataType.Float;m_iWordlength = 32;break;
						case "uint16":OutFileDataType=eOutDataType.UInt16;m_iWordlength = 16;break;
						case "uint8":OutFileDataType=eOutDataType.UInt8;break;
						case "uint12":OutFileDataType=eOutDataType.UInt12;break;						
						default:break;
					}
					continue;
				}
				//QuantumNoiseType
				if(at.Name.ToLower()=="quantumnoisetype")
				{
					// Case-sensitive: "Poisson" matches but "poisson" does not, and a value that
					// does not match leaves the noise type as it was.
					switch(at.Value)
					{
						case "none":QuantumNoiseType=eQuantumNoiseType.none;break;
						case "Poisson":QuantumNoiseType=eQuantumNoiseType.Poisson;break;
						case "Gaussian":QuantumNoiseType=eQuantumNoiseType.Gaussian;break;
						default:break;
					}
					continue;
				}
				//NoiseQuantity or NumberOfFrames
				if(at.Name.ToLower()=="numberofframes" || at.Name.ToLower()=="noisequantity")
				{try{NoiseQuantity = System.Xml.XmlConvert.ToDouble(at.Value);}catch{continue;}continue;}
				//BoundingMode
				if(at.Name.ToLower()=="boundingmode")
				{
					// Exactly "Cuboid" or "Sphere" select those modes. Any other text, including
					// an empty value, sets none, so unlike the enum switches above, an unknown
					// value here replaces the current mode.
					try
					{
						if(at.Value=="Cuboid") BoundingMode = eBoundingMode.Cuboid;
						else if(at.Value=="Sphere") BoundingMode = eBoundingMode.Sphere;
						else BoundingMode = eBoundingMode.none;
					}
					catch{continue;}
					continue;
				}
				//AutoIntensity
				if(at.Name.ToLower()=="autointensity")
				{
					try
					{
						// "true" and "false" in any case (the enum names are written) select the
						// flag modes. Any other text is taken as a numeric value and switches the
						// mode to Value.
						if(at.Value.ToLower()=="true") AutoIntensity = eAutoIntensity.True;
						else if (at.Value.ToLower()=="false") AutoIntensity = eAutoIntensity.False;
						else
						{
							// Holds the parsed number before it goes through the
							// AutoIntensityValue setter.
							double xxx;
							// The fallback is a float literal, so the stored value is
							// single-precision 0.1 widened to double. It lies within [0, 1] and
							// passes the setter unchanged.
							try{xxx = System.Xml.XmlConvert.ToDouble(at.Value);}catch{xxx=0.1f;}
							AutoIntensity = eAutoIntensity.Value;
							// The setter stores values inside [0, 1] as given and replaces any
							// other value with 0.1. For example, "0.95" is kept, but "5" ends up
							// as 0.1.
							AutoIntensityValue = xxx;
						}
						// Moves to the next attribute after any of the three AutoIntensity forms.
						continue;
					}
					catch{continue;}
				}
				//DoScatterApproximation
				if(at.Name.ToLower()=="doscatterapproximation")
				{try{DoScatterApproximation = System.Xml.XmlConvert.ToBoolean(at.Value);}catch{continue;}continue;}
				//DoSim
				if(at.Name.ToLower()=="dosim")
				{try{DoSim = System.Xml.XmlConvert.ToBoolean(at.Value);}catch{continue;}continue;}
				//DoReko
				if(at.Name.ToLower()=="doreko")
				{try{DoReko = System.Xml.XmlConvert.ToBoolean(at.Value);}catch{continue;}continue;}
				//DoVoxelVolume
				if(at.Name.ToLower()=="dovoxelvolume")
				{try{DoVoxelVolume = System.Xml.XmlConvert.ToBoolean(at.Value);}catch{continue;}continue;}
				//CPU
				else if (at.Name.ToLower().Trim() == "cpu")
				{ try{CPU = System.Xml.XmlConvert.ToInt32(at.Value);}catch{ continue;}continue; }
				//ScatterRadiation
                else if (at.Name.ToLower() == "scatterradiation") {
                    // Compared in lower case. Both "objectscatter" and "objectscattering" select
                    // ObjectScatter. Each case continues the foreach loop, and an unknown value
                    // keeps the current mode.
                    switch (at.Value.ToLower()) {
                        case "objectscatter": ScatterRadiation = eScatterRadiation.ObjectScatter; continue;
                        case "objectscattering": ScatterRadiation = eScatterRadiation.ObjectScatter; continue;
                        case "none": ScatterRadiation = eScatterRadiation.none; continue;
                        case "ids": ScatterRadiation = eScatterRadiation.IDS; continue;
                        case "both": ScatterRadiation = eScatterRadiation.both; continue;
                        default: continue;
                    }
                } else if (at.Name.ToLower() == "dolut") {
                    // This branch has no try/catch, so a value that XmlConvert.ToBoolean rejects
                    // throws out of SetProjectNode, and the attributes after it are not read.
                    // XmlConvert accepts "true", "false", "1" and "0".
                    this.DoLut = XmlConvert.ToBoolean(at.Value);
                }
			}//foreach

			//if there is a reconstruction node, follow it, too
			XmlNode rn;
			// SelectSingleNode returns only the first Reko child, so any later Reko elements are
			// not read.
			rn = projectNode.SelectSingleNode("Reko");
			// If there is no Reko child, the reconstruction settings keep their current values.
			if(rn!=null)
			{
				// Names are trimmed and lower-cased before matching. A value that fails to parse
				// leaves that setting as it was.
				foreach(XmlAttribute at in rn.Attributes)
				{
					//FirstSlice
					if(at.Name.ToLower().Trim()=="firstslice")
					{try{FirstSlice = XmlConvert.ToInt32(at.Value);}catch(System.Exception){continue;}continue;}
					//LastSlice
					if(at.Name.ToLower().Trim()=="lastslice")
					{try{LastSlice = XmlConvert.ToInt32(at.Value);}catch(System.Exception){continue;}continue;}
					//UseableRAM
					if(at.Name.ToLower().Trim()=="useableram")
					{try{UsableRAM = XmlConvert.ToDouble(at.Value);}catch(System.Exception){continue;}continue;}
					//I0Method
					if(at.Name.ToLower().Trim()=="i0method")
					{
						// The value is normalized so that "INULL_EXTERNAL" and " inull_external "
						// match the same case. The chosen method is stored in the field directly,
						// and continue inside the switch moves the foreach loop on to the next
						// attribute.
						string i0at = at.Value.Trim().ToLower();
						switch(i0at)
						{
							case "inull_external":m_eI0Method = eI0Method.INULL_EXTERNAL;continue;
							case "inull_hvalue":m_eI0Method = eI0Method.INULL_HVALUE;continue;
							case "inull_hregion":m_eI0Method = eI0Method.INULL_HREGION;continue;
							case "inull_userregion":m_eI0Method = eI0Method.INULL_USERREGION;continue;
							default:continue;
						}
					}
					//xPos
					if(at.Name.ToLower().Trim()=="xpos")
					{try{XPos = XmlConvert.ToInt32(at.Value);}catch(System.Exception){continue;}continue;}
					//yPos
					if(at.Name.ToLower().Trim()=="ypos")
					{try{YPos = XmlConvert.ToInt32(at.Value);}catch(System.Exception){continue;}continue;}
					//xDelta
					if(at.Name.ToLower().Trim()=="xdelta")
					{try{XDelta = XmlConvert.ToInt32(at.Value);}catch(System.Exception){continue;}continue;}
					//yDelta
					if(at.Name.ToLower().Trim()=="ydelta")
					{try{YDelta = XmlConvert.ToInt32(at.Value);}catch(System.Exception){continue;}continue;}
					//lut
					if(at.Name.ToLower().Trim()=="lut")
					{Lut = at.Value.Trim();continue;}
					//CubicVoxel
					else if (at.Name.ToLower().Trim()=="cubicvoxel")
					{
						// A value that is not a valid boolean is dropped silently, and CubicVoxel
						// keeps its previous setting.
						try
						{CubicVoxel = System.Xml.XmlConvert.ToBoolean(at.Value);}catch(System.Exception){}
					}
				}//foreach
			}//if
		}//method
		//------End of Methodes of the ICustomClass interface-----------
		
		//---------------------properties---------------------
		
		[System.ComponentModel.Category("Options")]
		[System.ComponentModel.Description("")]
		[System.ComponentModel.DisplayName("Usable CPUs")]
		[System.ComponentModel.Browsable(true)]
		public int CPU
		{
			// A value of -1 is the default, meaning no CPU count was set. The value is stored
			// without a range check.
			get { return m_iUseableCPUs; }
			set { m_iUseableCPUs = value; }
		}

		/// <summary>
		/// Used with BaseNameAffix to build the projection file names.
		/// </summary>
		[System.ComponentModel.DisplayName("Project name")]
		[System.ComponentModel.Description("The name of the project and also of the projection data.")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Path and Project")]
		public string BaseName
		{get{return m_strBaseName;}set{m_strBaseName=value;}}

		
		/// <summary>
		/// The FolderNameEditor attribute makes the property grid open a folder picker for this
		/// string.
		/// </summary>
		[System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DisplayName("Project directory")]
		[System.ComponentModel.Description("In this directory the projection data will be saved.")]
		[System.ComponentModel.Category("Path and Project")]
		public string BaseDir
		{get{return m_strBaseDir;}	set{m_strBaseDir=value;}}
		//----------------------------

		
		[System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Path and Project")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DisplayName("Output directory")]
		public string ProjectionDirectory
		{	get{return m_strProjectionDirectory;}set{m_strProjectionDirectory=value;}	}
		
		
		/// <summary>
		/// Combined as base name + affix + a numbered suffix, so that different affixes keep
		/// projection sets apart in one directory.
		/// </summary>
		[System.ComponentModel.DisplayName("Optional affix")]
		[System.ComponentModel.Description("Specifies an optional affix to the base name, in a way, that several sets of projections can be saved in the project direction in the form: \"base name + base name affix+_xxxx.raw\".")]
		[System.ComponentModel.Category("Path and Project")]
		[System.ComponentModel.Browsable(true)]
		public string BaseNameAffix
		{get{return m_strBaseNameAffix;}set{m_strBaseNameAffix = value;}}
		
		
		
		//--------------SPEKTRUM TAB-------------
		[System.ComponentModel.DisplayName("Minimum energy")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("X-Ray spectrum")]
		[System.ComponentModel.Description("minimum energy sample value (in keV)")]
		public double EMin{get{return m_dEMin;}set{if(value<20)m_dEMin=20;else m_dEMin=value;}}
		
		/// <summary>
		/// EMax accepts any value, unlike the EMin setter, which raises values below 20 to 20.
		/// Neither setter checks EMin against EMax.
		/// </summary>
		[System.ComponentModel.Description("maximum energy sample value (in keV)")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("X-Ray spectrum")]
		[System.ComponentModel.DisplayName("Maximum energy")]
		public double EMax{get{return m_dEMax;}set{m_dEMax=value;}}
		
		/// <summary>
		/// Stored as given. No check for zero or negative steps is done here.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("X-Ray spectrum")]
		[System.ComponentModel.DisplayName("Energy bin")]
		[System.ComponentModel.Description("energy increment ( difference between two sampling points ) (in keV)")]
		public double EIncrement{get{return m_dEIncrement;}set{m_dEIncrement=value;}}
		
		
		/// <summary>
		/// Stored as given. The names of this enum are what SetProjectNode's case-sensitive switch
		/// expects.
		/// </summary>
		[System.ComponentModel.Category("Data type")]
		[System.ComponentModel.Description("Outfile Image-Typ")]
		[System.ComponentModel.DisplayName("Result image type")]
		[System.ComponentModel.Browsable(true)]
		public eOutFileImageType OutFileImageType{get{return m_eOutFileImageType;}set{m_eOutFileImageType = value;}}
		
		
		/// <summary>
		/// Setting the data type also sets the wordlength.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Data type")]
		[System.ComponentModel.Description("Outfile Data-Type")]
		[System.ComponentModel.DisplayName("Image data type")]
		public eOutDataType OutFileDataType
		{
		  // Returns the stored type. Its bit width is kept in m_iWordlength by the setter below.
		  get{return m_eOutFileDataType;}
		  set
		  {
			// Maps each type to its bit width before storing it. A value outside the four known
			// cases is still stored, but the wordlength keeps its previous value.
			switch(value)
			{
				case eOutDataType.Float:m_iWordlength = 32;break;
				case eOutDataType.UInt8:m_iWordlength = 8;break;
				case eOutDataType.UInt16:m_iWordlength = 16;break;
				case eOutDataType.UInt12:m_iWordlength = 12;break;
			}
			m_eOutFileDataType = value;
		  }
		}
		
		
		/// <summary>
		/// Gaussian and Poisson make NoiseQuantity appear in the grid. None hides it.
		/// </summary>
		[System.ComponentModel.Description("Choose the distribution of the quantum noise (gaussian or poisson), or choose no quantum noise.")]
		[System.ComponentModel.DisplayName("Quantum noise")]
		[System.ComponentModel.Category("X-Ray spectrum")]
		[System.ComponentModel.Browsable(true)]
		public eQuantumNoiseType QuantumNoiseType{get{return m_eQuantumNoiseType;}set{m_eQuantumNoiseType = value;}}
		
		
		/// <summary>
		/// SetProjectNode accepts only the exact names "Cuboid" and "Sphere". Anything else loads
		/// as none.
		/// </summary>
		[System.ComponentModel.Category("Options")]
		[System.ComponentModel.DisplayName("Bounding mode")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("")]
		public eBoundingMode BoundingMode{get{return m_eBoundingMode;}set{m_eBoundingMode = value;}}
		
		
		/// <summary>
		/// Values up to 1.0 are read as a noise fraction and larger values as a number of frames to
		/// average. On load, this property takes either a NoiseQuantity or a NumberOfFrames
		/// attribute.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Values between 0.0 and 1.0 correspond to the percentage of noise. Values greater 1.0 correspond to the averaging of the related number of frames.")]
		[System.ComponentModel.DisplayName("Noise quantity")]
		[System.ComponentModel.Category("X-Ray spectrum")]
		public double NoiseQuantity
		{
			get{return m_dNoiseQuantity;}
			set{m_dNoiseQuantity=value;}
		}
		
		
		/// <summary>
		/// Hidden from the grid. It follows the data type instead of being an independent setting.
		/// </summary>
		[System.ComponentModel.DisplayName("Wordlength")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("Data type")]
		[System.ComponentModel.Description("Wordlength")]
		public int Wordlength
		{	
			get{return m_iWordlength;}
			// The assigned value is not used. The setter recomputes the wordlength from the
			// current OutFileDataType, so assigning any number only resynchronizes the two.
			set
			{	
				if(this.m_eOutFileDataType==eOutDataType.UInt8)	{this.m_iWordlength=8;}
				else if(this.m_eOutFileDataType==eOutDataType.UInt12){this.m_iWordlength=12;}
				else if(this.m_eOutFileDataType==eOutDataType.Float){this.m_iWordlength=32;}
				else if(this.m_eOutFileDataType==eOutDataType.UInt16){this.m_iWordlength=16;}
			}}
		
		
		
		/// <summary>
		/// Switching to Value makes AutoIntensityValue appear in the grid and changes how the
		/// attribute is written.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("")]
		[System.ComponentModel.DisplayName("Auto intensity")]
		[System.ComponentModel.Category("Options")]
		public eAutoIntensity AutoIntensity{get{return m_eAutoIntensity;}set{m_eAutoIntensity = value;}}
		
		
		/// <summary>
		/// Only relevant, and only shown, when AutoIntensity is Value.
		/// </summary>
		[System.ComponentModel.Description("Values between 0.0 and 1.0")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DisplayName("Auto intensity value")]
		[System.ComponentModel.Category("Options")]
		public double AutoIntensityValue
		{
			get{return m_dAutoIntensityValue;}
			// 0 and 1 are both accepted. Anything outside that range becomes 0.1, so 1.5 is stored
			// as 0.1 and -0.2 also becomes 0.1.
			set{if((value>=0.0)&&(value<=1))m_dAutoIntensityValue = value;else m_dAutoIntensityValue = 0.1;}
		}
		//-------------END OF Project TAB-------------
		
		
		
		//-------------OPTIONS TAB-------------
		[System.ComponentModel.Category("Simulation settings")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Simulates the Xray-projections and saves them in project directory\\project name\\raw")]
		[System.ComponentModel.DisplayName("Start simulation")]
		public bool DoSim{get{return m_bDoSim;}set{m_bDoSim = value;}}
		
		
		/// <summary>
		/// Gates the Reko child element in GetProjectNode and the reconstruction entries in
		/// PublicProperties.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("Starts reconstruction of the Xray-projections from project directory\\project name\\raw and saves the reconstruction in project directory\\project name\\reko")]
		[System.ComponentModel.DisplayName("Do reconstruction")]
		[System.ComponentModel.Category("Reconstruction settings")]
		public bool DoReko{get{return m_bDoReko;}set{m_bDoReko = value;}}
		
		
		/// <summary>
		/// Written to PROJECT on every save and read back with XmlConvert.ToBoolean.
		/// </summary>
		[System.ComponentModel.Description("Creates voxel volume of the phantom")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Option")]
		[System.ComponentModel.DisplayName("Calculate voxel volume")]
		public bool DoVoxelVolume{get{return m_bDoVoxelVolume;}set{m_bDoVoxelVolume = value;}}
		

		/// <summary>
		/// On load, this value is parsed without a fallback, unlike the other flags.
		/// </summary>
		[System.ComponentModel.Description("DoLut")]
		[System.ComponentModel.Category("Simulation settings")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DisplayName("Apply LUT")]
		public bool DoLut
		{
			get { return m_bDoLut; }
			set{ m_bDoLut = value;	}
		}//DoLut

		
		/// <summary>
		/// Saved only when true.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Options")]
		[System.ComponentModel.DisplayName("Scatter approximation")]
		[System.ComponentModel.Description("DoScatterApproximation")]
		public bool DoScatterApproximation{get{return m_bDoScatterApproximation;}set{m_bDoScatterApproximation = value;}}
		
		
		/// <summary>
		/// Has no Browsable attribute here. It is listed in PublicProperties and always written to
		/// XML.
		/// </summary>
		[System.ComponentModel.DisplayName("Scatter radiation")]
		[System.ComponentModel.Description("Select if scattering processes should be simulated. Possible choices: none, IDS (scattering in the detector), ObjectScatter (scattering in the object) or both")]
		[System.ComponentModel.Category("Options")]
		public eScatterRadiation ScatterRadiation{get{return m_eScatterRadiation;}set{m_eScatterRadiation = value;}}
		
		//--------END OF OPTIONS TAB------------------
		
		//--------Reconstruction Settings TAB------------------
		[System.ComponentModel.Category("Reconstruction settings")]
		[System.ComponentModel.Description("")]
		[System.ComponentModel.DisplayName(" First slice")]
		[System.ComponentModel.Browsable(true)]
		public int FirstSlice{get{return m_iFirstSlice;}set{m_iFirstSlice = value;}}
		
		
		/// <summary>
		/// A value of -1 means not set. Only values other than -1 are written into Reko.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DisplayName(" Last slice")]
		[System.ComponentModel.Description("")]
		[System.ComponentModel.Category("Reconstruction settings")]
		public int LastSlice{get{return m_iLastSlice;}set{m_iLastSlice = value;}}
		
		
		/// <summary>
		/// A value of -1 means not set, so it is left out of Reko. Other values are written with
		/// XmlConvert as a double.
		/// </summary>
		[System.ComponentModel.DisplayName("Usable RAM")]
		[System.ComponentModel.Description("")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Reconstruction settings")]
		public double UsableRAM{get{return m_dUseableRam;}set{m_dUseableRam = value;}}
		
		
		/// <summary>
		/// INULL_USERREGION shows and saves XPos, YPos, XDelta and YDelta. INULL_EXTERNAL shows and
		/// saves I0Value. The other methods use neither group.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DisplayName(" I0 method")]
		[System.ComponentModel.Category("Reconstruction settings / I0")]
		[System.ComponentModel.Description("")]
		public eI0Method I0Method{get{return m_eI0Method;}	set{m_eI0Method = value;}}
		
		
		/// <summary>
		/// Saved and shown only when I0Method is INULL_EXTERNAL.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Category("Reconstruction settings / I0")]
		[System.ComponentModel.DisplayName("I0 value")]
		[System.ComponentModel.Description("")]
		public double I0Value{get{return m_dI0Value;}set{m_dI0Value = value;}}
		
		
		/// <summary>
		/// Along with YPos, XDelta and YDelta, saved and shown only for INULL_USERREGION.
		/// </summary>
		[System.ComponentModel.Category("Reconstruction settings / I0")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DisplayName("I0 position X")]
		[System.ComponentModel.Description("")]
		public int XPos{get{return m_xPos0;}set{m_xPos0 = value;}}
		
		
		[System.ComponentModel.Category("Reconstruction settings / I0")]
		[System.ComponentModel.Description("")]
		[System.ComponentModel.DisplayName("I0 position Y")]
		[System.ComponentModel.Browsable(true)]
		public int YPos{get{return m_yPos0;}set{m_yPos0 = value;}}
		
		
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DisplayName("I0 delta X")]
		[System.ComponentModel.Description("")]
		[System.ComponentModel.Category("Reconstruction settings / I0")]
		public int XDelta{get{return m_xDelta;}set{m_xDelta = value;}}
		
		
		[System.ComponentModel.DisplayName("I0 delta Y")]
		[System.ComponentModel.Category("Reconstruction settings / I0")]
		[System.ComponentModel.Description("")]
		[System.ComponentModel.Browsable(true)]
		public int YDelta{get{return m_yDelta;}set{m_yDelta = value;}}
		
		
		/// <summary>
		/// Written into Reko only when not empty. On load, surrounding whitespace is trimmed.
		/// </summary>
		[System.ComponentModel.Description("")]
		[System.ComponentModel.Category("IRA")]
		[System.ComponentModel.DisplayName("LUT file path")]
		[System.ComponentModel.Browsable(true)]
		public string Lut{get{return m_strLut;}	set{m_strLut = value;}}
		
		
		/// <summary>
		/// Written into Reko only when true, so a false value is stored by leaving the attribute
		/// out.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.Description("")]
		[System.ComponentModel.DisplayName("Cubic voxel")]
		[System.ComponentModel.Category("Reconstruction settings")]
		public bool CubicVoxel{get{return m_bCubicVoxel;}set{m_bCubicVoxel = value;}}
		
		//properties wich will appear in properties browser
		public PropertyList PublicProperties
		{
			// Builds a new list on each read, so the grid reflects the current switches. Changing
			// AutoIntensity, QuantumNoiseType, DoReko or I0Method changes the entries on the next
			// read.
			get
			{
				// Entries appear in the order they are added.
				PropertyList ll = new PropertyList();
				ll.Add(new Property("BaseName"));
				ll.Add(new Property("CPU"));
				ll.Add(new Property("BaseDir"));
				ll.Add(new Property("BaseNameAffix"));
				ll.Add(new Property("ScatterRadiation"));
				ll.Add(new Property("DoReko"));
				ll.Add(new Property("BoundingMode"));
				ll.Add(new Property("DoSim"));
				ll.Add(new Property("DoLut"));
				ll.Add(new Property("DoVoxelVolume"));
				ll.Add(new Property("OutFileDataType"));
				ll.Add(new Property("EIncrement"));
				ll.Add(new Property("OutFileImageType"));
				ll.Add(new Property("EMax"));
				ll.Add(new Property("EMin"));
				ll.Add(new Property("QuantumNoiseType"));
				
				ll.Add(new Property("AutoIntensity"));
				ll.Add(new Property("DoScatterApproximation"));
				
				// The numeric value is hidden unless AutoIntensity is in Value mode.
				if(this.AutoIntensity==eAutoIntensity.Value)
					ll.Add(new Property("AutoIntensityValue"));
				// Hidden when QuantumNoiseType is none.
				if(this.QuantumNoiseType==eQuantumNoiseType.Gaussian || this.QuantumNoiseType==eQuantumNoiseType.Poisson)
					ll.Add(new Property("NoiseQuantity"));
				
				// The reconstruction entries are listed only while DoReko is true, matching when
				// GetProjectNode writes the Reko element.
				if(DoReko==true)
				{
					ll.Add(new Property("FirstSlice"));
					ll.Add(new Property("LastSlice"));
					ll.Add(new Property("UsableRAM"));
					ll.Add(new Property("CPU"));
					ll.Add(new Property("I0Method"));
					// Picks the I0 entries to show: the four region values for INULL_USERREGION,
					// I0Value for INULL_EXTERNAL, and none for the other methods.
					if(I0Method==eI0Method.INULL_USERREGION)
					{
						ll.Add(new Property("XPos"));
						ll.Add(new Property("YPos"));
						ll.Add(new Property("XDelta"));
						ll.Add(new Property("YDelta"));
					}
					else if(I0Method==eI0Method.INULL_EXTERNAL)
					{
						ll.Add(new Property("I0Value"));
					}
					// The LUT path and cubic-voxel flag are shown whenever reconstruction is on,
					// whatever the I0 method.
					ll.Add(new Property("Lut"));
					ll.Add(new Property("CubicVoxel"));
				}
				return ll;
			}
		}
		
	}//end of class
}//namespace
