/*
 * Holds a material as a name, a density and a list of element/fraction components, shown in a
 * property grid through the attributes on its properties. GetMaterialNode writes this state as a
 * Material element with one Component child per list entry. SetMaterialNode reads such an element
 * back and appends the components it finds to the list already held. A caller that wants a read to
 * replace the old content must first call Clear, DeleteAllComponents or SetValueDefault.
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
    public class MaterialClass : IMaterial
    {
        protected string m_strName;
        protected double m_dDensity;
        protected List<MaterialComponent> m_MatComponents;
        /// <summary>
        /// This file does not read or write m_myNode or m_bIsOk; ObjectScatterMaterialClass sets
        /// them.
        /// </summary>
        protected TreeNode m_myNode;
        protected bool m_bIsOk;

        public MaterialClass( )
        {
            Init( );
        }

        /// <summary>
        /// Gives a fresh empty list rather than clearing the old one, so a list obtained earlier
        /// through Components no longer sees later changes.
        /// </summary>
        protected void Init( )
        {
            m_dDensity = 0;
            m_strName = string.Empty;
            m_MatComponents = new List<MaterialComponent>( );
        }

        #region Get/Set-Functions

        /// <summary>
        /// The Editor attribute makes the property grid open PGFileEditor to edit this value
        /// instead of using the plain text cell.
        /// </summary>
        [Description( "String with the chemical formula of the material composition (e.g.: 'Al' or 'H2O')" ), Category( "Options" ), Browsable( true ), Editor( typeof( PGFileEditor ), typeof( UITypeEditor ) )]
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

        [Browsable( true ), Category( "Options" ), Description( "Density of the material (in g/cm³)" )]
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

        [Description( "List of material components" ), Category( "Options" ), Browsable( false )]
        public List<MaterialComponent> Components
        {
            get
            {
                return m_MatComponents;
            }
            // Stores the caller's list itself, so the caller and this material share one list and
            // later edits from either side affect both.
            set
            {
                m_MatComponents = value;
            }

        }

        #endregion Get/Set-Functions

        #region Component-Functions

        public void AddComponent( MaterialComponent comp )
        {
            m_MatComponents.Add( comp );
        }

        /// <summary>
        /// Always appends, even when an entry for the same element is already present, so
        /// duplicates can build up.
        /// </summary>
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
            // RemoveAt throws ArgumentOutOfRangeException unless i lies in 0 to Count - 1.
            m_MatComponents.RemoveAt( i );
        }

        public void DeleteAllComponents( )
        {
            m_MatComponents.Clear( );
        }

        #endregion Component-Functions

        #region Serialization-Functions

        /// <summary>
        /// Unlike SetValueDefault, this leaves Density unchanged.
        /// </summary>
        public void Clear( )
        {
            m_MatComponents.Clear( );
            m_strName = "";
        }

        public void GetMaterialNode( XmlDocument doc, XmlNode parent )
        {
            // Create Material-Node
            XmlNode material = doc.CreateElement( "Material" );

            // Set Material-Attribute
            XmlAttribute mat = doc.CreateAttribute( "Name" );
            mat.Value = MaterialName;
            material.Attributes.Append( mat );

            // A zero density is left out of the XML, and reading that element back leaves Density
            // as it was, because no Density attribute is present.
            if( Density != 0 ) // Is Density set
            {
                // Set Density-Attribute
                XmlAttribute den = doc.CreateAttribute( "Density" );
                // XmlConvert formats without regard to the current culture, so 2.7 is written as
                // "2.7" even where the local decimal separator is a comma.
                den.Value = System.Xml.XmlConvert.ToString( Density );
                material.Attributes.Append( den );
            }

            XmlNode comp;
            XmlAttribute elm;
            XmlAttribute frac;

            // Create and set Component-Nodes
            foreach( MaterialComponent Comp in m_MatComponents )
            {
                // Create Component-Node
                comp = doc.CreateElement( "Component" );

                // Create Element-Attribute
                elm = doc.CreateAttribute( "Element" );
                elm.Value = Comp.Element;
                comp.Attributes.Append( elm );

                // Create Fraction-Attribute
                frac = doc.CreateAttribute( "Fraction" );
                frac.Value = System.Xml.XmlConvert.ToString( Comp.Fraction );
                comp.Attributes.Append( frac );

                material.AppendChild( comp );
            }

            parent.AppendChild( material );

            return;
        }

        /// <summary>
        /// Every child node is read as a component, whatever its name, and is appended without
        /// clearing the list first.
        /// </summary>
        public void SetMaterialNode( XmlNode node )
        {
            foreach( XmlNode child in node.ChildNodes )
            {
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
                            // A Fraction that XmlConvert cannot parse becomes 0.1 instead of
                            // stopping the load.
                            Comp.Fraction = System.Xml.XmlConvert.ToDouble( attr.Value );
                        }
                        catch
                        {
                            // Wird benutzt wegen der alten Version!!!
                            Comp.Fraction = 0.1d;
                        }
                    }
                }

                AddComponent( Comp );
            }

            // The element's own attributes are read after its children; attributes other than Name
            // and Density are ignored.
            foreach( XmlAttribute attr in node.Attributes )
            {
                if( attr.Name == "Name" )
                {
                    MaterialName = attr.Value;
                }
                else if( attr.Name == "Density" )
                {
                    try
                    {
                        // An unparsable density is stored as 0, which GetMaterialNode later treats
                        // as unset.
                        Density = System.Xml.XmlConvert.ToDouble( attr.Value ); ;
                    }
                    catch
                    {
                        // Wird benutzt wegen der alten Version!!!
                        Density = 0d;
                    }
                }
            }
        }

        public void SetValueDefault( )
        {
            MaterialName = "";
            Density = 0;
            DeleteAllComponents( );
        }

        #endregion Serialization-Functions
    }
}
