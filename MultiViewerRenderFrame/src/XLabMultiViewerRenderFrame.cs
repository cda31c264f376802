/*
 * Hosts a WinForms render frame on top of MultiViewerNETControl that keeps a named view and a view
 * type, and routes mouse input and projection setup by them. Perspective frames pass mouse moves
 * to the base and zoom on the wheel. Orthogonal frames resize a square orthographic box whose
 * half-width is m_dViewDistance, and preview frames ignore the wheel. Setting View or ViewType
 * only stores the value; SetNormalPosition applies the camera and projection for the current View.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MultiViewerRenderFrame
{
    /// <summary>
    /// Each alias equals one of the three base values, so the comparisons against perspective,
    /// orthognal and preview also match the aliases.
    /// </summary>
    public enum eViewType
    {
        perspective,
        orthognal,
        preview,
        // The names that 011 uses for the same types.
        PERSPECTIVE = perspective,
        VIEWTYPE_OPENGL = perspective,
        full = perspective,
        ORTHOGONAL = orthognal,
        VIEWTYPE_GDI = orthognal,
        VIEWTYPE_NONE = preview,
        ONE_VIEW = preview,
        beamEyeView = preview
    };

    public class XLabMultiViewerRenderFrame : MultiViewerNETControl.MultiViewerNETControl
    {
        private System.ComponentModel.IContainer components;
        protected Declaration.eViews m_eView = Declaration.eViews.YZ;
        protected eViewType m_eViewType = eViewType.perspective;
        /// <summary>
        /// Half-width and half-height of the orthographic box; the start of 10 matches the ±10 box
        /// that SetNormalPosition sets.
        /// </summary>
        protected double m_dViewDistance = 10.0;

        public XLabMultiViewerRenderFrame()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (m_eViewType == eViewType.perspective)
            {
                // Integer division runs before the sign flip, so one wheel notch of +120 calls
                // zoom(-40).
                this.zoom(e.Delta / 3 * -1);
                redraw();
            }
            else if (m_eViewType == eViewType.orthognal)
            {
                // e.Delta / 80 is integer division, so ±120 moves the distance by exactly ±1, and
                // any delta between -79 and 79 adds nothing.
                double dViewVal = m_dViewDistance + e.Delta / 80;
                // A step that would reach or go below zero is dropped and the current distance is kept.
                if (dViewVal <= 0) return;
                m_dViewDistance = dViewVal;
                // Keeps the box square and centred at ±distance, with the depth range fixed at
                // ±1000.
                SetProjectionOrthogonalRH(-1.0 * this.m_dViewDistance, this.m_dViewDistance, -1.0 * this.m_dViewDistance, this.m_dViewDistance, -1000.0, 1000.0);
                redraw();
            }
            else if(m_eViewType == eViewType.preview)
            {
                return;
            }
            else
            {
                // Reached only by a value outside the three base members, such as an integer cast
                // to eViewType.
                base.OnMouseWheel(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Orthogonal and preview frames drop mouse moves, so only perspective frames get the
            // base class's mouse-move handling.
            if (m_eViewType == eViewType.perspective)
            {
                base.OnMouseMove(e);
            }
        }

        public Declaration.eViews View
        {
            get { return m_eView; }
            set { m_eView = value; }
        }

        public eViewType ViewType
        {
            get { return m_eViewType; }
            set { m_eViewType = value; }
        }
        public void SetNormalPosition()
        {
            switch (m_eView)
            {
                // The three planar views share the same ±10 orthographic box and differ only in
                // the last two arguments to SetViewPosition.
                case Declaration.eViews.YZ:
                    {
                        this.SetViewPosition(0, 0, 0, 0, 0);
                        this.SetProjectionOrthogonalRH(-10.0, 10.0, -10.0, 10.0, -1000.0, 1000.0);
                        break;
                    }
                case Declaration.eViews.XY:
                    {
                        this.SetViewPosition(0, 0, 0, 90, 0);
                        this.SetProjectionOrthogonalRH(-10.0, 10.0, -10.0, 10.0, -1000.0, 1000.0);
                        break;
                    }
                case Declaration.eViews.XZ:
                    {
                        this.SetViewPosition(0, 0, 0, 0, -90);
                        this.SetProjectionOrthogonalRH(-10.0, 10.0, -10.0, 10.0, -1000.0, 1000.0);
                        break;
                    }
                case Declaration.eViews.KV:
                    {
                        this.SetProjectionPerspectiveRH(1.0, 0.1, 1000.0);
                        SetViewPosition(0, 0, 0, 0, 0);
                        break;
                    }
                case Declaration.eViews.TPerspective:
                    {
                        SetViewPosition(0, 0, -20, 45, 45);
                        this.SetProjectionPerspectiveRH(1.0, 1.0, 1000.0);
                        SetViewPosition(0, 0, -20, 0, 45);
                        break;
                    }
            }
        }

        /// <summary>
        /// Only the sign of Value counts: positive narrows the box by one, negative widens it by
        /// one, and zero reapplies the current box. For example, from a distance of 1 a positive
        /// Value steps to 0, which is undone to 1. This also runs for preview frames, and unlike
        /// the wheel handler it does not call redraw.
        /// </summary>
        public void SetOrthogonalPosition(int Value)
        {
            if(m_eViewType != eViewType.perspective)
            {
                if(Value > 0)
                {
                    m_dViewDistance--;
                    
                    // Undoes the step so the distance never drops to zero or below from a positive
                    // start.
                    if (m_dViewDistance <= 0.0)
                        m_dViewDistance++;
                }
                else if(Value < 0)
                {
                    m_dViewDistance++;
                }

                SetProjectionOrthogonalRH(-1.0 * this.m_dViewDistance, this.m_dViewDistance, -1.0 * this.m_dViewDistance, this.m_dViewDistance, -1000.0, 1000.0);
            }
        }
    }
}
