/*
 * Declares two attribute types that derive from RenderObjectAttributes and add only render-mode
 * enumerations. Each constructor just forwards a native attribute pointer or another instance to
 * the base class, or builds a default.
 */
namespace MultiViewerNETControl.utility
{
    public class MeshAttributes : RenderObjectAttributes
    {
        #region Enumerators
        /// <summary>
        /// Explicit values pin each mode to an int, so a cast from int maps 0 to SOLID and 2 to
        /// SOLID_WIREFRAME.
        /// </summary>
        public enum eMeshRenderMode : int
        {
            HIDDEN_LINE = 3,
            SOLID_WIREFRAME = 2,
            WIREFRAME = 1,
            SOLID = 0
        };
        #endregion

        /// <summary>
        /// The unsafe constructor hands the raw native attribute pointer straight to the base
        /// class. Neither type adds state of its own.
        /// </summary>
        public unsafe MeshAttributes(MELTEFEN.MultiViewer.RenderObjectAttribute* attr)
            : base(attr)
        {
        }

        public MeshAttributes(MeshAttributes other)
            : base(other)
        {
        }

        public MeshAttributes()
        { }
    }

    public class VolumeAttributes : RenderObjectAttributes
    {
        #region Enumerators
        public enum eVolumeRenderMode : int
        {
            INTENSITY = 1,
            SHADED = 0
        };
        #endregion

        public unsafe VolumeAttributes(MELTEFEN.MultiViewer.RenderObjectAttribute* attr)
            : base(attr)
        {
        }
   
        public VolumeAttributes(VolumeAttributes other)
            : base(other)
        {
        }

        public VolumeAttributes()
        { }

    }
}
