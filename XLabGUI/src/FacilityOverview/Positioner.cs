/*
 * Edits a three-axis position in a WinForms user control, where each axis pairs a slider with a
 * spin box and the two mirror each other. The last accepted value of each axis is cached in
 * m_dCurrentX/Y/Z; every handler compares against that cache, which is how a change the control
 * caused itself is recognised and not passed on again. A user edit updates the partner control and
 * the cache, then raises PositionChanged with all three cached values and ObjectType. The control
 * subscribes itself to that event, so OnPositionChanged sees every change it raises. Limits sets
 * the ranges and min/max labels, and SetPosition writes a vector into the stored position and the
 * controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using XLabGUI.FacilityOverview.Facility;

namespace XLabGUI.FacilityOverview
{
    [DefaultEvent("PositionChanged")]
	public partial class Positioner : UserControl
	{
		#region Local variables
        
		/// <summary>
		/// Compared in OnPositionChanged against each event's object type; the events this control
		/// raises carry this value, so they always pass that test.
		/// </summary>
		private Facility.eFacilityObjectType m_objectType;
        /// <summary>
        /// Read back by Position; written only by the constructor, SetPosition and the single-axis
        /// setters, not by the slider or spin-box handlers.
        /// </summary>
        private Facility.Vector3F m_objectPosition;

        /// <summary>
        /// Keeps whatever Limits was given, including null; the ±1000 fallback in the setter
        /// reaches only the controls, so the getter then returns null.
        /// </summary>
        private Facility.Limits3F m_objectLimits;

        /// <summary>
        /// Last accepted value per axis. It starts at 0, which matches the designer's initial
        /// slider and spin-box values.
        /// </summary>
        protected decimal m_dCurrentX;
        protected decimal m_dCurrentY;
        protected decimal m_dCurrentZ;

        /// <summary>
        /// Subscribed by the constructor, so it is never null when the handlers below invoke it
        /// directly.
        /// </summary>
        public event PositionChangedEventHandler PositionChanged;

        #endregion

		#region Constructors and Destructor.

		public Positioner()
		{
			InitializeComponent();
            SetValues();
            // All three sliders are 0 from the designer at this point, so the stored position
            // starts at the origin.
            m_objectPosition = new Facility.Vector3F((float)m_zPositionSlider.CurrentValue, (float)m_yPositionSlider.CurrentValue, (float)m_zPositionSlider.CurrentValue);

            // Subscribed before anyone else can subscribe, so OnPositionChanged runs first for
            // every event this control raises.
            PositionChanged += new Facility.PositionChangedEventHandler(OnPositionChanged);
		}

		#endregion

        private void SetValues()
        {
        }

        /// <summary>
        /// Assigning NumericUpDown.Value raises its ValueChanged when the value differs, so each
        /// changed axis also passes through its spin-box handler and raises PositionChanged. A
        /// value outside a spin box's Minimum..Maximum throws ArgumentOutOfRangeException, which is
        /// not caught here, and any axes already set stay set.
        /// </summary>
        public void SetPosition(Vector3F value)
        {
            m_objectPosition.X = value.X;
            m_xPositionSlider.CurrentValue = value.X;
            m_xPositionNumericUpDown.Value = (decimal)(float)value.X;

            m_objectPosition.Y = value.Y; 
            m_yPositionSlider.CurrentValue = value.Y;
            m_yPositionNumericUpDown.Value = (decimal)(float)value.Y;           

            m_objectPosition.Z = value.Z;
            m_zPositionSlider.CurrentValue = value.Z;
            m_zPositionNumericUpDown.Value = (decimal)(float)value.Z;            
        }

        /// <summary>
        /// Only the stored position changes; sliders, spin boxes and the cache are left as they
        /// are, and no event is raised.
        /// </summary>
        public void SetPositionX( float x )
        {
            m_objectPosition.X = x;
        }
        public void SetPostionY( float y )
        {
            m_objectPosition.Y = y;
        }
        public void SetPositionZ( float z )
        {
            m_objectPosition.Z = z;
        }

        /// <summary>
        /// Replaces the whole label text, so passing "centimetres." gives back the designer's text.
        /// </summary>
        public void SetUnitsString(string strUnit)
        {
            m_infoLabel.Text = "All measurements in " + strUnit;
        }

        #region Public Properties

        public Facility.Vector3F Position
        {
            get
            {
                // Returns a new Vector3F, so changing the result leaves this control's stored
                // position untouched.
                return new Facility.Vector3F(m_objectPosition.X, m_objectPosition.Y, m_objectPosition.Z);               
            }
            set
            {
            }
        }

		public Facility.eFacilityObjectType ObjectType
		{
			get { return m_objectType; }
			set { m_objectType = value; }
		}

        public Facility.Limits3F Limits
        {
            get{ return m_objectLimits; }
            set 
            {                 
                m_objectLimits = value;
                // Null falls back to ±1000 on every axis, the same range the designer gives the
                // sliders and spin boxes.
                if (value == null)
                    value = new Limits3F(-1000, 1000, -1000, 1000, -1000, 1000);

                m_xPositionSlider.MinimumValue = value.XMin;
                m_xPositionSlider.MaximumValue = value.XMax;
                m_xPositionMax.Text = value.XMax.ToString();
                m_xPositionMin.Text = value.XMin.ToString();
                m_yPositionSlider.MinimumValue = value.YMin;
                m_yPositionSlider.MaximumValue = value.YMax;
                m_yPositionMin.Text = value.YMin.ToString();
                m_yPositionMax.Text = value.YMax.ToString();        
                m_zPositionSlider.MinimumValue = value.ZMin;
                m_zPositionSlider.MaximumValue = value.ZMax;
                m_zPositionMin.Text = value.ZMin.ToString();
                m_zPositionMax.Text = value.ZMax.ToString();

                // Narrowing a spin box's range moves a Value that lay outside it into the new
                // range, which runs that spin box's ValueChanged handler and so raises
                // PositionChanged.
                m_xPositionNumericUpDown.Minimum = (decimal)value.XMin;
                m_xPositionNumericUpDown.Maximum = (decimal)value.XMax;
                m_yPositionNumericUpDown.Minimum = (decimal)value.YMin;
                m_yPositionNumericUpDown.Maximum = (decimal)value.YMax;
                m_zPositionNumericUpDown.Minimum = (decimal)value.ZMin;
                m_zPositionNumericUpDown.Maximum = (decimal)value.ZMax;
            }
        }
		#endregion

		#region Event Handlers.

        /// <summary>
        /// Each axis is rounded to three decimals with Math.Round's default banker's rounding, so
        /// 1.2345 becomes 1.234. The result is applied only if it differs from the cache and fits
        /// the spin-box range. The cache is written before Value, so the spin-box handler sees no
        /// change and does not raise the event again. Because this control's own events arrive here
        /// too, a slider value such as 12.3456789 is snapped to 12.346 in the cache and in the spin
        /// box.
        /// </summary>
        protected void OnPositionChanged(object sender, Facility.PositionChangedEventArgs e)
		{
			// can throw an exception: out of range, usually
			try
			{
				if( ObjectType == e.ObjectType ) 
				{
					decimal dX = Math.Round((decimal)e.NewPosition.X, 3);
					if (m_dCurrentX != dX && dX >= m_xPositionNumericUpDown.Minimum && dX <= m_xPositionNumericUpDown.Maximum)
					{
						m_dCurrentX = dX;
						// NumericUpDown throws ArgumentOutOfRangeException outside its Minimum and
						// Maximum, so such a value is skipped by the condition above and the
						// other axes still update.
						m_xPositionNumericUpDown.Value = m_dCurrentX;
                        m_xPositionSlider.CurrentValue = (double)m_dCurrentX;
					}

					decimal dY = Math.Round((decimal)e.NewPosition.Y, 3);
					if (m_dCurrentY != dY && dY >= m_yPositionNumericUpDown.Minimum && dY <= m_yPositionNumericUpDown.Maximum)
					{
						m_dCurrentY = dY;
						m_yPositionNumericUpDown.Value = m_dCurrentY;
                        m_yPositionSlider.CurrentValue = (double)m_dCurrentY;
					}

					decimal dZ = Math.Round((decimal)e.NewPosition.Z, 3);
					if (m_dCurrentZ != dZ && dZ >= m_zPositionNumericUpDown.Minimum && dZ <= m_zPositionNumericUpDown.Maximum)
					{
						m_dCurrentZ = dZ;
						m_zPositionNumericUpDown.Value = m_dCurrentZ;
                        m_zPositionSlider.CurrentValue = (double)m_dCurrentZ;
					}
				}
			}
             catch( System.Exception ) 
			{
                   // object is out of range.
            }
        }

        /// <summary>
        /// Copies the slider value into the spin box and the cache, then raises PositionChanged
        /// with the cached Y and Z as they are.
        /// </summary>
        private void m_xPositionSlider_ValueChanged(object sender, XLabGUI.FacilityOverview.Controls.ValueChangedEventArgs e)
        {
            if(m_dCurrentX!=(decimal)(double)e.NewValue)
            {
                m_xPositionNumericUpDown.Value = (decimal)(double)e.NewValue;
                m_dCurrentX = (decimal)(double)e.NewValue;

                PositionChanged(this, new Facility.PositionChangedEventArgs(null, new Facility.Vector3F((float)(float)m_dCurrentX, (float)(float)m_dCurrentY, (float)(float)m_dCurrentZ), ObjectType));
            }
        }
        /// <summary>
        /// Copies the spin-box value into the slider and the cache; the equality check turns the
        /// echo of a change made by OnPositionChanged or a slider handler into a no-op.
        /// </summary>
        private void m_xPositionNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if(m_dCurrentX != m_xPositionNumericUpDown.Value)
            {
                m_xPositionSlider.CurrentValue = (float)m_xPositionNumericUpDown.Value;
                m_dCurrentX = m_xPositionNumericUpDown.Value;

                // raise the position changed event.
                PositionChanged(this, new Facility.PositionChangedEventArgs(null, new Facility.Vector3F((float)m_dCurrentX, (float)m_dCurrentY, (float)m_dCurrentZ), ObjectType));
            }
        }
		private void m_yPositionSlider_ValueChanged(object sender, XLabGUI.FacilityOverview.Controls.ValueChangedEventArgs e)
		{
			// If Value throws for an out-of-range slider value, the cache stays as it was and no
			// event is raised.
			try
			{
				if( m_dCurrentY != (decimal)(double)e.NewValue )
				{
					m_yPositionNumericUpDown.Value = (decimal)(double)e.NewValue;
					m_dCurrentY = (decimal)(double)e.NewValue;

					// raise the position changed event.
					PositionChanged( this, new Facility.PositionChangedEventArgs( null, new Facility.Vector3F((float)m_dCurrentX, (float)m_dCurrentY, (float)m_dCurrentZ), ObjectType ) );
				}
			}
			catch( Exception ) // object is out of range.
			{
			}
		}

		private void m_yPositionNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if( m_dCurrentY != m_yPositionNumericUpDown.Value )
			{
                m_yPositionSlider.CurrentValue = (double)m_yPositionNumericUpDown.Value;
				m_dCurrentY = m_yPositionNumericUpDown.Value;

				// raise the position changed event.
				PositionChanged( this, new Facility.PositionChangedEventArgs( null, new Facility.Vector3F((float)m_dCurrentX, (float)m_dCurrentY, (float)m_dCurrentZ), ObjectType ) );
			}
		}

		/// <summary>
		/// Same steps as the X slider handler, for the Z axis.
		/// </summary>
		private void m_zPositionSlider_ValueChanged(object sender, XLabGUI.FacilityOverview.Controls.ValueChangedEventArgs e)
		{
			if( m_dCurrentZ != (decimal)(double)e.NewValue )
			{
				m_zPositionNumericUpDown.Value = (decimal)(double)e.NewValue;
				m_dCurrentZ = (decimal)(double)e.NewValue;

				// raise the position changed event.
				PositionChanged( this, new Facility.PositionChangedEventArgs( null, new Facility.Vector3F((float)m_dCurrentX, (float)m_dCurrentY, (float)m_dCurrentZ), ObjectType ) );
			}
		}

		/// <summary>
		/// Same steps as the X spin-box handler, for the Z axis.
		/// </summary>
		private void m_zPositionNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if( m_dCurrentZ != m_zPositionNumericUpDown.Value )
			{
				m_zPositionSlider.CurrentValue = (double)m_zPositionNumericUpDown.Value;
				m_dCurrentZ = m_zPositionNumericUpDown.Value;

				// raise the position changed event.
				PositionChanged( this, new Facility.PositionChangedEventArgs( null, new Facility.Vector3F((float)m_dCurrentX, (float)m_dCurrentY, (float)m_dCurrentZ), ObjectType ) );
			}
		}

		#endregion
	}
}
