/*
 * Builds a fixed set of WinForms context menus, one strip per kind of tree item (source, absorber,
 * composition, detector, filter, phantom, geometric object, object scatter material and quantum
 * efficiency), and turns clicks on their entries into one ContextMenuEvent. GetInstance creates an
 * instance on first call and caches it. The constructor builds every strip at once, so the
 * properties hand the same strip objects to every caller. Each entry's MouseUp is wired to a
 * handler for its strip. That handler usually checks the entry's Name and then raises
 * ContextMenuEvent with a ContextMenuEventArgs built from three strings.
 */
using System.Windows.Forms;

namespace XLabGUI
{
    /// <summary>
    /// Shared menu factory: the strips and their event wiring live as long as the cached instance,
    /// and every strip's clicks end up in the single ContextMenuEvent below.
    /// </summary>
    internal class ContextMenuMaker
    {
        #region ContextMenuEvents
            /// <summary>
            /// Each handler raises this with three strings: the strip's kind name twice, then an
            /// action string. The action is either fixed text such as "addEfficiency" or, for the
            /// composition strip, the clicked item's Name.
            /// </summary>
            public event MyContextMenuEvent ContextMenuEvent;
        #endregion

        #region Darstellung
            /// <summary>
            /// Each strip is assigned only in CreateMenues, which runs only from the constructor,
            /// so a strip handed out by a property stays the same object for the instance's
            /// lifetime.
            /// </summary>
            private ContextMenuStrip m_SourceStrip;
            private ContextMenuStrip m_DetectorStrip;
            private ContextMenuStrip m_AbsorberStrip;
            private ContextMenuStrip m_CompositionStrip;   
            private ContextMenuStrip m_FilterStrip;
            private ContextMenuStrip m_PhantomStrip;
            private ContextMenuStrip m_GeometricObjStrip;
            private ContextMenuStrip m_ObjScatterStrip;
            private ContextMenuStrip m_QuantumEfficiencyStrip;
        #endregion

        #region Methoden
             #region Konstruktor
                /// <summary>
                /// Protected, so outside code obtains the object through GetInstance. It builds all
                /// strips immediately, so the field-backed strip properties are filled from the
                /// start.
                /// </summary>
                protected ContextMenuMaker()
                {                
                    CreateMenues();                                    
                }

                /// <summary>
                /// Cached instance returned by GetInstance; null until the first call.
                /// </summary>
                private static ContextMenuMaker m_this;

                /// <summary>
                /// Creates the instance lazily on the first call and returns that same object
                /// afterwards. All callers therefore share one set of strips and one list of
                /// ContextMenuEvent subscribers.
                /// </summary>
                public static ContextMenuMaker GetInstance()
                {
                    if (m_this == null)
                        m_this = new ContextMenuMaker();

                    return m_this;
                }

             #endregion

            
                #region Darstellungsmethode
                    /// <summary>
                    /// Each strip is built in its own brace block so that local names such as
                    /// addFilter and itm can be reused. An item's Name is the string its handler
                    /// compares against, or forwards. Renaming an item without changing the handler
                    /// stops that entry from raising anything on strips whose handler checks the
                    /// Name, and changes the action string sent on the composition strip. Entries
                    /// appear in the order they are added to Items, not the order they are created.
                    /// </summary>
                    private void CreateMenues()
                    {
                        //Source
                        {
                            // Source strip: a single entry for adding a filter.
                            this.m_SourceStrip = new ContextMenuStrip();

                                // OnSourceContextItem_MouseUp matches this Name "filterSource" and
                                // sends the different action text "filterAdd".
                                ToolStripMenuItem addFilter = new System.Windows.Forms.ToolStripMenuItem("Add filter");
                                addFilter.Name = "filterSource";                                
                                // MouseUp fires when any mouse button is released over the item,
                                // so a right-button release triggers the action as well as a left
                                // one.
                                addFilter.MouseUp += new MouseEventHandler(this.OnSourceContextItem_MouseUp);

                            m_SourceStrip.Items.Add(addFilter);
                        }

                        //Absorber

                        {
                            // Absorber strip: both entries go to
                            // OnAbsorberContextMenuItem_MouseUp, which tells them apart by Name.
                            m_AbsorberStrip = new ContextMenuStrip();

                                ToolStripMenuItem deleteAbsorber = new System.Windows.Forms.ToolStripMenuItem("Delete item");
                                deleteAbsorber.Name = "deleteAbs";
                                deleteAbsorber.MouseUp += new MouseEventHandler(this.OnAbsorberContextMenuItem_MouseUp);

                                ToolStripMenuItem addComposition = new ToolStripMenuItem("Add composition");
                                addComposition.Name = "addComp";
                                addComposition.MouseUp += new MouseEventHandler(this.OnAbsorberContextMenuItem_MouseUp);

                            // The composition entry is added first, so "Add composition" sits
                            // above "Delete item".
                            m_AbsorberStrip.Items.Add(addComposition);
                            m_AbsorberStrip.Items.Add(deleteAbsorber);
                        }
                        //Composition
                        {
                            // Composition strip: eight shape entries plus a delete entry, all
                            // handled by OnCompositionContextMenuItem_MouseUp with no Name check.
                            m_CompositionStrip = new ContextMenuStrip();                           

                            // Created first but added last (see below), so "Delete item" appears
                            // at the bottom under the shapes; its Name "delete" is forwarded as
                            // the action.
                            ToolStripMenuItem mitem = new System.Windows.Forms.ToolStripMenuItem("Delete item");
                                mitem.Name = "delete";
                                mitem.MouseUp += new MouseEventHandler(this.OnCompositionContextMenuItem_MouseUp);

                            // The Name of each shape entry is forwarded verbatim as the action
                            // string. For example, clicking this entry raises ("Composition",
                            // "Composition", "cube").
                            ToolStripMenuItem cube = new ToolStripMenuItem("Add cube");
                                cube.Name = "cube";
                                cube.MouseUp += new MouseEventHandler(this.OnCompositionContextMenuItem_MouseUp);

                            ToolStripMenuItem cuboid = new ToolStripMenuItem("Add cuboid");
                                cuboid.Name = "cuboid";
                                cuboid.MouseUp += new MouseEventHandler(this.OnCompositionContextMenuItem_MouseUp);

                            ToolStripMenuItem cone = new ToolStripMenuItem("Add cone");
                                cone.Name = "cone";
                                cone.MouseUp += new MouseEventHandler(this.OnCompositionContextMenuItem_MouseUp);

                            ToolStripMenuItem cylinder = new ToolStripMenuItem("Add cylinder");
                               cylinder.Name = "cylinder";
                               cylinder.MouseUp += new MouseEventHandler(this.OnCompositionContextMenuItem_MouseUp);

                            ToolStripMenuItem ellipsoid = new ToolStripMenuItem("Add ellipsoid");
                               ellipsoid.Name = "ellipsoid";
                               ellipsoid.MouseUp += new MouseEventHandler(this.OnCompositionContextMenuItem_MouseUp);

                            ToolStripMenuItem ellipticcylinder = new ToolStripMenuItem("Add elliptic cylinder");
                                ellipticcylinder.Name = "ellipticcylinder";
                                ellipticcylinder.MouseUp += new MouseEventHandler(this.OnCompositionContextMenuItem_MouseUp);
                            ToolStripMenuItem sphere = new ToolStripMenuItem("Add sphere");
                                sphere.Name = "sphere";
                                sphere.MouseUp += new MouseEventHandler(this.OnCompositionContextMenuItem_MouseUp);

                            ToolStripMenuItem stl = new ToolStripMenuItem("Add STL");
                                stl.Name = "stl";
                                stl.MouseUp += new MouseEventHandler(this.OnCompositionContextMenuItem_MouseUp);


                            // Display order: cube, cuboid, cone, cylinder, ellipsoid, elliptic
                            // cylinder, sphere, STL, then delete.
                            m_CompositionStrip.Items.Add(cube);
                            m_CompositionStrip.Items.Add(cuboid);
                            m_CompositionStrip.Items.Add(cone);
                            m_CompositionStrip.Items.Add(cylinder);
                            m_CompositionStrip.Items.Add(ellipsoid);
                            m_CompositionStrip.Items.Add(ellipticcylinder);
                            m_CompositionStrip.Items.Add(sphere);
                            m_CompositionStrip.Items.Add(stl);                            
                            m_CompositionStrip.Items.Add(mitem);                            
                        }
                        //Detector
                        {
                            // Detector strip: filter and quantum-efficiency entries, told apart by
                            // Name in OnDetectorContextMenuItem_MouseUp.
                            this.m_DetectorStrip = new ContextMenuStrip();

                                    // Named "addFilter", unlike the source strip's "filterSource".
                                    // Each name is matched only by its own strip's handler, so the
                                    // two do not interfere.
                                    ToolStripMenuItem addFilter = new ToolStripMenuItem("Add filter");
                                    addFilter.Name = "addFilter";
                                    addFilter.MouseUp += new MouseEventHandler(this.OnDetectorContextMenuItem_MouseUp);

                                    ToolStripMenuItem addQE = new ToolStripMenuItem("Add quantum efficiency");
                                    addQE.Name = "addEfficiency";
                                    addQE.MouseUp += new MouseEventHandler(this.OnDetectorContextMenuItem_MouseUp);

                            m_DetectorStrip.Items.Add(addFilter);
                            m_DetectorStrip.Items.Add(addQE);                  

                        }
                        //Filter
                        {
                            // Filter strip: one delete entry.
                            this.m_FilterStrip = new ContextMenuStrip();

                                    // The Name "delete" is reused on several strips. The strips do
                                    // not clash, because each strip's items are wired to a
                                    // different handler that adds its own kind name to the event.
                                    ToolStripMenuItem itm = new ToolStripMenuItem("Delete item");
                                    itm.Name = "delete";
                                    itm.MouseUp += new MouseEventHandler(this.OnFilterMenuItem_MouseUp);

                            m_FilterStrip.Items.Add(itm);
                        }
                        //Phantom
                        {
                            // Phantom strip: entries for adding an absorber or an object scatter
                            // material, matched by Name in OnPhantomContextMenuItem_MouseUp.
                            this.m_PhantomStrip = new ContextMenuStrip();

                                    ToolStripMenuItem addAbsorber = new ToolStripMenuItem("Add absorber");
                                    addAbsorber.Name = "addAbs";
                                    addAbsorber.MouseUp += new MouseEventHandler(this.OnPhantomContextMenuItem_MouseUp);
                                    
                                    ToolStripMenuItem addObjScatter = new ToolStripMenuItem("Add object scatter material");
                                    addObjScatter.Name = "addObjScatter";
                                    addObjScatter.MouseUp += new MouseEventHandler(this.OnPhantomContextMenuItem_MouseUp);


                            m_PhantomStrip.Items.Add(addAbsorber);
                            m_PhantomStrip.Items.Add(addObjScatter);
                           
                        }

                        //GeometricObject
                        {
                            // Geometric-object strip: OnGeomObjectMenuItem_MouseUp ignores the
                            // Name, so any entry on this strip raises the same action.
                            this.m_GeometricObjStrip = new ContextMenuStrip();
                                    ToolStripMenuItem geom = new ToolStripMenuItem("Delete object");
                                        geom.Name = "DelObj";
                                        geom.MouseUp += new MouseEventHandler(this.OnGeomObjectMenuItem_MouseUp);

                            m_GeometricObjStrip.Items.Add(geom);
                        }

                        //ObjectScatterMaterial
                        {
                            // Object-scatter strip: OnObjectScatterMenuItem_MouseUp reacts only to
                            // the Name "delete".
                            this.m_ObjScatterStrip = new ContextMenuStrip();
                            ToolStripMenuItem itm = new ToolStripMenuItem("Delete object");
                            itm.Name = "delete";
                            itm.MouseUp += new MouseEventHandler(this.OnObjectScatterMenuItem_MouseUp);

                            m_ObjScatterStrip.Items.Add(itm);
                        }

                        //QuantumEfficiency
                        {
                            // Quantum-efficiency strip: its handler, like the geometric-object
                            // one, ignores the Name.
                            this.m_QuantumEfficiencyStrip = new ContextMenuStrip();
                            ToolStripMenuItem itm = new ToolStripMenuItem("Delete object");
                            itm.Name = "delete";
                            itm.MouseUp += new MouseEventHandler(this.OnQuantumEfficencyMenuItme_MouseUp);

                            m_QuantumEfficiencyStrip.Items.Add(itm);

                        }
                    }

                    /// <summary>
                    /// These properties return the shared strip objects themselves, not copies.
                    /// Items a caller adds to or removes from a strip show up for every other user
                    /// of the instance.
                    /// </summary>
                    public ContextMenuStrip FilterContextStrip
                    {
                        get
                        {
                            return this.m_FilterStrip;
                        }
                    }

                    public ContextMenuStrip CompositionContextStrip
                    {
                        get
                        {
                            return this.m_CompositionStrip;
                        }
                    }

                    public ContextMenuStrip SourceContextMenu
                    {
                        get
                        {
                            return this.m_SourceStrip; 
                        }
                    }

                    public ContextMenuStrip DetectorStrip
                    {
                        get
                        {
                            return this.m_DetectorStrip;
                        }
                    }

                    public ContextMenuStrip AbsorberContextMenu
                    {
                        get 
                        {
                            return this.m_AbsorberStrip; 
                        }
                    }

                    public ContextMenuStrip PhantomContextMenu
                    {
                        get
                        {
                            return this.m_PhantomStrip;
                        }
                    }

                    public ContextMenuStrip ProjectContextStrip
                    {
                        get
                        {
                            return null;
                        }
                    }

                    public ContextMenuStrip GeometricObejctStrip
                    {
                        get
                        {
                            return this.m_GeometricObjStrip;
                        }
                    }

                    public ContextMenuStrip ObjectScatterMaterial
                    {
                        get
                        {
                            return m_ObjScatterStrip;
                        }
                    }


                    public ContextMenuStrip QuantumEfficiencyStrip
                    {
                        get
                        {
                            return this.m_QuantumEfficiencyStrip;
                        }
                    }


                #endregion
                #region ContextMenuEventmethoden
                    #region Filtercontextevents

                        /// <summary>
                        /// Raises the delete action only when the clicked item's Name is "delete";
                        /// any other Name raises nothing.
                        /// </summary>
                        protected void OnObjectScatterMenuItem_MouseUp(object sender,MouseEventArgs e)
                        {
                            if(((ToolStripMenuItem)sender).Name == "delete")
                                ContextMenuEvent.Invoke(this,new ContextMenuEventArgs("ObjectScatterMaterial","ObjectScatterMaterial","delete"));
                        }


                        /// <summary>
                        /// Same pattern as the object-scatter handler, with "Filter" as the kind
                        /// name.
                        /// </summary>
                        protected void OnFilterMenuItem_MouseUp(object sender,MouseEventArgs e)
                        {
                            if(((ToolStripMenuItem)sender).Name=="delete")
                                ContextMenuEvent.Invoke(this,new ContextMenuEventArgs("Filter","Filter","delete"));                                      
                        }

                    #endregion
                    #region ContextmenuStrip<...>
                        protected void OnPhantomContextItem_MouseUp(object obj, MouseEventArgs e)
                        {
                            if(((ToolStripMenuItem)obj).Name=="deleteAbs")                    
                                ContextMenuEvent.Invoke(this,new ContextMenuEventArgs("Phantom","Phantom","delete"));
                            
                        }
                    #endregion
                    #region Sourcecontextmethod
                        /// <summary>
                        /// Converts the item named "filterSource" into the action "filterAdd", so
                        /// subscribers see different text than the item's Name.
                        /// </summary>
                        protected void OnSourceContextItem_MouseUp(object sender, MouseEventArgs e)
                        {
                            if(((ToolStripMenuItem)sender).Name=="filterSource")
                                ContextMenuEvent.Invoke(this, new ContextMenuEventArgs("Source","Source","filterAdd"));                            
                        }
                    #endregion
                    #region Absorbercontextmethode
                        /// <summary>
                        /// Compares the Name against three strings in turn and raises at most one
                        /// event. "deleteAbs" is sent as "delete", the other recognised names are
                        /// sent unchanged, and an unmatched Name raises nothing.
                        /// </summary>
                        protected void OnAbsorberContextMenuItem_MouseUp(object sender, MouseEventArgs e)
                        {
                            if (((ToolStripMenuItem)sender).Name == "deleteAbs")
                            {
                                ContextMenuEvent.Invoke(this, new ContextMenuEventArgs("Absorber", "Absorber", "delete"));
                            }
                            else if (((ToolStripMenuItem)sender).Name == "addMat")
                                ContextMenuEvent.Invoke(this, new ContextMenuEventArgs("Absorber", "Absorber", "addMat"));
                            else if (((ToolStripMenuItem)sender).Name == "addComp")
                                ContextMenuEvent.Invoke(this, new ContextMenuEventArgs("Absorber", "Absorber", "addComp"));
                        }
                    #endregion              
                    #region Geometriccontextmethode
                        protected void OnGeometricObjectContextMenuItem_MouseUp(object sender, MouseEventArgs e)
                        {
                            ContextMenuEvent.Invoke(this,new ContextMenuEventArgs("GeometricObject","GeometricObject","delete"));
                        }

                    #endregion
                    #region Compositioncontextmethode
                        /// <summary>
                        /// No Name check: whatever Name the clicked item has becomes the third
                        /// string. Adding a new shape to the composition strip therefore needs only
                        /// a new item here, plus a subscriber that recognises its Name.
                        /// </summary>
                        protected void OnCompositionContextMenuItem_MouseUp(object sender,MouseEventArgs e)
                        {
                            ContextMenuEvent.Invoke(this, new ContextMenuEventArgs("Composition", "Composition", ((ToolStripMenuItem)sender).Name));
                        
                        }
                    
                    #endregion 
                    #region Detectorcontextmethode

                        /// <summary>
                        /// Passes "addFilter" and "addEfficiency" through unchanged as the action;
                        /// any other Name raises nothing.
                        /// </summary>
                        protected void OnDetectorContextMenuItem_MouseUp(object sender, MouseEventArgs e)
                        {
                            if (((ToolStripMenuItem)sender).Name == "addFilter")
                                ContextMenuEvent.Invoke(this, new ContextMenuEventArgs("Detector", "Detector", "addFilter"));
                            else if (((ToolStripMenuItem)sender).Name == "addEfficiency")
                                ContextMenuEvent.Invoke(this, new ContextMenuEventArgs("Detector","Detector","addEfficiency"));

                        }
                        #endregion
                    #region Phantomcontextmethode
                        /// <summary>
                        /// Passes "addAbs" and "addObjScatter" through unchanged; any other Name
                        /// raises nothing.
                        /// </summary>
                        protected void OnPhantomContextMenuItem_MouseUp(object sender, MouseEventArgs e)
                        {
                            if (((ToolStripMenuItem)sender).Name == "addAbs")
                                ContextMenuEvent.Invoke(this, new ContextMenuEventArgs("Phantom", "Phantom", "addAbs"));
                            else if(((ToolStripMenuItem)sender).Name == "addObjScatter")
                                ContextMenuEvent.Invoke(this, new ContextMenuEventArgs("Phantom", "Phantom", "addObjScatter"));
                        }
                    #endregion
                    #region GeometricObjectcontextmethode
                        /// <summary>
                        /// Sends the action "Delete" with a capital D for any clicked item. The
                        /// filter and object-scatter handlers send lowercase "delete" instead.
                        /// </summary>
                        protected void OnGeomObjectMenuItem_MouseUp(object sender, MouseEventArgs e)
                        {
                            ContextMenuEvent.Invoke(this, new ContextMenuEventArgs("GeometricObject", "GeometricObject", "Delete"));
                        }
                    #endregion

                    #region QuantumEfficiency
                        /// <summary>
                        /// Like the geometric-object handler: it ignores the Name and always sends
                        /// "Delete" with a capital D.
                        /// </summary>
                        protected void OnQuantumEfficencyMenuItme_MouseUp(object sender,MouseEventArgs e)
                        {
                            ContextMenuEvent.Invoke(this, new ContextMenuEventArgs("QuantumEfficiency", "QuantumEfficiency", "Delete"));
                        }
                    #endregion
                #endregion
        #endregion
        
    }
}
