/*
 * Holds an absorber's optional material and its list of compositions, shows them in a property
 * grid, and converts the absorber to and from XML. SetAbsorberNode reads Material and Composition
 * children; for each composition it adds a tree node under MyNode, sends a creation message and
 * then lets the composition parse its own element. GetAbsorberNode writes an AbsorberImpl element
 * under PROJECT/Phantom with the material first, then the compositions. MyNode must be set before
 * SetAbsorberNode reads XML that contains compositions. setParentTransformation passes one
 * rotation and translation down to every composition.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using XRayOffice.Messaging;
using System.Drawing.Design;
using MultiViewerNETControl;

namespace XLabGUI
{
    /// <summary>
    /// Editable properties of an Absorber.
    /// </summary>
    class AbsorberClass
    {
        /// <summary>
        /// Needed for the constructor. Increments as more objects are created.
        /// </summary>
        static int m_siObjectCounter;
        /// <summary>
        /// List of the compositions.
        /// </summary>
        private List<CompositionClass> m_lstCompositions;
        /// <summary>
        /// Contains the material of the absorber (None or missing tag for none).
        /// </summary>
        private MaterialClass m_objMaterial;
        /// <summary>
        /// My node on the tree.
        /// </summary>
        private TreeNode m_myNode;
        /// <summary>
        /// Simple constructor
        /// </summary>
        public AbsorberClass()
        {
            // The static counter is shared by all instances: it goes up on each construction and
            // down only in the finalizer.
            m_siObjectCounter++;
            m_lstCompositions = new List<CompositionClass>();
            // A null material means the absorber has none, and MaterialName then reads as an empty
            // string.
            m_objMaterial = null;
        }
        /// <summary>
        /// The finalizer runs when the garbage collector reclaims the object, so the counter drops
        /// at that point and not when the last reference is dropped.
        /// </summary>
        ~AbsorberClass()
        {
            m_siObjectCounter--;
        }
        public void AddComposition(CompositionClass comp)
        {
            m_lstCompositions.Add(comp);
        }
        public void RemoveComposition(CompositionClass comp)
        {
            // If the composition is not in the list, nothing changes. If it appears more than
            // once, only its first occurrence is removed.
            m_lstCompositions.Remove(comp);
        }
        public void setParentTransformation(Vector3f rot, Vector3f transl)
        {
            // Every composition gets the same rot and transl values. With an empty list, nothing
            // happens.
            foreach (CompositionClass comp in m_lstCompositions)
            {
                comp.setParentTransformation(rot, transl);
            }
        }
        [Browsable(false)]
        public List<CompositionClass> Composition
        {
            get
            {
                return m_lstCompositions;
            }
            set
            {
                // The list reference is replaced, so later AddComposition calls go into the list
                // that was assigned here.
                m_lstCompositions = value;
            }
        }
        /// <summary>
        /// Holds the absorber material details, like Attenuation, Density, Name 
        /// (chemical formula)
        /// </summary>
        [Editor(typeof(PGFileEditor), typeof(UITypeEditor)),
            Description("String with the chemical formula of the material" +
                " composition (e.g.: 'Al' or 'H2O')"),
            Category("Material"), DisplayName("Material name")]
        public string MaterialName
        {
            get
            {
                if (m_objMaterial == null) return "";
                return m_objMaterial.MaterialName;
            }
            set
            {
                // Setting a name, even an empty one, creates a material when there is none, and
                // GetAbsorberNode will then write it out.
                if (m_objMaterial == null)
                {
                    m_objMaterial = new MaterialClass();
                    m_objMaterial.MaterialName = value;
                }
                else
                {
                    m_objMaterial.MaterialName = value;
                }
            }
        }
        [Browsable(false)]
        public MaterialClass Material
        {
            get
            {
                return m_objMaterial;
            }
            set
            {
                m_objMaterial = value;
            }
        }
        /// <summary>
        /// Set the properties of the absorber from the given xml node and
        /// add its compositions to the tree.
        /// </summary>
        /// <param name="node">Xml node of the absorber</param>
        public void SetAbsorberNode(XmlNode node)
        {
            // Each Material child replaces m_objMaterial, so if there are several, the last one
            // wins.
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.Name == "Material")
                {
                    MaterialClass NewMaterialData = new MaterialClass();
                    TreeNode NewMaterial = new TreeNode("Material");
                    m_objMaterial = NewMaterialData;
                    NewMaterialData.SetMaterialNode(child);
                }
                else if (child.Name == "Composition")
                {
                    CompositionClass CompData = new CompositionClass();
                    AddComposition(CompData);
                    TreeNode Composition = new TreeNode("Composition");
                    Composition.Name = "composition";
                    Composition.Tag = CompData;
                    Composition.ContextMenuStrip = ContextMenuMaker.GetInstance().CompositionContextStrip;
                    CompData.MyNode = Composition;
                    // MyNode must be non-null here, or a NullReferenceException is thrown.
                    this.MyNode.Nodes.Add(Composition);
                    Messenger.getInstance().SendMessage(CompData, "XLab_CreateObject", "Composition");
                    CompData.SetCompositionNode(child);
                }
            }
        }
        /// <summary>
        /// Appends the xml node representation of the absorber to the phantom
        /// node of the given document
        /// </summary>
        public void GetAbsorberNode(XmlDocument docParent)
        {
            // The document must already contain PROJECT/Phantom. Otherwise phantom is null and the
            // AppendChild call at the end throws.
            XmlNode phantom = docParent.SelectSingleNode("PROJECT/Phantom");
            XmlNode absorberImpl = docParent.CreateNode(
                XmlNodeType.Element, "AbsorberImpl", null);
            if (m_objMaterial != null)
                m_objMaterial.GetMaterialNode(docParent, absorberImpl);
            // Two passes put compositions with STL first. For example, the order [A without STL, B
            // with STL, C without STL] is written as B, A, C.
            foreach (CompositionClass comp in Composition)
                if (comp.HasSTL())
                    comp.GetCompositionNode(docParent, absorberImpl);
            foreach (CompositionClass comp in Composition)
                if (!comp.HasSTL())
                    comp.GetCompositionNode(docParent, absorberImpl);
            phantom.AppendChild(absorberImpl);
        }
        /// <summary>
        /// Returns true if any composition has STL. An empty list returns false.
        /// </summary>
        public bool HasSTL()
        {
            foreach (CompositionClass comp in m_lstCompositions)
                if (comp.HasSTL())
                    return true;
            return false;
        }
        [Browsable(false)]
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


    }
}
