/*
 * Keeps one mesh reference slot for each value of Declaration.eViews and treats them as a group.
 * Transform and bounding-box changes fan out to the attribute of every filled slot, while reads
 * such as the bounding-box flag and the center come from the first filled slot only. Empty (null)
 * slots are skipped everywhere, so views can be filled or cleared one by one through their index.
 */
using System;
using MultiViewerNETControl;

namespace XLabGUI
{
    public class MultimeshClass
    {
        private MeshRef[] m_lstMeshlist;
        private int m_nAnzahl;

        public void Init()
        {
            // The slot count equals the number of names declared in eViews, so there is one slot
            // per view.
            m_nAnzahl = Enum.GetValues(typeof(Declaration.eViews)).Length;
            m_lstMeshlist = new MeshRef[m_nAnzahl];
            for (int i = 0; i < m_nAnzahl; i++)
            {
                m_lstMeshlist[i] = null;
            }
        }

        public MultimeshClass()
        {
            Init();
        }

        public void ClearAll()
        {
            for (int i = 0; i < m_nAnzahl; i++)
            {
                MeshRef mesh = m_lstMeshlist[i];
            }
        }

        /// <summary>
        /// An index outside 0 to m_nAnzahl-1 is ignored without error; with three views, indexes 3
        /// and -1 change nothing.
        /// </summary>
        public void SetMeshRef(MeshRef meshRef, int nIndex)
        {
            if (m_nAnzahl > nIndex && nIndex >= 0)
            {
                m_lstMeshlist[nIndex] = meshRef;

            }
        }
        public void DeleteMeshRef(int nIndex)
        {
            if (nIndex < m_nAnzahl
                && nIndex >= 0)
            {
                m_lstMeshlist[nIndex] = null;
            }
        }

        /// <summary>
        /// Returns the internal array itself, not a copy, so writes into it change this object's
        /// slots.
        /// </summary>
        public MeshRef[] Meshes
        {
            get { return m_lstMeshlist; }
        }

        public void CreateElement()
        {
        }

        public void Transform_SetIdentity()
        {
            for (int i = 0; i < m_nAnzahl; i++)
            {
                if (m_lstMeshlist[i] != null)
                {
                    m_lstMeshlist[i].attribute.Transform_SetIdentity();
                }
            }
        }

        public void Transform_Scale(Vector3f vector3d)
        {
            for (int i = 0; i < m_nAnzahl; i++)
            {
                if (m_lstMeshlist[i] != null)
                {
                    m_lstMeshlist[i].attribute.Transform_Scale(vector3d);
                }
            }
        }

        public void Transform_Translate(Vector3f vector3d)
        {
            for (int i = 0; i < m_nAnzahl; i++)
            {
                if (m_lstMeshlist[i] != null)
                {
                    m_lstMeshlist[i].attribute.Transform_Translate(vector3d);
                }
            }
        }

        public void Transform_Rotate(Vector3f df, double dRotValue)
        {
            for (int i = 0; i < m_nAnzahl; i++)
            {
                if (m_lstMeshlist[i] != null)
                {
                    // The angle is narrowed from double to float for the attribute call.
                    m_lstMeshlist[i].attribute.Transform_Rotate(df, (float)dRotValue);
                }
            }
        }

        public bool BoundingBox
        {
            get
            {
                // Reports the flag of the first filled slot only. It returns false when every slot
                // is empty.
                for (int i = 0; i < m_nAnzahl; i++)
                {
                    if (m_lstMeshlist[i] != null)
                    {
                      return  m_lstMeshlist[i].attribute.BoundingBox;
                    }
                }
                return false;
            }
            set
            {
                bool bBoundingBox = value;
                // Writes the flag to every filled slot, so afterwards the getter reflects the
                // value just set.
                for (int i = 0; i < m_nAnzahl; i++)
                {
                    if (m_lstMeshlist[i] != null)
                    {
                        m_lstMeshlist[i].attribute.BoundingBox = bBoundingBox;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the data center of the first filled slot, or the origin (0,0,0) when all slots
        /// are empty.
        /// </summary>
        public Vector3f GetCenter()
        {
            Vector3f vecRet = new Vector3f(0, 0, 0);

            for (int i = 0; i < m_nAnzahl; i++)
            {
                if (m_lstMeshlist[i] != null)
                {
                     return m_lstMeshlist[i].data.GetCenter();
                }
            }
            return vecRet;
        }
        public bool Equals(MultimeshClass refObj)
        {
            // Compares attributes slot by slot at the same index in refObj. Slots that are empty
            // here are skipped, so two objects with no filled slots compare as equal.
            for (int i = 0; i < m_nAnzahl; i++)
            {
                if (m_lstMeshlist[i] != null)
                {
                    if (m_lstMeshlist[i].attribute.Equals(refObj.Meshes[i].attribute) == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        public bool Equals(MeshRef refObj)
        {
            // True as soon as any filled slot has an attribute equal to refObj's.
            for (int i = 0; i < m_nAnzahl; i++)
            {
                if (this.m_lstMeshlist[i] != null && refObj.attribute.Equals(this.m_lstMeshlist[i].attribute))
                {
                    return true;
                }
            }
            return false;
        }

        public bool Equals(MeshRef refObj, Declaration.eViews view)
        {
            // The view's integer value is used directly as the array index. Only that one slot is
            // checked.
            int nIndex = (int)view;
             if (this.m_lstMeshlist[nIndex] != null && this.m_lstMeshlist[nIndex].attribute.Equals(refObj.attribute))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void SetNull()
        {
            // Empties every slot while keeping the array and its length from Init.
            for (int i = 0; i < m_nAnzahl; i++)
            {
                m_lstMeshlist[i] = null;
            }
        }
    }
}
