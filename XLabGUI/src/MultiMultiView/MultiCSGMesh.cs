/*
 * Keeps one CSG subtraction node reference per value of eViews and applies each call to all of
 * them. SetCsgRef fills a slot by index. The transform methods apply the same identity,
 * translation or rotation to each filled slot, and the AddL/AddR overloads hand each filled slot
 * its own mesh. Every AddL/AddR returns a MultimeshClass whose Meshes entries line up with the
 * node slots by index, and RemoveL/RemoveR read a MultimeshClass slot by slot with that same index
 * pairing. Every loop over the slots except ClearAll skips null entries, so slots with no node
 * stay unaffected and yield no mesh.
 */
using System;
using MultiViewerNETControl;
using Declaration;

namespace XLabGUI.MultiMultiView
{
    class MultiCSGMesh
    {

        /// <summary>
        /// Sized to the number of eViews values. A null entry marks a slot that has no node.
        /// </summary>
        private CSGNodeSubtractionRef[] m_lstCsgMeshRef;
        /// <summary>
        /// Slot count, fixed at construction. Every loop runs from 0 to m_nAnzahl - 1, so it must
        /// stay equal to the array length.
        /// </summary>
        private int m_nAnzahl;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public MultiCSGMesh()
        {
            // Enum.GetValues returns one entry per declared member, so an enum with four members
            // gives four slots, indices 0 to 3.
            m_nAnzahl = Enum.GetValues( typeof( eViews ) ).Length;
            m_lstCsgMeshRef = new CSGNodeSubtractionRef[m_nAnzahl];
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                m_lstCsgMeshRef[a] = null;
            }
        }

        /// <summary>
        /// Drops every node reference but keeps the array and its length, so SetCsgRef can refill
        /// the same indices afterwards.
        /// </summary>
        public void ClearAll()
        {
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                m_lstCsgMeshRef[a] = null;
            }
        }

        /// <summary>
        /// Resets the transform of each node that is set, one after another in slot order.
        /// </summary>
        public void Transform_SetIdentity()
        {
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                if( m_lstCsgMeshRef[a] != null )
                {
                    m_lstCsgMeshRef[a].Transform_SetIdentity();
                }
            }
        }

        /// <summary>
        /// The same vector goes to every filled slot, so all views move by an identical offset.
        /// </summary>
        public void Transform_Translate( Vector3f vector3d )
        {
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                if( m_lstCsgMeshRef[a] != null )
                {
                    m_lstCsgMeshRef[a].Transform_Translate( vector3d );
                }
            }
        }

        /// <summary>
        /// n is used directly as the array index, so a value outside 0..m_nAnzahl-1 throws
        /// IndexOutOfRangeException. Passing null empties the slot, and later loops then skip it.
        /// </summary>
        public void SetCsgRef( CSGNodeSubtractionRef handle, int n )
        {
            m_lstCsgMeshRef[n] = handle;
        }

        public void Transform_Rotate( Vector3f df, double dRotValue )
        {
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                if( m_lstCsgMeshRef[a] != null )
                {
                    // The angle is narrowed from double to float here, so every node receives the
                    // same single-precision value.
                    m_lstCsgMeshRef[a].Transform_Rotate( df, (float)dRotValue );
                }
            }
        }

        /// <summary>
        /// Pairs slots by index. The mesh at multiMesh.Meshes[a] is wrapped in a new Mesh and
        /// handed to node a, and what AddR returns is stored at index a of a fresh MultimeshClass.
        /// Slots with no node leave their result entry as the new MultimeshClass set it.
        /// </summary>
        public MultimeshClass AddR( MultimeshClass multiMesh )
        {
            MultimeshClass lstMeshRef = new MultimeshClass();
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                if( m_lstCsgMeshRef[a] != null )
                {
                    lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddR( new MultiViewerNETControl.Mesh( multiMesh.Meshes[a] ) );
                }
            }
            return lstMeshRef;
        }

        public MultimeshClass AddR( string strSTLPfad )
        {
            MultimeshClass lstMeshRef = new MultimeshClass();
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                if( m_lstCsgMeshRef[a] != null )
                {
                    // ReadSTL runs inside the loop, so the file is read once for each filled slot,
                    // and each node receives the result of its own read.
                    lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddR( MultiViewerNETControl.MeshReader.ReadSTL( strSTLPfad ));
                }
            }
            return lstMeshRef;
        }

        /// <summary>
        /// The shape is built inside the loop, so each node receives a separately built mesh rather
        /// than one shared instance.
        /// </summary>
        public MultimeshClass AddR( eObjectType eObjType )
        {
            MultimeshClass lstMeshRef = new MultimeshClass();
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                if( m_lstCsgMeshRef[a] != null )
                {
                    switch( eObjType )
                    {
                        case eObjectType.STL:
                            break;
                        case eObjectType.CONE:
                            // Every primitive is centred on the origin with unit sizes. For
                            // example, the cone gets 1 and 1 for its two size arguments, and the
                            // cuboid and ellipsoid get (1, 1, 1).
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddR( MeshBuilder.BuildCone( new Vector3f( 0, 0, 0 ), 1, 1 ) );
                            break;
                        case eObjectType.CUBE:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddR( MeshBuilder.BuildCube( new Vector3f( 0, 0, 0 ), 1 ) );
                            break;
                        case eObjectType.CUBOID:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddR( MeshBuilder.BuildCuboid( new Vector3f( 0, 0, 0 ), new Vector3f( 1, 1, 1 ) ) );
                            break;
                        case eObjectType.CYLINDER:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddR( MeshBuilder.BuildCylinder( new Vector3f( 0, 0, 0 ), 1, 1 ) );
                            break;
                        case eObjectType.ELLIPSOID:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddR( MeshBuilder.BuildEllipsoid( new Vector3f( 0, 0, 0 ), new Vector3f( 1, 1, 1 ) ) );
                            break;
                        case eObjectType.ELLIPTICCYLINDER:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddR( MeshBuilder.BuildEllipticCylinder( new Vector3f( 0, 0, 0 ), new Vector2f( 1, 1 ), 1 ) );
                            break;
                        case eObjectType.SPHERE:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddR( MeshBuilder.BuildSphere( new Vector3f( 0, 0, 0 ), 1 ) );
                            break;
                    }
                }


            }
            return lstMeshRef;
        }

        /// <summary>
        /// Mirrors AddR(MultimeshClass) with the same index pairing, but calls AddL on each node.
        /// </summary>
        public MultimeshClass AddL( MultimeshClass multiMesh )
        {
            MultimeshClass lstMeshRef = new MultimeshClass();
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                if( m_lstCsgMeshRef[a] != null )
                {
                    lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddL( new MultiViewerNETControl.Mesh( multiMesh.Meshes[a] ) );
                }
            }
            return lstMeshRef;
        }

        /// <summary>
        /// The whole loop sits inside the try, so the result holds entries only for the slots
        /// processed before any exception.
        /// </summary>
        public MultimeshClass AddL( string strSTLPfad )
        {
            MultimeshClass lstMeshRef = new MultimeshClass();
            try
            {
                for( int a = 0; a < m_nAnzahl; a++ )
                {
                    if( m_lstCsgMeshRef[a] != null )
                    {
                        lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddL( MultiViewerNETControl.MeshReader.ReadSTL( strSTLPfad ) );
                    }
                }
            }
            catch( Exception )
            {

            }
            return lstMeshRef;
        }

        /// <summary>
        /// Builds the same origin-centred, unit-sized shapes as AddR(eObjectType) and passes them
        /// to AddL instead.
        /// </summary>
        public MultimeshClass AddL( eObjectType eObjType )
        {
            MultimeshClass lstMeshRef = new MultimeshClass();
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                if( m_lstCsgMeshRef[a] != null )
                {
                    switch( eObjType )
                    {

                        case eObjectType.CONE:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddL( MeshBuilder.BuildCone( new Vector3f( 0, 0, 0 ), 1, 1 ) );
                            break;
                        case eObjectType.CUBE:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddL( MeshBuilder.BuildCube( new Vector3f( 0, 0, 0 ), 1 ) );
                            break;
                        case eObjectType.CUBOID:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddL( MeshBuilder.BuildCuboid( new Vector3f( 0, 0, 0 ), new Vector3f( 1, 1, 1 ) ) );
                            break;
                        case eObjectType.CYLINDER:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddL( MeshBuilder.BuildCylinder( new Vector3f( 0, 0, 0 ), 1, 1 ) );
                            break;
                        case eObjectType.ELLIPSOID:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddL( MeshBuilder.BuildEllipsoid( new Vector3f( 0, 0, 0 ), new Vector3f( 1, 1, 1 ) ) );
                            break;
                        case eObjectType.ELLIPTICCYLINDER:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddL( MeshBuilder.BuildEllipticCylinder( new Vector3f( 0, 0, 0 ), new Vector2f( 1, 1 ), 1 ) );
                            break;
                        case eObjectType.SPHERE:
                            lstMeshRef.Meshes[a] = m_lstCsgMeshRef[a].AddL( MeshBuilder.BuildSphere( new Vector3f( 0, 0, 0 ), 1 ) );
                            break;
                    }
                }
            }
            return lstMeshRef;
        }

        /// <summary>
        /// Returns the internal array itself, not a copy, so assignments through it change the
        /// slots that every method here iterates.
        /// </summary>
        public CSGNodeSubtractionRef[] Meshes
        {
            get { return m_lstCsgMeshRef;}
        }

        /// <summary>
        /// Hands each node the entry at its own index in meshRef. Entries are matched to nodes by
        /// position, the same pairing AddL uses when it fills its result.
        /// </summary>
        public void RemoveL( MultimeshClass meshRef )
        {
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                if( m_lstCsgMeshRef[a] != null )
                {
                    m_lstCsgMeshRef[a].RemoveL( meshRef.Meshes[a] );
                }
            }
        }

        /// <summary>
        /// Same index pairing as RemoveL, but calls RemoveR on each filled slot.
        /// </summary>
        public void RemoveR( MultimeshClass meshRef )
        {
            for( int a = 0; a < m_nAnzahl; a++ )
            {
                if( m_lstCsgMeshRef[a] != null )
                {
                    m_lstCsgMeshRef[a].RemoveR( meshRef.Meshes[a] );
                }
            }
        }

    }
}
