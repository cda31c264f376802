/*
 * Holds one shared object-scatter material: the MaterialClass data plus two integers,
 * CombinedLength and CombinedDetector, and a tree node reference. Callers reach it only through
 * GetInstance, so every caller works on the same object. It redeclares the base properties and
 * methods, which are not virtual, and so marks Density as not browsable. It also writes and reads
 * a different XML shape: an ObjectScatter element carrying the two integers, with a
 * ScatterMaterial child that holds the Name and the Component elements. Its SetMaterialNode clears
 * the components before reading and records in m_bIsOk whether every numeric attribute parsed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.ComponentModel;

namespace XLabGUI
{
    class ObjectScatterMaterialClass : MaterialClass
    {
        /// <summary>
        /// Null until the first call to GetInstance; after that it holds the one instance for the
        /// rest of the process.
        /// </summary>
        static private ObjectScatterMaterialClass m_this;
        protected int m_iCombinedLength;
        protected int m_iCombinedDetector;

        /// <summary>
        /// The base constructor has already run Init, so this call replaces the list a second time
        /// and leaves the same empty state.
        /// </summary>
        protected ObjectScatterMaterialClass( )
        {
            Init( );
        }

        /// <summary>
        /// The first call creates the instance, and later calls return that same object with
        /// whatever state earlier callers left in it.
        /// </summary>
        static public ObjectScatterMaterialClass GetInstance( )
        {
            if( m_this == null )
            {
                m_this = new ObjectScatterMaterialClass( );
            }

            return m_this;
        }

        #region Get/Set-Functions

        [Editor( typeof( PGFileEditor ), typeof( UITypeEditor ) ), Category( "Options" ), Description( "string with the chemical formula of the material composition (e.g.: 'H2O')" ), Browsable( true )]
        public string MaterialName
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        [Category( "Options" ), Description( "density of the material ( in g/cm³)" ), Browsable( false )]
        public double Density
        {
            get
            {
                return m_dDensity;
            }
            set
            {
                m_dDensity = value;
            }
        }

        [Category( "Options" ), Description( "list of material components" ), Browsable( false )]
        public List<MaterialComponent> Components
        {
            get
            {
                return m_MatComponents;
            }
            set
            {
                m_MatComponents = value;
            }

        }

        [Category( "Options" ), Browsable( true )]
        public int CombinedLength
        {
            get
            {
                return m_iCombinedLength;
            }
            set
            {
                m_iCombinedLength = value;
            }
        }

        [Category( "Options" ), Browsable( true )]
        public int CombinedDetector
        {
            get
            {
                return m_iCombinedDetector;
            }
            set
            {
                m_iCombinedDetector = value;
            }
        }

        #endregion Get/Set-Functions

        #region Component-Functions

        /// <summary>
        /// These hide the base methods rather than override them, so a call through a MaterialClass
        /// reference runs the base version instead.
        /// </summary>
        public void AddComponent( MaterialComponent comp )
        {
            m_MatComponents.Add( comp );
        }

        public void SetComponent( string str, double frac )
        {
            MaterialComponent Comp = new MaterialComponent( str, frac );

            m_MatComponents.Add( Comp );
        }

        public void DeleteComponent( MaterialComponent comp )
        {
            m_MatComponents.Remove( comp );
        }

        public void DeleteComponentAt( int i )
        {
            m_MatComponents.RemoveAt( i );
        }

        /// <summary>
        /// RemoveRange(0, Count) empties the whole list; an already empty list is skipped, and any
        /// exception is swallowed, so the call never throws.
        /// </summary>
        public void DeleteAllComponents( )
        {
            if( m_MatComponents.Count > 0 )
            {
                try
                {
                    m_MatComponents.RemoveRange( 0, m_MatComponents.Count );
                }
                catch( Exception e ){ }
            }
        }

        #endregion Component-Functions

        #region Serialization-Functions

        /// <summary>
        /// Keeps Density, CombinedLength and CombinedDetector.
        /// </summary>
        public void Clear( )
        {
            m_MatComponents.Clear( );
            m_strName = "";
        }

        /// <summary>
        /// Stores the reference in the inherited m_myNode field; the XML methods here neither write
        /// nor read it.
        /// </summary>
        [Browsable( false )]
        public TreeNode MyNode
        {
            get
            {
                return m_myNode;
            }

            set
            {
                m_myNode = value;
            }
        }

        /// <summary>
        /// Density is not written here, so it is lost in a round trip through this method and
        /// SetMaterialNode.
        /// </summary>
        public void GetMaterialNode( XmlDocument doc, XmlNode parent )
        {
            // Create ObjectScatter-Node
            XmlNode objsc = doc.CreateElement( "ObjectScatter" );

            // Set CombinedLength-Attribute
            XmlAttribute objsc_Combined_Length = doc.CreateAttribute( "CombinedLength" );
            objsc_Combined_Length.Value = CombinedLength.ToString( );
            objsc.Attributes.Append( objsc_Combined_Length );

            // Set CombinedDetector-Attribute
            XmlAttribute objsc_Combined_Dectector = doc.CreateAttribute( "CombinedDetector" );
            objsc_Combined_Dectector.Value = CombinedDetector.ToString( );
            objsc.Attributes.Append( objsc_Combined_Dectector );

            // Craete ObjectScatterMat-Node
            XmlNode objscmat = doc.CreateElement( "ScatterMaterial" );
            // The ScatterMaterial node is attached before it is filled; later appends still reach
            // it because the node is held by reference.
            objsc.AppendChild( objscmat );

            // Set ObjectScatterMat-Attribute
            XmlAttribute scobj = doc.CreateAttribute( "Name" );
            scobj.Value = MaterialName;
            objscmat.Attributes.Append( scobj );

            XmlNode comp;
            XmlAttribute elm;
            XmlAttribute frac;

            // Create and set Component-Nodes
            foreach( MaterialComponent Comp in Components )
            {
                // Create Component-Node
                comp = doc.CreateElement( "Component" );

                // Create Element-Attribute
                elm = doc.CreateAttribute( "Element" );
                elm.Value = Comp.Element;
                comp.Attributes.Append( elm );

                // Create Fraction-Attribute
                frac = doc.CreateAttribute( @"Fraction" );
                frac.Value = System.Xml.XmlConvert.ToString( Comp.Fraction );
                comp.Attributes.Append( frac );

                objscmat.AppendChild( comp );
            }

            parent.AppendChild( objsc );

            return;
        }

        /// <summary>
        /// Reads Name, Density, CombinedLength, CombinedDetector and the child components of the
        /// given node; the material of an ObjectScatter node stands in its ScatterMaterial child.
        /// The components read replace those present.
        /// </summary>
        public void SetMaterialNode( XmlNode childNode )
        {
            // Starts true, and any attribute that fails to parse sets it to false for the caller
            // to inspect.
            m_bIsOk = true;
            // Clearing first makes a read replace the old components instead of adding to them.
            DeleteAllComponents( );

            if( childNode.HasChildNodes )
            {
                foreach( XmlNode child in childNode.ChildNodes )
                {
                    if( child.Name == "ScatterMaterial" )
                    {
                        // The nested call runs the whole method on ScatterMaterial: it resets
                        // m_bIsOk to true, clears the list, reads the Component children, and
                        // takes Name from that child. The outer call then reads the ObjectScatter
                        // attributes. For example, an ObjectScatter element with
                        // CombinedLength="3" and CombinedDetector="1" whose ScatterMaterial child
                        // is named H2O and holds two Components gives MaterialName H2O, those two
                        // components, CombinedLength 3 and CombinedDetector 1.
                        SetMaterialNode( child );
                        continue;
                    }
                    MaterialComponent Comp = new MaterialComponent( );

                    foreach( XmlAttribute attr in child.Attributes )
                    {
                        if( attr.Name == "Element" )
                        {
                            Comp.Element = attr.Value;
                        }
                        else if( attr.Name == "Fraction" )
                        {
                            try
                            {
                                Comp.Fraction = System.Xml.XmlConvert.ToDouble( attr.Value );
                            }
                            catch( Exception ex )
                            {
                                // A bad Fraction falls back to 0.1 like the base class does, but
                                // here it also marks the read as not fully OK.
                                Comp.Fraction = 0.1d;
                                m_bIsOk = false;
                            }
                        }
                    }

                    AddComponent( Comp );
                }
            }

            foreach( XmlAttribute attr in childNode.Attributes )
            {
                if( attr.Name == "Name" )
                {
                    MaterialName = attr.Value;
                }
                else if( attr.Name == "CombinedLength" || attr.Name == "CombinedDetector" )
                {
                    try
                    {
                        int iValue = System.Xml.XmlConvert.ToInt32( attr.Value );
                        // One integer parse serves both attribute names, and the name decides
                        // which property receives the value.
                        if( attr.Name == "CombinedLength" ) CombinedLength = iValue; else CombinedDetector = iValue;
                    }
                    catch( Exception )
                    {
                        // On a parse failure the property keeps its previous value.
                        m_bIsOk = false;
                    }
                }
                else if( attr.Name == "Density" )
                {
                    try
                    {
                        Density = System.Xml.XmlConvert.ToDouble( attr.Value );
                    }
                    catch( Exception ex )
                    {
                        // A bad density is reset to 0 and flagged.
                        Density = 0d;
                        m_bIsOk = false;
                    }
                }
            }
        }

        /// <summary>
        /// Resets name, density and components but leaves CombinedLength and CombinedDetector
        /// unchanged.
        /// </summary>
        public void SetValueDefault( )
        {
            MaterialName = "";
            Density = 0;
            DeleteAllComponents( );
        }

        #endregion Serialization-Functions
    }
}
