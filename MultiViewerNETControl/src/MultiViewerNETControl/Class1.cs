/*
 * Wraps native MultiViewer scene objects behind raw pointers so managed callers can read and
 * change them. Each wrapper keeps one pointer and either reads or writes fields at fixed offsets
 * from it, or hands it to native helpers in MELTEFEN.MultiViewer. MeshRef and VolumeRef split a
 * native object into a data part, with geometry facts such as centre, radius or voxel dimensions,
 * and an attribute part, with display flags, render mode and, for meshes, a transform matrix.
 * SGGeometryNodeRef and CSGNodeSubtractionBase add and remove meshes on scene nodes and return
 * MeshRef wrappers for what was added. No type here frees native memory, so every pointer must
 * stay live while a wrapper uses it.
 */
namespace MultiViewerNETControl
{
    /// <summary>
    /// Managed three-float point or direction, passed by value into the transform and bounding-box
    /// calls.
    /// </summary>
    public struct Vector3f
    {
        public float x;
        public float y;
        public float z;

        /// <summary>
        /// Narrows each double to float, so a value like 0.1 keeps only float precision, about
        /// seven significant digits.
        /// </summary>
        public Vector3f(double x, double y, double z)
        {
            this.x = (float)x;
            this.y = (float)y;
            this.z = (float)z;
        }

        public Vector3f(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>
    /// Read-only view of native mesh data that copies only the pointer, so copies share one native
    /// object and a default instance holds a null pointer.
    /// </summary>
    public struct MeshData
    {
        private unsafe MELTEFEN.MultiViewer.MeshData* m_Data;

        public unsafe MeshData(MELTEFEN.MultiViewer.MeshData* data)
        {
            m_Data = data;
        }

        public unsafe float GetRadius()
        {
            // The offset counts floats, not bytes: index 11 times four bytes is byte offset 44.
            float radius = (float)*((float*)m_Data + 11);

            return radius;
        }

        /// <summary>
        /// The centre of the mesh's own box, before any transform: the three floats before the
        /// radius (byte offsets 32 to 44).
        /// </summary>
        public unsafe Vector3f GetCenter()
        {
            float* center = (float*)m_Data + 8;
            return new Vector3f(center[0], center[1], center[2]);
        }
    }

    /// <summary>
    /// Writable view of a native mesh's display settings: a visibility flag at byte 24, a
    /// bounding-box flag at byte 44, a double 4x4 transform starting at byte 48 and a render-mode
    /// integer.
    /// </summary>
    public struct MeshAttribute
    {
        private unsafe MELTEFEN.MultiViewer.MeshAttribute* m_Attribute;

        public unsafe MeshAttribute(MELTEFEN.MultiViewer.MeshAttribute* attribute)
        {
            m_Attribute = attribute;
        }

        /// <summary>
        /// RM_XRAY is another name for XRAY and shares its number, so it takes the XRAY case in
        /// SetRenderMode.
        /// </summary>
        public enum RenderMode
        {
            XRAY = 3,
            RM_XRAY = XRAY,
            SOLID_WIREFRAME = 2,
            WIREFRAME = 1,
            SOLID = 0,
        }

        public void SetRenderMode(RenderMode mode)
        {
            // A value outside the listed cases, such as (RenderMode)5, matches nothing and leaves
            // the stored mode unchanged.
            switch (mode)
            {
                case RenderMode.SOLID:
                    {
                        // The offset counts ints, so 48 ints is byte offset 192.
                        unsafe
                        {
                            *((int*)m_Attribute + 48) = 0;
                        }
                    }
                    break;
                case RenderMode.WIREFRAME:
                    {
                        unsafe
                        {
                            *((int*)m_Attribute + 48) = 1;
                        }
                    }
                    break;
                case RenderMode.SOLID_WIREFRAME:
                    {
                        unsafe
                        {
                            *((int*)m_Attribute + 48) = 2;
                        }
                    }
                    break;
                case RenderMode.XRAY:
                    {
                        unsafe
                        {
                            *((int*)m_Attribute + 48) = 4;
                        }
                    }
                    break;
            }
        }

        public bool Visible
        {
            get
            {
                unsafe
                {
                    // Any nonzero byte reads as visible; the setter only ever writes 1 or 0.
                    return *((byte*)m_Attribute + 24) != (byte)0;
                }
            }
            set
            {
                unsafe
                {
                    if (value == true)
                    {
                        *((sbyte*)m_Attribute + 24) = (sbyte)1;
                    }
                    else
                    {
                        *((sbyte*)m_Attribute + 24) = (sbyte)0;
                    }
                }
            }
        }

        public bool BoundingBox
        {
            get
            {
                unsafe
                {
                    // Same byte-flag rule as Visible, at byte offset 44.
                    return *((byte*)m_Attribute + 44) != (byte)0;
                }
            }
            set
            {
                unsafe
                {
                    if (value == true)
                    {
                        *((sbyte*)m_Attribute + 44) = (sbyte)1;
                    }
                    else
                    {
                        *((sbyte*)m_Attribute + 44) = (sbyte)0;
                    }
                }
            }
        }

        public void Transform_SetIdentity()
        {
            unsafe
            {
                // The matrix lives inline in the attribute, so the pointer is offset in bytes
                // before the cast; this discards whatever earlier Transform_ calls built up.
                MELTEFEN.MultiViewer.Matrix44dHelpers.setIdentity((MELTEFEN.MultiViewer.Matrix44d*)((byte*)m_Attribute + 48));
            }
        }

        /// <summary>
        /// Each transform step acts after the steps before it; angles are in degrees.
        /// </summary>
        public void Transform_Rotate(Vector3f axis, float angle)
        {
            unsafe
            {
                MELTEFEN.MultiViewer.Matrix44dHelpers.rotate((MELTEFEN.MultiViewer.Matrix44d*)((byte*)m_Attribute + 48), axis.x, axis.y, axis.z, angle);
            }
        }

        public void Transform_Scale(Vector3f factor)
        {
            unsafe
            {
                // Like the other Transform_ methods this changes the stored matrix in place, so
                // call Transform_SetIdentity first when a fresh transform is wanted.
                MELTEFEN.MultiViewer.Matrix44dHelpers.scale((MELTEFEN.MultiViewer.Matrix44d*)((byte*)m_Attribute + 48), factor.x, factor.y, factor.z);
            }
        }

        public void Transform_Translate(Vector3f offset)
        {
            unsafe
            {
                MELTEFEN.MultiViewer.Matrix44dHelpers.translate((MELTEFEN.MultiViewer.Matrix44d*)((byte*)m_Attribute + 48), offset.x, offset.y, offset.z);
            }
        }
    }

    /// <summary>
    /// Wraps one native mesh; data and attribute are read once in the constructor, so they keep the
    /// pointers found at that moment.
    /// </summary>
    public class MeshRef
    {
        public MeshData data;
        public MeshAttribute attribute;

        public unsafe MELTEFEN.MultiViewer.Mesh* m_pMesh;

        public unsafe MeshRef(MELTEFEN.MultiViewer.Mesh* mesh)
        {
            m_pMesh = mesh;
            // The native mesh holds its data pointer in the second pointer slot and its attribute
            // pointer in the third.
            data = new MeshData(*((MELTEFEN.MultiViewer.MeshData**)mesh + 1));
            attribute = new MeshAttribute(*((MELTEFEN.MultiViewer.MeshAttribute**)mesh + 2));
        }

        /// <summary>
        /// An empty reference: data and attribute stay default with null pointers, so callers
        /// should test IsValid before touching them.
        /// </summary>
        public unsafe MeshRef()
        {
            m_pMesh = null;
        }

        public unsafe bool IsValid()
        {
            // Checks only the mesh pointer, not the data or attribute pointers.
            return m_pMesh != null;
        }
    }

    /// <summary>
    /// Scene-graph node holding meshes; the pointer is stored as ObjectTypes* and cast to
    /// SGGeometryNode* on each call.
    /// </summary>
    public class SGGeometryNodeRef
    {
        public unsafe MELTEFEN.MultiViewer.ObjectTypes* m_pNode;

        public unsafe SGGeometryNodeRef(MELTEFEN.MultiViewer.ObjectTypes* node)
        {
            m_pNode = node;
        }

        public unsafe SGGeometryNodeRef()
        {
            m_pNode = null;
        }

        public unsafe MeshRef Add(Mesh mesh)
        {
            // The returned MeshRef wraps the pointer addMesh returns; keep it, since Remove passes
            // that m_pMesh pointer back to removeMesh.
            return new MeshRef(MELTEFEN.MultiViewer.DataSetHelper.addMesh((MELTEFEN.MultiViewer.SGGeometryNode*)m_pNode, mesh.m_pMesh, 0));
        }
        public unsafe void Remove(MeshRef mesh)
        {
            MELTEFEN.MultiViewer.DataSetHelper.removeMesh((MELTEFEN.MultiViewer.SGGeometryNode*)m_pNode, mesh.m_pMesh);
        }
    }

    /// <summary>
    /// CSG subtraction node with left and right mesh operands and its own transform; m_pNode is
    /// assigned by the caller, and every member dereferences it.
    /// </summary>
    public class CSGNodeSubtractionBase
    {

        public unsafe MELTEFEN.MultiViewer.CSGSubtraction* m_pNode;

        public unsafe MeshRef AddL(Mesh mesh)
        {
            // Passes the address of the left operand field inside the native node, so the mesh
            // goes to that operand.
            return new MeshRef(MELTEFEN.MultiViewer.DataSetHelper.addMesh(&((MELTEFEN.MultiViewer.CSGSubtraction*)m_pNode)->left, mesh.m_pMesh, 0));
        }
        public unsafe MeshRef AddR(Mesh mesh)
        {
            return new MeshRef(MELTEFEN.MultiViewer.DataSetHelper.addMesh(&((MELTEFEN.MultiViewer.CSGSubtraction*)m_pNode)->right, mesh.m_pMesh, 0));
        }

        public unsafe void RemoveL(MeshRef mesh)
        {
            // Must target the side the mesh was added to; RemoveL with a mesh added through AddR
            // passes the wrong operand.
            MELTEFEN.MultiViewer.DataSetHelper.removeMesh(&((MELTEFEN.MultiViewer.CSGSubtraction*)m_pNode)->left, mesh.m_pMesh);
        }
        public unsafe void RemoveR(MeshRef mesh)
        {
            MELTEFEN.MultiViewer.DataSetHelper.removeMesh(&((MELTEFEN.MultiViewer.CSGSubtraction*)m_pNode)->right, mesh.m_pMesh);
        }

        public unsafe void Transform_SetIdentity()
        {
            // The node transform is a field of the subtraction node, separate from the matrix at
            // byte 48 of each mesh's attribute.
            MELTEFEN.MultiViewer.Matrix44dHelpers.setIdentity(&((MELTEFEN.MultiViewer.CSGSubtraction*)m_pNode)->transform);
        }

        /// <summary>
        /// Like the mesh transforms: each step acts after the steps before it; angles in degrees.
        /// </summary>
        public unsafe void Transform_Rotate(Vector3f axis, float angle)
        {
            MELTEFEN.MultiViewer.Matrix44dHelpers.rotate(&m_pNode->transform, axis.x, axis.y, axis.z, angle);
        }

        public unsafe void Transform_Translate(Vector3f offset)
        {
            MELTEFEN.MultiViewer.Matrix44dHelpers.translate(&m_pNode->transform, offset.x, offset.y, offset.z);
        }

        /// <summary>
        /// The lower corner of the box around the left operand's meshes in world coordinates.
        /// </summary>
        public unsafe Vector3f GetLBB0()
        {
            MELTEFEN.MultiViewer.Vector3f min, max;
            // The box is computed afresh from the left meshes and the node transform on every
            // call, so it follows later AddL, RemoveL and Transform_ calls; the right operand is
            // not included.
            MELTEFEN.MultiViewer.DataSetHelper.getBoundingBox(&m_pNode->left, &m_pNode->transform, &min, &max);
            return new Vector3f(min.x, min.y, min.z);
        }

        /// <summary>
        /// The upper corner of that box.
        /// </summary>
        public unsafe Vector3f GetLBB1()
        {
            MELTEFEN.MultiViewer.Vector3f min, max;
            // Repeats the full computation of GetLBB0, so reading both corners costs two native
            // box queries.
            MELTEFEN.MultiViewer.DataSetHelper.getBoundingBox(&m_pNode->left, &m_pNode->transform, &min, &max);
            return new Vector3f(max.x, max.y, max.z);
        }
    }

    /// <summary>
    /// Read-only view of native volume data exposing its grid size.
    /// </summary>
    public struct VolumeData
    {
        private unsafe MELTEFEN.MultiViewer.VolumeData* m_Data;

        public unsafe VolumeData(MELTEFEN.MultiViewer.VolumeData* data)
        {
            m_Data = data;
        }

        public unsafe int DimensionX
        {
            get
            {
                unsafe
                {
                    // Int indices 18, 19 and 20 are byte offsets 72, 76 and 80, three consecutive
                    // ints.
                    return *((int*)m_Data + 18);
                }
            }
        }
        public unsafe int DimensionY
        {
            get
            {
                unsafe
                {
                    return *((int*)m_Data + 19);
                }
            }
        }
        public unsafe int DimensionZ
        {
            get
            {
                unsafe
                {
                    return *((int*)m_Data + 20);
                }
            }
        }
    }

    /// <summary>
    /// Display settings of a native volume, using the same bounding-box byte (44) and render-mode
    /// slot (int 48, byte 192) as MeshAttribute.
    /// </summary>
    public struct VolumeAttribute
    {
        private unsafe MELTEFEN.MultiViewer.VolumeAttribute* m_Attribute;

        public unsafe VolumeAttribute(MELTEFEN.MultiViewer.VolumeAttribute* attribute)
        {
            m_Attribute = attribute;
        }

        public bool BoundingBox
        {
            get
            {
                unsafe
                {
                    return *((byte*)m_Attribute + 44) != (byte)0;
                }
            }
            set
            {
                unsafe
                {
                    if (value == true)
                    {
                        *((sbyte*)m_Attribute + 44) = (sbyte)1;
                    }
                    else
                    {
                        *((sbyte*)m_Attribute + 44) = (sbyte)0;
                    }
                }
            }
        }

        public enum RenderMode
        {
            INTENSITY = 1,
            SHADED = 0,
        }

        public void SetRenderMode(RenderMode mode)
        {
            // Values other than SHADED and INTENSITY match no case and leave the stored mode as it
            // was.
            switch (mode)
            {
                case RenderMode.SHADED:
                    {
                        unsafe
                        {
                            *((int*)m_Attribute + 48) = 0;
                        }
                    }
                    break;
                case RenderMode.INTENSITY:
                    {
                        unsafe
                        {
                            *((int*)m_Attribute + 48) = 1;
                        }
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Volume counterpart of MeshRef, with the same rules for the empty constructor and IsValid:
    /// only m_pVolume is checked, and data and attribute hold null pointers when it is null.
    /// </summary>
    public class VolumeRef
    {
        public VolumeData data;
        public VolumeAttribute attribute;
        public unsafe MELTEFEN.MultiViewer.Volume* m_pVolume;

        public unsafe VolumeRef(MELTEFEN.MultiViewer.Volume* volume)
        {
            m_pVolume = volume;
            // Same pointer layout as MeshRef: data in the second pointer slot, attribute in the
            // third.
            data = new VolumeData(*((MELTEFEN.MultiViewer.VolumeData**)volume + 1));
            attribute = new VolumeAttribute(*((MELTEFEN.MultiViewer.VolumeAttribute**)volume + 2));
        }

        public unsafe VolumeRef()
        {
            m_pVolume = null;
        }

        public unsafe bool IsValid()
        {
            return m_pVolume != null;
        }
    }
}
