/*
 * Holds one composition, an ordered list of geometric objects with its own translation and
 * rotation, plus a parent transformation, a tree node, a view id and a mesh reference.
 * GetCompositionNode writes the composition into an XML document as a "Composition" element
 * holding each child object's element. SetCompositionNode reads such an element back: it rebuilds
 * each child object, hangs a tree node for it under MyNode and announces it through the Messenger.
 * MyNode must be set before SetCompositionNode runs on an element with children, because every
 * child's tree node is added under it. A static counter tracks how many instances have been
 * constructed and not yet finalized.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using XRayOffice;
using XRayOffice.Messaging;

using Declaration;
using MultiViewerNETControl;

using XLabGUI.MultiMultiView;

namespace XLabGUI
{
    class CompositionClass
    {
        /// <summary>
        /// Raised by every constructor call and lowered only in the finalizer, so it counts
        /// instances the garbage collector has not finalized yet, not instances still in use, and
        /// it can lag behind.
        /// </summary>
        public static int m_siObjCounter = 0;

        #region  member variables

        /// <summary>
        /// Only stored and returned through MultiViewID here.
        /// </summary>
        int m_iMultiviewID;
        /// <summary>
        /// Keeps insertion order, and GetCompositionNode writes the children in this order.
        /// </summary>
        List<GeometricObject> m_lstObjects;

        /// <summary>
        /// Set true by the constructor and cleared when any transform attribute in
        /// SetCompositionNode fails to parse; a later attribute that parses does not set it back.
        /// </summary>
        bool m_bIsOK = false;

        string m_strType;
        /// <summary>
        /// Parent tree node for the tree nodes that SetCompositionNode creates for each child
        /// object.
        /// </summary>
        TreeNode m_MyNode;    

        /// <summary>
        /// Each instance gets its own new mesh, which can be swapped out through CSGNodeRef.
        /// </summary>
        MultiCSGMesh m_hndCsgMeshRef;

        /// <summary>
        /// Local transform of the composition; only these six values are written to XML.
        /// </summary>
        double m_dTranslationX, m_dTranslationY, m_dTranslationZ;
        double m_dRotationX, m_dRotationY, m_dRotationZ;     
        /// <summary>
        /// Parent transform, filled by setParentTransformation and never serialized here.
        /// </summary>
        double m_dParentRotX, m_dParentRotY, m_dParentRotZ;
        double m_dParentTranslX, m_dParentTranslY, m_dParentTranslZ;

        double m_dWeight;
        int m_nAnzahl;
        #endregion

       #region Construktor/Destructor
        public CompositionClass()
        {
            // Enum.GetValues yields one entry per member of eViews, so adding a member to that
            // enum changes this count.
            m_nAnzahl = Enum.GetValues(typeof(eViews)).Length;
            
            m_siObjCounter+=1;
            
            m_dRotationX = 0;
            m_dRotationY = 0;
            m_dRotationZ = 0;

            m_dTranslationX = 0;
            m_dTranslationY = 0;
            m_dTranslationZ = 0;

            m_dParentRotX = 0;
            m_dParentRotY = 0;
            m_dParentRotZ = 0;

            m_dParentTranslX = 0;
            m_dParentTranslY = 0;
            m_dParentTranslZ = 0;

            // Starts true; only a failed attribute parse in SetCompositionNode turns it false.
            m_bIsOK = true;
            m_dWeight= 1;

            m_lstObjects = new List<GeometricObject>();
          
            m_hndCsgMeshRef = null;
            m_hndCsgMeshRef = new MultiCSGMesh();

        }
    
        /// <summary>
        /// Runs when the garbage collector finalizes the object, not when the composition is
        /// dropped from the tree or list.
        /// </summary>
        ~CompositionClass()
        {
            m_siObjCounter--;
        }
	
        #endregion

        #region getter/setter
        /// <summary>
        /// Each component is written twice, once to the field and once through the property; both
        /// setters assign the same field, so the second write just repeats the first.
        /// </summary>
        public void setParentTransformation(Vector3f rot,  Vector3f transl)
        {
            m_dParentRotX = rot.x;
            ParentRotX= rot.x;

            m_dParentRotY = rot.y;
            ParentRotY= rot.y;

            m_dParentRotZ = rot.z;
            ParentRotZ= rot.z;

            m_dParentTranslX = transl.x;
            ParentTranslX= transl.x;

            m_dParentTranslY = transl.y;
            ParentTranslY= transl.y;

            m_dParentTranslZ = transl.z;
            ParentTranslZ = transl.z;
        }
        
       [Browsable(false)]
        public MultiCSGMesh CSGNodeRef
        {
            get { return m_hndCsgMeshRef; }
            set { m_hndCsgMeshRef = value; }
        }
       /// <summary>
       /// Private view of the same list that GeometricObjects returns; GetCompositionNode loops
       /// over it.
       /// </summary>
       [Browsable(false)]
       List<GeometricObject> Objects
        {
            get { return  m_lstObjects; }
            set { m_lstObjects=null; }
        }
        #region Transformation temp.
        /// <summary>
        /// The six local transform properties show up in a property grid, grouped as "Translation"
        /// and "Rotation".
        /// </summary>
        [Browsable(true)]
        [Category("Translation")]
        [DisplayName("Translation X")]
        public double TranslX
        {
            get { return m_dTranslationX; }
            set { m_dTranslationX = value; }
        }
        [Browsable(true)]
        [Category("Translation")]
        [DisplayName("Translation Y")]
        public double TranslY
        {
            get { return m_dTranslationY; }
            set { m_dTranslationY = value; }
        }
        [Browsable(true)]
        [Category("Translation")]
        [DisplayName("Translation Z")]
        public double TranslZ
        {
            get { return m_dTranslationZ; }
            set { m_dTranslationZ = value; }
        }

        [Browsable(true)]
        [Category("Rotation")]
        [DisplayName("Rotation X")]
        public double RotX
        {
            get { return m_dRotationX; }
            set { m_dRotationX = value; }
        }
        [Browsable(true)]
        [Category("Rotation")]
        [DisplayName("Rotation Y")]
        public double RotY
        {
            get { return m_dRotationY; }
            set { m_dRotationY = value; }
        }
        [Browsable(true)]
        [Category("Rotation")]
        [DisplayName("Rotation Z")]
        public double RotZ
        {
            get { return m_dRotationZ; }
            set { m_dRotationZ = value; }
        }

        #endregion

        #region ParentTransform Temp.
        /// <summary>
        /// The parent transform properties are hidden from the property grid and are set through
        /// setParentTransformation.
        /// </summary>
        [Browsable(false)]
        [Category("ParentTranslation")]
        [DisplayName("ParentTranslation X")]
        public double ParentTranslX
        {
            get { return m_dParentTranslX; }
            set { m_dParentTranslX = value; }
        }
        [Browsable(false)]
        [Category("ParentTranslation")]
        [DisplayName("ParentTranslation Y")]
        public double ParentTranslY
        {
            get { return m_dParentTranslY; }
            set { m_dParentTranslY = value; }
        }
        [Browsable(false)]
        [Category("ParentTranslation")]
        [DisplayName("ParentTranslation Z")]
        public double ParentTranslZ
        {
            get { return m_dParentTranslZ; }
            set { m_dParentTranslZ = value; }
        }

        [Browsable(false)]
        [Category("ParentRotation")]
        [DisplayName("ParentRotation X")]
        public double ParentRotX
        {
            get { return m_dParentRotX; }
            set { m_dParentRotX = value; }
        }
        [Browsable(false)]
        [Category("ParentRotation")]
        [DisplayName("ParentRotation Y")]
        public double ParentRotY
        {
            get { return m_dParentRotY; }
            set { m_dParentRotY = value; }
        }
        [Browsable(false)]
        [Category("ParentRotation")]
        [DisplayName("ParentRotation Z")]
        public double ParentRotZ
        {
            get { return m_dParentRotZ; }
            set { m_dParentRotZ = value; }
        }

        #endregion

        [Browsable(false)]
        public int MultiViewID
        {
            get { return m_iMultiviewID; }
            set { m_iMultiviewID = value; }
        }
        [Browsable(false)]
        public TreeNode MyNode
        {
            get { return m_MyNode; }
            set { m_MyNode = value; }
        }        
      
       /// <summary>
       /// Returns the static counter, which depends on finalizer timing as described on the field.
       /// </summary>
       public static int GetObjectCount()
        {
            return m_siObjCounter;
        }           
        
        #endregion

        #region xml methods

        /// <summary>
        /// No duplicate check, so the same object can be added twice and would then be written to
        /// XML twice.
        /// </summary>
        public void AddGeoObject(GeometricObject obj)
        {
            m_lstObjects.Add(obj);
        }
       /// <summary>
       /// List.Remove drops only the first occurrence and does nothing if the object is absent.
       /// </summary>
       public void RemoveGeoObject(GeometricObject obj)
        {
            m_lstObjects.Remove(obj);
        }

        /// <summary>
        /// With a null absorberNode this returns before creating anything. docParent must be the
        /// document that owns absorberNode, because XmlNode.AppendChild rejects a node created by
        /// another document.
        /// </summary>
        public void GetCompositionNode(XmlDocument docParent, XmlNode absorberNode)
        {
            if (absorberNode == null)
                return;

            XmlNode compositionNode = docParent.CreateNode(XmlNodeType.Element, "Composition", null);

            //******append attributes Translation and Rotation if != 0
            if (TranslX != 0)
                compositionNode.Attributes.Append(docParent.CreateAttribute("TranslX")).Value = XmlConvert.ToString(TranslX);
            if (TranslY != 0)
                compositionNode.Attributes.Append(docParent.CreateAttribute("TranslY")).Value = XmlConvert.ToString(TranslY);
            if (TranslZ != 0)
                compositionNode.Attributes.Append(docParent.CreateAttribute("TranslZ")).Value = XmlConvert.ToString(TranslZ);
            if (RotX != 0)
                compositionNode.Attributes.Append(docParent.CreateAttribute("RotX")).Value = XmlConvert.ToString(RotX);
            if (RotY != 0)
                compositionNode.Attributes.Append(docParent.CreateAttribute("RotY")).Value = XmlConvert.ToString(RotY);
            if (RotZ != 0)
                compositionNode.Attributes.Append(docParent.CreateAttribute("RotZ")).Value = XmlConvert.ToString(RotZ);
            
            //******append all geometric objects
            foreach (GeometricObject obj in Objects)
            {
                // Compares the string tag from the object's own GetType, not the runtime type.
                // Objects with other tags are skipped without a trace. If an object's tag does not
                // match its class, the cast throws.
                switch (obj.GetType())
                {
                    case "CONE":
                        ConeClass o1 = (ConeClass)obj;
                        o1.GetConeNode(docParent, compositionNode);
                        break;

                    case "CUBE":
                        CubeClass o2 = (CubeClass)obj;
                        o2.GetCubeNode(docParent, compositionNode);
                        break;

                    case "CUBOID":
                        CuboidClass o3 = (CuboidClass)obj;
                        o3.GetCuboidNode(docParent, compositionNode);
                        break;

                    case "CYLINDER":
                        CylinderClass o4 = (CylinderClass)obj;
                        o4.GetCylinderNode(docParent, compositionNode);
                        break;

                    case "ELLIPSOID":
                        EllipsoidClass o5 = (EllipsoidClass)obj;
                        o5.GetEllipsoidNode(docParent, compositionNode);
                        break;

                    case "ELLIPTICCYLINDER":
                        EllipticCylinder o6 = (EllipticCylinder)obj;
                        o6.GetEllipticCylinderNode(docParent, compositionNode);
                        break;

                    case "SPHERE":
                        SphereClass o7 = (SphereClass)obj;
                        o7.GetSphereNode(docParent, compositionNode);
                        break;

                    case "STL":
                        STL o8 = (STL)obj;
                        o8.GetSTLNode(docParent, compositionNode);
                        break;
                }
            }
            // The composition is attached only after all children are written, so it is added
            // after any children absorberNode already holds.
            absorberNode.AppendChild(compositionNode); //append composition
        }
        /// <summary>
        /// Attribute names must match exactly, including case, and unknown attributes are ignored.
        /// An attribute that is missing leaves the current value in place, so 0 only round-trips on
        /// a fresh instance. A value that does not parse, such as RotX="abc", gives RotX 0 and
        /// clears m_bIsOK.
        /// </summary>
        public void SetCompositionNode(XmlNode node)
        {
            foreach (XmlAttribute attr in node.Attributes)
            {
                if (attr.Name == "TranslX")
                {
                    try { TranslX = XmlConvert.ToDouble(attr.Value); }
                    catch (Exception) { TranslX = 0; m_bIsOK = false; }
                }
                if (attr.Name == "TranslY")
                {
                    try { TranslY = XmlConvert.ToDouble(attr.Value); }
                    catch (Exception) { TranslY = 0; m_bIsOK = false; }
                }
                if (attr.Name == "TranslZ")
                {
                    try { TranslZ = XmlConvert.ToDouble(attr.Value); }
                    catch (Exception) { TranslZ = 0; m_bIsOK = false; }
                }
                if (attr.Name == "RotX")
                {
                    try { RotX = XmlConvert.ToDouble(attr.Value); }
                    catch (Exception) { RotX = 0; m_bIsOK = false; }
                }
                if (attr.Name == "RotY")
                {
                    try { RotY = XmlConvert.ToDouble(attr.Value); }
                    catch (Exception) { RotY = 0; m_bIsOK = false; }
                }
                if (attr.Name == "RotZ")
                {
                    try { RotZ = XmlConvert.ToDouble(attr.Value); }
                    catch (Exception) { RotZ = 0; m_bIsOK = false; }
                }
            }
            // The translate message sits inside this block too, so an element with a non-zero
            // transform but no children sends no XLab_TranslateComp.
            if (node.HasChildNodes)
            {
                foreach (XmlNode child in node.ChildNodes)
                {
                    // Each branch builds the object, a tree node with display text and a lowercase
                    // Name, links node and object both ways through Tag and MyNode, attaches the
                    // shared context menu, parses the child element, adds the object to the list
                    // and tree, and sends XLab_CreateObject. Child elements with other names are
                    // skipped.
                    if (child.Name == "Cube")
                    {                     
                        CubeClass g = new CubeClass();
                        TreeNode t = new TreeNode("Cube");
                        t.Name = "cube";
                        t.Tag = g;
                        t.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                        g.MyNode = t;
                        g.SetCubeNode(child);
                        m_lstObjects.Add(g);
                        this.MyNode.Nodes.Add(t);
                        Messenger.getInstance().SendMessage((object)g, "XLab_CreateObject", "Cube");
                    }
                    else if (child.Name == "Cuboid")
                    {
                        // Unlike the Cube branch, the object joins the list before its element is
                        // parsed, so an exception while parsing leaves it in the list without a
                        // tree node.
                        CuboidClass g = new CuboidClass();
                        m_lstObjects.Add(g);

                        g.SetCuboidNode(child);
                        TreeNode t = new TreeNode("Cuboid");
                        t.Name = "cuboid";
                        t.Tag = g;
                        t.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                        g.MyNode = t;
                        this.MyNode.Nodes.Add(t);
                        Messenger.getInstance().SendMessage((object)g, "XLab_CreateObject", "Cuboid");
                    }

                    else if (child.Name == "Cone")
                    {
                        ConeClass g = new ConeClass();
                        m_lstObjects.Add(g);

                        g.SetConeNode(child);
                        TreeNode t = new TreeNode("Cone");
                        t.Name = "cone";
                        t.Tag = g;
                        t.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                        g.MyNode = t;
                        this.MyNode.Nodes.Add(t);
                        Messenger.getInstance().SendMessage((object)g, "XLab_CreateObject", "Cone");
                    }
                    else if (child.Name == "Sphere")
                    {
                        
                        SphereClass g = new SphereClass();
                        m_lstObjects.Add(g);
                        g.SetSphereNode(child);
                        TreeNode t = new TreeNode("Sphere");
                        t.Name = "sphere";
                        t.Tag = g;
                        t.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                        g.MyNode = t;
                        this.MyNode.Nodes.Add(t);
                        Messenger.getInstance().SendMessage((object)g, "XLab_CreateObject", "Sphere");
                    }
                    else if (child.Name == "Ellipsoid")
                    {
                        EllipsoidClass g = new EllipsoidClass();
                        m_lstObjects.Add(g);
                        g.SetEllipsoidNode(child);
                        TreeNode t = new TreeNode("Ellipsoid");
                        t.Name = "ellipsoid";
                        t.Tag = g;
                        t.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                        g.MyNode = t;
                        this.MyNode.Nodes.Add(t);
                        Messenger.getInstance().SendMessage((object)g, "XLab_CreateObject", "Ellipsoid");
                    }
                   
                    else if (child.Name == "EllipticCylinder")
                    {
                        // The tag sent here, "EllipticCylinder", is also the case label
                        // GetCompositionNode uses for this class, in upper case.
                        EllipticCylinder g = new EllipticCylinder();
                        m_lstObjects.Add(g);
                        g.SetEllipticCylinderNode(child);
                        TreeNode t = new TreeNode("EllipticCylinder");
                        t.Name = "ellipticcylinder";
                        t.Tag = g;
                        t.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                        g.MyNode = t;
                        this.MyNode.Nodes.Add(t);
                        Messenger.getInstance().SendMessage((object)g, "XLab_CreateObject", "EllipticCylinder");
                    }
                    else if (child.Name == "Cylinder")
                    {
                        CylinderClass g = new CylinderClass();
                        m_lstObjects.Add(g);

                        g.SetCylinderNode(child);
                        TreeNode t = new TreeNode("Cylinder");
                        t.Name = "cylinder";
                        t.Tag = g;
                        t.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                        g.MyNode = t;
                        this.MyNode.Nodes.Add(t);
                        Messenger.getInstance().SendMessage((object)g, "XLab_CreateObject", "Cylinder");
                    }
                    else if (child.Name == "STL")
                    {
                        // STL children follow the same steps; HasSTL later finds them by runtime
                        // type.
                        STL g = new STL();
                        m_lstObjects.Add(g);
                        g.SetSTLNode(child);
                        TreeNode t = new TreeNode("STL");
                        t.Name = "stl";
                        t.Tag = g;
                        t.ContextMenuStrip = ContextMenuMaker.GetInstance().GeometricObejctStrip;
                        g.MyNode = t;
                        this.MyNode.Nodes.Add(t);
                        Messenger.getInstance().SendMessage((object)g, "XLab_CreateObject", "STL");
                        
                    }
                }
                // Checked once after all children are created. The sleep blocks the calling thread
                // for half a second before the single XLab_TranslateComp message is sent.
                if(this.RotX != 0 || this.RotY !=0  || this.RotZ != 0 ||
                   this.TranslX != 0 || this.TranslY != 0 || this.TranslZ != 0)
                {
                    System.Threading.Thread.Sleep(500);// Wait for object creation to be finished
                    Messenger.getInstance().SendMessage((object)this, "XLab_TranslateComp","Composition");
                }
            }
        }
        /// <summary>
        /// Uses a runtime type test rather than the string tag the serializer switches on, so
        /// subclasses of STL also count.
        /// </summary>
        public bool HasSTL()
        {
            foreach(GeometricObject child in m_lstObjects)
            {
                if(child is STL)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the live list, so callers that add or remove items change what
        /// GetCompositionNode writes.
        /// </summary>
        [Browsable(false)]
        public List<GeometricObject> GeometricObjects
        {
            get { return m_lstObjects; }
        }
        #endregion
    }
}
