/*
 * Wraps a pointer to a native RenderObjectAttribute record and exposes its visibility flags and
 * global translation as properties with Description and Category metadata for property grids.
 * Copies and op_Assign share the same pointer, and op_Equality compares pointers, not contents.
 * Every accessor dereferences the pointer, so an instance made with the parameterless constructor
 * needs op_Assign before any property is used. Dispose releases nothing.
 */
using System;
using MELTEFEN.MultiViewer;

namespace MultiViewerNETControl.utility
{
    public unsafe class RenderObjectAttributes : IDisposable
    {
        /// <summary>
        /// This class never allocates or frees the record, and several wrappers may point at the
        /// same one.
        /// </summary>
        protected RenderObjectAttribute* m_Attribute;
        /// <summary>
        /// Holds the Vector3f last given to GlobalTranslation, so its VectorChanged handler can be
        /// detached on the next assignment.
        /// </summary>
        protected Vector3f m_vector;

        public RenderObjectAttributes(RenderObjectAttribute* attr)
        {
            m_Attribute = attr;
        }

        /// <summary>
        /// Shares the other's native record, as op_Assign does.
        /// </summary>
        public RenderObjectAttributes(RenderObjectAttributes other)
        {
            m_Attribute = other.m_Attribute;
        }

        public RenderObjectAttributes()
        {
        }

        [System.ComponentModel.DescriptionAttribute("Gets or sets the visible state for the selected object"),
        System.ComponentModel.CategoryAttribute("View")]
        public bool Visible
        {
            get
            {
                // The native flag is an integer. Any nonzero value reads as true, and the setter
                // writes only 1 or 0.
                return (m_Attribute->visible != 0);
            }
            set
            {
                if (value == true)
                {
                    m_Attribute->visible = 1;
                }
                else
                {
                    m_Attribute->visible = 0;
                }
            }
        }

        [System.ComponentModel.DescriptionAttribute("Changes the visible state of the bounding box"),
        System.ComponentModel.CategoryAttribute("BoundingBox")]
        public bool BoundingBoxVisible
        {
            get
            {
                return (m_Attribute->boundingBoxVisible != 0);
            }
            set
            {
                if (value == true)
                {
                    m_Attribute->boundingBoxVisible = 1;
                }
                else
                {
                    m_Attribute->boundingBoxVisible = 0;
                }
            }
        }

        [System.ComponentModel.DescriptionAttribute("Gets or sets the global translation for the selected object"),
        System.ComponentModel.CategoryAttribute("Global Translation"),
        System.ComponentModel.ReadOnlyAttribute(false)]
        public Vector3f GlobalTranslation
        {
            // Write-only. Copies X, Y and Z into the native record, then subscribes to the vector
            // so later edits to it are copied again. The old vector is unsubscribed first, so
            // assigning the same instance twice still leaves one handler.
            set
            {
                if (!object.ReferenceEquals(m_vector, null))
                {
                    m_vector.VectorChanged -= new VectorChangedHandler(OnGlobalTranslationChanged);
                }
                m_vector = value;
                m_Attribute->globalTranslation.x = m_vector.X;
                m_Attribute->globalTranslation.y = m_vector.Y;
                m_Attribute->globalTranslation.z = m_vector.Z;

                m_vector.VectorChanged += new VectorChangedHandler(OnGlobalTranslationChanged);
            }
        }

        /// <summary>
        /// Runs the setter again with the changed vector. Because that vector is the stored one,
        /// the setter detaches and reattaches the same handler, then copies the new components.
        /// </summary>
        private void OnGlobalTranslationChanged(Vector3f vector)
        {
            GlobalTranslation = vector;
        }

        /// <summary>
        /// Compares native pointers, so two distinct wrappers over the same record count as equal.
        /// </summary>
        public bool op_Equality(ref RenderObjectAttributes other)
        {
            return m_Attribute == other.m_Attribute;
        }
        public bool op_Inequality(ref RenderObjectAttributes other)
        {
            return m_Attribute != other.m_Attribute;
        }
        /// <summary>
        /// Repoints this wrapper at another record. The existing GlobalTranslation subscription
        /// stays attached and will write into the new record.
        /// </summary>
        public RenderObjectAttributes op_Assign(RenderObjectAttribute* other)
        {
            m_Attribute = other;
            return this;
        }
        public RenderObjectAttributes op_Assign(ref RenderObjectAttributes other)
        {
            m_Attribute = other.m_Attribute;
            return this;
        }
 #region dispose
        ~RenderObjectAttributes() { Dispose(false); }
        /// <summary>
        /// The pointer is left as it is on both the explicit and the finalizer path.
        /// </summary>
        protected virtual void Dispose(bool beingDisposed)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
#endregion
    };
}
