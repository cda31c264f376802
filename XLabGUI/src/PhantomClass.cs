using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;




namespace XLabGUI
{
		/// <summary>
		/// Fasade für Phantomklasse
		/// </summary>
		internal class PhantomClass
	  {
		/// <summary>
		/// Shared instance. GetNewInstance replaces it, but references obtained earlier keep
		/// pointing to the old object.
		/// </summary>
		private static PhantomClass m_this;
		
		//eigene Attribute purpose_intro
		private String m_strName;
		private double m_dRotX;
		private double m_dRotY;
		private double m_dRotZ;
		private double m_dTranslX;
		private double m_dTranslZ;
		private double m_dTranslY;
		protected float m_fAxisFactor;
		#region Absorber list
		//Absorber-Liste
		private List<AbsorberClass> m_lstAbsorber;
		#endregion
		//for the treeview
		private TreeNode m_MyNode;
		//Streukorper-Aufgabe
		private ObjectScatterMaterialClass m_objScatterMat;

		//set value for Abort while reading in file
		private bool m_bIsOK;

		/// <summary>
		/// Konstruktor für den PhantomClass.
		/// Initialisierung der Attribute
		/// </summary>
		///<param> NONE </param>
		protected PhantomClass()
		{
			Init();
		}//end of constructor			
		
		/// <summary>
		/// Initialisierung der Attribute
		/// </summary>
		///<param> NONE </param>
		///<returns> VOID </returns>
		private void Init()
		{
			m_strName	 = String.Empty;
			m_dTranslZ	= 0; 
			m_dTranslY	= 0; 
			m_dTranslX	= 0; 
			m_dRotZ		= 0;
			m_dRotY		= 0; 
			m_dRotX		= 0;

			m_lstAbsorber = new List<AbsorberClass>();

			m_bIsOK = true;
			// Streukorper-Aufgabe
			m_objScatterMat = null;
			// read in application settings 
			m_fAxisFactor = XLabGUI.ProgramSettings.GetInstance().AxisFactor;
		}//end of Init

		/// <summary>
		/// This Methode returns m_this (PhantomClass)
		/// </summary>
		///<param> NONE </param>
		public static PhantomClass GetInstance()
		{
			if (m_this == null)
			{
				m_this = new PhantomClass();
			}

			return m_this;
		}//end of GetInstance

		/// <summary>
		/// The new instance starts with an empty absorber list and no scatter material; the old
		/// instance is not reset.
		/// </summary>
		public static PhantomClass GetNewInstance()
		{
			// discard old instance
			m_this = null;
			// call GetInstance to avoid potential null pointer
			return GetInstance();
		}
		/// <summary>
		/// This Methode passes the phantom rotation and translation to every absorber
		/// </summary>
		///<param> NONE </param>
		///<returns>VOID</returns>
		public void setParentTransformation()
		{
			// Values are narrowed from double to float. For example, RotX 90 and TranslZ 12.5 give
			// rot (90,0,0) and transl (0,0,12.5) for every absorber. Rotation is in degrees per
			// the property descriptions.
			MultiViewerNETControl.Vector3f rot;
			rot.x = (float)this.m_dRotX;
			rot.y = (float)this.m_dRotY;
			rot.z = (float)this.m_dRotZ;
			MultiViewerNETControl.Vector3f transl;
			transl.x = (float)this.m_dTranslX;
			transl.y = (float)this.m_dTranslY;
			transl.z = (float)this.m_dTranslZ;
			foreach (AbsorberClass elem in m_lstAbsorber)
			{
				elem.setParentTransformation(rot, transl);
			}
		}//end setParentTransformation

		#region
		/// <summary>
		/// Name
		/// </summary>
		[Browsable(false)]
        [Category("Name")]
        [DisplayName("Phantom name")]
		[Description("Phantom Name")]
        public String Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}//end Name
        #endregion
		#region Rotation
		/// <summary>
		/// Rotation around x-axis - getter and setter of m_dRotX
		/// </summary>
		[Description("Rotation around x-axis in degrees.")]
		[Browsable(true)]
        [Category("Rotation")]
        [DisplayName("Rotation X")]
        public double RotX
	   {
		   get{ return m_dRotX; 
		   }
		   set
		   {	
				// Every setter passes the whole transformation to all absorbers, so setting all
				// six values walks the list six times.
				m_dRotX = value;
                //rotate the phantom absorbers
                setParentTransformation();
            }
		}
		/// <summary>
		/// Rotation around y-axis - getter and setter of m_dRotY
		/// </summary>
       [Description("Rotation around y-axis in degrees.")]
       [Browsable(true)]
       [Category("Rotation")]
       [DisplayName("Rotation Y")]
	   	public double RotY
	   {
		   get{ return m_dRotY; 
		   }
		   set
		   {	
				m_dRotY = value;
				//rotate the phantom absorbers
				setParentTransformation();
            }
		}

		/// <summary>
		/// Rotation around z-axis - getter and setter of m_dRotZ
		/// </summary>
		[Description("Rotation around z-axis in degrees.")]
		[Browsable(true)]
        [Category("Rotation")]
        [DisplayName("Rotation Z")]
        public double RotZ
	   {
		   get{ return m_dRotZ; 
		   }
		   set
		   {
				m_dRotZ = value;
                //Rotate the phantom absorbers
                setParentTransformation();
            }
		}
		#endregion
		#region Translation
		/// <summary>
		/// The phantom movement in x-direction
		/// </summary>
		[Description("translation in x-direction")]
		[Browsable(true)]
        [Category("Translation")]
        [DisplayName("Translation X")]
        public double TranslX
	   {
		   get{ return m_dTranslX; 
		   }
		   set
		   {   
                m_dTranslX = value;
                //move the phantom absorbers
                setParentTransformation();
			    
		   }
		}
		/// <summary>
		/// The phantom movement in y-direction
		/// </summary>
       [Description("translation in x-direction")]
       [Browsable(true)]
       [Category("Translation")]
       [DisplayName("Translation Y")]
	   	public double TranslY
	   {
		   get{ return m_dTranslY; 
		   }
		   set
		   {   
                m_dTranslY = value;
			    //move the phantom absorbers
			    setParentTransformation();
            }
		}
		/// <summary>
		/// The phantom movement in z-direction
		/// </summary>
		[Description("translation in x-direction")]
		[Browsable(true)]
        [Category("Translation")]
        [DisplayName("Translation Z")]
        public double TranslZ
	   {
		   get{ return m_dTranslZ; 
		   }
		   set
		   {   
                m_dTranslZ = value;
                //move the phantom absorbers
                setParentTransformation();
			    
            }
		}
		#endregion

		/// <summary>
		/// This Methode adds an absorber to the absorber-list
		/// </summary>
		///<param>A absorber</param>
		///<returns>VOID</returns>
		public void AddAbsorber(AbsorberClass abs)
		{
			// There is no duplicate check; the same absorber can be added twice.
			this.m_lstAbsorber.Add(abs);
		}//end AddAbsorber

		/// <summary>
		/// This Methode deletes an absorber from the absorber-list
		/// </summary>
		///<param>A absorber</param>
		///<returns>VOID</returns>
		public void DeleteAbsorber(AbsorberClass abs)
		{
			// Removes only the first matching entry, and does nothing if abs is not in the list.
			this.m_lstAbsorber.Remove(abs);
		}//end DeleteAbsorber

		 /// <summary>
        /// This Methode writes the phantom node into the project document
        /// </summary>
        /// <param name="docParent">The project document</param>
        /// <returns>VOID</returns>
		public void GetPhantomNode(XmlDocument docParent)
		{
            // Without a PROJECT node nothing is written, not even the Phantom element.
            if (!XLabXmlIOController.CheckChildNodes(docParent, "PROJECT"))
            {
                return;
            }
			XmlNode node = docParent.SelectSingleNode("PROJECT");		
            XmlNode NewNode = docParent.CreateNode(XmlNodeType.Element, "Phantom", null);
            node.AppendChild(NewNode);

			if (NewNode != null)
			{
				// Zero values are not written; on reading, a missing attribute keeps whatever the
				// field holds.
				if (this.RotX != 0)
				{
					XmlAttribute _RotX = NewNode.Attributes.Append(docParent.CreateAttribute("RotX"));
					_RotX.Value = System.Xml.XmlConvert.ToString(this.RotX);
				}
				if (this.RotY != 0)
				{
					XmlAttribute _RotY = NewNode.Attributes.Append(docParent.CreateAttribute("RotY"));
					_RotY.Value = System.Xml.XmlConvert.ToString(this.RotY);
				}
				if (this.RotZ != 0)
				{
					XmlAttribute _RotZ = NewNode.Attributes.Append(docParent.CreateAttribute("RotZ"));
					_RotZ.Value = System.Xml.XmlConvert.ToString(this.RotZ);
				}
				if (this.TranslX != 0)
				{
					XmlAttribute _TranslX = NewNode.Attributes.Append(docParent.CreateAttribute("TranslX"));
					_TranslX.Value = System.Xml.XmlConvert.ToString(this.TranslX);
				}
				if (this.TranslY != 0)
				{
					XmlAttribute _TranslY = NewNode.Attributes.Append(docParent.CreateAttribute("TranslY"));
					_TranslY.Value = System.Xml.XmlConvert.ToString(this.TranslY);
				}
				if (this.TranslZ != 0)
				{
					XmlAttribute _TranslZ = NewNode.Attributes.Append(docParent.CreateAttribute("TranslZ"));
					_TranslZ.Value = System.Xml.XmlConvert.ToString(this.TranslZ);
				}
               
				// first create absorbers with stl needed for ScatterMaterial handling
				foreach( AbsorberClass absorber in m_lstAbsorber )
				{
					if (absorber.HasSTL())
					{
						absorber.GetAbsorberNode(docParent);
					}
				}
               // create other absorbers
				foreach( AbsorberClass absorber in m_lstAbsorber )
				{
					if (!absorber.HasSTL())
					{
						absorber.GetAbsorberNode(docParent);
					}
				}
				// Written under PROJECT rather than under Phantom, which is where SetPhantomNode
				// looks for it.
				if (m_objScatterMat != null)
				{
					m_objScatterMat.GetMaterialNode(docParent, node);
				}
			}
		}//end GetPhantomNode
		
		/// <summary>
		/// This Methode reads the phantom and its absorbers from a node
		/// </summary>
		///<param> A node of phantom</param>
		///<returns>VOID</returns>
		public void SetPhantomNode(XmlDocument doc, XmlNode node)
		{
			#region
			// Only attributes that are present are applied. GetPhantomNode leaves out zero values,
			// so a reset (Init or SetDefaultValue) must come first for those to read as 0. Each
			// setter pushes the transformation only to the absorbers already in the list; those read
			// below get it once they are all in.
			foreach (XmlAttribute attr in node.Attributes)
			{
				if (attr.Name == "RotX")
				{
					try
					{
						RotX = System.Xml.XmlConvert.ToDouble(attr.Value);
					}
					catch (Exception )
					{
						// A value XmlConvert cannot parse becomes 0 and clears m_bIsOK, and
						// reading goes on with the next attribute.
						RotX = 0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "RotY")
				{
					try
					{
						RotY = System.Xml.XmlConvert.ToDouble(attr.Value);
					}
					catch (Exception )
					{
						RotY = 0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "RotZ")
				{
					try
					{
						RotZ = System.Xml.XmlConvert.ToDouble(attr.Value);
					}
					catch (Exception )
					{
						RotZ = 0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "TranslX")
				{
					try
					{
						TranslX = System.Xml.XmlConvert.ToDouble(attr.Value);
					}
					catch (Exception )
					{
						TranslX = 0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "TranslY")
				{
					try
					{
						TranslY = System.Xml.XmlConvert.ToDouble(attr.Value);
					}
					catch (Exception )
					{
						TranslY = 0;
						m_bIsOK = false;
					}
				}
				if (attr.Name == "TranslZ")
				{
					try
					{
						TranslZ = System.Xml.XmlConvert.ToDouble(attr.Value);
					}
					catch (Exception )
					{
						TranslZ = 0;
						m_bIsOK = false;
					}
				}
			}

			// Each absorber gets its tree node and context menu before SetAbsorberNode reads it.
			// It is then added under MyNode, which must be set beforehand.
			foreach (XmlNode cn in node.ChildNodes)
			{
				#region Absorber
				if (cn.Name == "AbsorberImpl")
				{
					AbsorberClass abs = new AbsorberClass();
					//MyNode
					TreeNode Node = new TreeNode("Absorber");
					Node.Name = "absorber";
					Node.Tag = abs;
					Node.ContextMenuStrip = ContextMenuMaker.GetInstance().AbsorberContextMenu;
					abs.MyNode = Node;

					abs.SetAbsorberNode(cn);
					AddAbsorber(abs);
					this.MyNode.Nodes.Add(Node);	
				}
				#endregion
			}
            
			setParentTransformation();
			//Streukorper-Aufgabe
			XmlNode docnode = node.ParentNode;
			// The scatter material is written as a child of PROJECT, next to Phantom, so it is
			// looked up among the siblings of the phantom node. Both element names are accepted.
			// Its tree node goes under the parent of MyNode, so MyNode must already sit in the
			// tree.
			foreach (XmlNode cn in docnode.ChildNodes)
			{
				if (cn.Name == "ObjectScatterMaterial"||cn.Name == "ObjectScatter")
				{
					m_objScatterMat = ObjectScatterMaterialClass.GetInstance();
					m_objScatterMat.SetMaterialNode(cn);
					TreeNode Node = new TreeNode("Object scatter");
					Node.Name = "objectscatter";
					Node.ContextMenuStrip = ContextMenuMaker.GetInstance().ObjectScatterMaterial;
					this.MyNode.Parent.Nodes.Add(Node);
				}
			}	
		}//end SetPhantomNode

		#endregion
		#region
		/// <summary>
		/// getter/setter of m_treenode
		/// </summary>
		[Browsable(false)]
		public TreeNode MyNode
		{
			get { return m_MyNode; }
			set { m_MyNode = value; }
		}//end MyNode
		#endregion

		// Streukorper-Aufgabe - set and get ObjectScatterMaterial
		public void SetObjectScatterMaterial()
		{
			// Takes the object from ObjectScatterMaterialClass.GetInstance rather than creating
			// one.
			m_objScatterMat = ObjectScatterMaterialClass.GetInstance();
		}
		public void DeleteObjectScatter()
		{
			// Requires a material to be set, since m_objScatterMat is null otherwise. This clears
			// the material's contents, while SetDefaultValue only drops the reference.
			m_objScatterMat.DeleteAllComponents();
			m_objScatterMat.MaterialName = "";
			m_objScatterMat.Density = 0;
			m_objScatterMat = null;
		}
		public ObjectScatterMaterialClass GetObjectScatterMaterial()
		{
			return m_objScatterMat;
		}
		//end

		/// <summary>
		/// This Methode set the default values that to new project or cancel
		/// </summary>
		/// <remarks>
		/// It is important for if we start opening a project inside a application that data isn't breakout with a other project.
		/// Every image, absorber and phantom has his own container and every phantom has a list of absorbers
		/// Every absorber has an image, a node, a boolean list, a materialclass and operator for the container
		/// Materialclass describing a material absorber consists with physical properties
		/// </remarks>
		///<param></param>
		///<returns>VOID</returns>
		public void SetDefaultValue()
		{
			// Each absorber's tree node and the CSG nodes of its compositions are removed from the
			// views before the list is dropped, so the next project does not show them. This
			// requires every absorber to have MyNode set.
			foreach( AbsorberClass absorber in m_lstAbsorber )
			{ 
				// remove MyNode from Treevies
				absorber.MyNode.Remove();
				// Remove Image from MultiMultiView
				foreach (CompositionClass comptmp in absorber.Composition)
				{
					XLabGUI.MultiMultiView.MultiMultiView.GetInstance().Remove(comptmp.CSGNodeRef);
				 }
			}
			m_lstAbsorber.Clear();
			m_lstAbsorber = null;

			// The axis factor is not re-read here; only a new instance reads it from the settings.
			m_strName = String.Empty;
			m_dTranslZ = 0;
			m_dTranslY = 0; 
			m_dTranslX = 0;
			m_dRotZ = 0; 
			m_dRotY = 0; 
			m_dRotX = 0;
			m_lstAbsorber = new List<AbsorberClass>();

			m_bIsOK = true;
			// Streukorper-Aufgabe
			m_objScatterMat = null;
			
		}//end SetDefaultValue()

		#region
		/// <summary>
		/// getter of AbsorberList
		/// </summary>
		[Browsable(false)]
		public List<AbsorberClass> AbsorberList
		{
			// Returns the live list, so changes made by callers bypass AddAbsorber and
			// DeleteAbsorber. SetDefaultValue replaces the list, so a reference kept from before
			// no longer reflects the phantom.
			get { return m_lstAbsorber; }
		}//end AbsorberList
		#endregion
	}//end class PhantomClass
}//end namespace
