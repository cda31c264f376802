/*
 * Keeps one shared set of source, object, trajectory and detector state and mirrors it onto a
 * keyed set of Facility views. That state covers lock flags, positions, dimensions and limits.
 * Each setter stores its value in a field and then pushes it to the registered views. The indexer
 * creates or accepts a view, copies the full current state into it and subscribes to its
 * PositionChanged. When a view reports a move, the handler copies the new position into the
 * manager and the other views with InitMode forced on. It then forwards the event to outside
 * listeners only when the manager was not in init mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace XLabGUI.FacilityOverview.Facility
{
    public class FacilityManager : UserControl
    {
        #region Private Member

        private IContainer components;

        /// <summary>
        /// Which object the views treat as origin; pushed to every view on set and copied into each
        /// new view.
        /// </summary>
        private eFacilityObjectType m_originObject;

        // Axis data types
        private bool				m_sourceLocked;
        private bool				m_objectLocked;
        private bool				m_trajectoryLocked;
        private bool				m_detectorLocked;
        /// <summary>
        /// Stored positions and dimensions stay null until first set; the getters then report a
        /// zero vector instead.
        /// </summary>
        private Vector3F			m_sourcePosition;
        private Vector3F			m_objectPosition;
        private Vector3F			m_trajectoryPosition;
        private Vector3F			m_detectorPosition;
        private Vector3F			m_sourceDimensions;
        private Vector3F			m_objectDimensions;
        private Vector3F			m_detectorDimensions;
        /// <summary>
        /// Limits are passed to Utils.Arrange when a position is set, so a position is arranged
        /// against whatever limits are current at that moment; setting limits later does not
        /// re-arrange a stored position.
        /// </summary>
        private Limits3F			m_sourceLimits;
        private Limits3F			m_objectLimits;
        private Limits3F			m_trajectoryLimits;
        private Limits3F			m_detectorLimits;
        /// <summary>
        /// Starts true, so the state applied in the constructors runs in init mode, and
        /// m_PositionChanged forwards nothing until a caller sets it false.
        /// </summary>
        private bool				m_initMode = true;
        private double				m_sourceApertureAngle;		
 	    /// <summary>
 	    /// Labeling and aperture display are copied into a view only when the indexer creates or
 	    /// assigns it; setting them here does not change views already registered.
 	    /// </summary>
 	    private Facility.LabelingType		m_labelingType;
        private Facility.ApertureAngleDisplayType		m_apertureAngleDisplayType;
        /// <summary>
        /// Keyed views; internal, so code elsewhere in the assembly can reach the collection
        /// directly without the state copy the indexer performs.
        /// </summary>
        internal Dictionary<string, Facility>		m_facilityDictionary;
	    #endregion

	    #region Public Events	
	    /// <summary>
	    /// Raised from m_PositionChanged with the reporting view as sender.
	    /// </summary>
	    public event PositionChangedEventHandler PositionChanged;
	    public event ApertureAngleChangedEventHandler ApertureAngleChanged;
	    #endregion

	    #region Public Properties
	    [Browsable(false)]
	    public bool InitMode
        {
            get { return m_initMode; }
            // Only a real change is pushed down, so setting the same value again leaves the views
            // untouched.
            set { if (m_initMode != value) 
				    {	m_initMode = value; 
					    foreach (Facility facility in m_facilityDictionary.Values) 
						    facility.InitMode = value; 
				    }	}
        }

	    public eFacilityObjectType OriginObject
        {
		    get { return m_originObject; }
		    // Unlike InitMode, this setter and the lock and limit setters push to every view even
		    // when the value is unchanged.
		    set { m_originObject = value; foreach (Facility facility in m_facilityDictionary.Values) facility.OriginObject = value;}
	    }

	    public bool SourceLocked
        {
		    get { return m_sourceLocked; }
		    set { this.m_sourceLocked = value; foreach (Facility facility in m_facilityDictionary.Values) facility.SourceLocked = value; }
	    }

	    public bool ObjectLocked
        {
            get { return m_objectLocked; }
            set { this.m_objectLocked = value; foreach (Facility facility in m_facilityDictionary.Values) facility.ObjectLocked = value; }
        }

	    public bool TrajectoryLocked
        {
            get { return m_trajectoryLocked; }
            set { this.m_trajectoryLocked = value; foreach (Facility facility in m_facilityDictionary.Values) facility.TrajectoryLocked = value; }
        }

	    public bool DetectorLocked
        {
            get { return m_detectorLocked; }
            set { this.m_detectorLocked = value; foreach (Facility facility in m_facilityDictionary.Values) facility.DetectorLocked = value; }
        }

        public Vector3F SourcePosition
        {
            // Returns a copy made by Clone, so the caller gets a separate instance rather than the
            // stored field, or a new zero vector when nothing is stored.
            get { if (m_sourcePosition == null)
						return new Vector3F(0.0f, 0.0f, 0.0f);
				else return (Vector3F)m_sourcePosition.Clone(); }
		    // The incoming value is compared against the getter result, so a null field counts as
		    // a zero vector. When they differ, the manager stores a copy of Utils.Arrange applied
		    // with SourceLimits, while each view receives the value as passed in.
		    set { Vector3F vector = this.SourcePosition;
				    if (!vector.Equals(value))
				    { m_sourcePosition	= (Vector3F)Utils.Arrange(value, this.SourceLimits).Clone();
					    // InitMode is forced to true for the push and then set back; because
					    // InitMode pushes itself to every view, each view is in init mode during
					    // the update and takes the manager's saved mode afterwards.
					    bool currentMode = InitMode;
					    InitMode = true; 
					    foreach (Facility facility in m_facilityDictionary.Values) 
						    facility.SourcePosition = value;
					    InitMode = currentMode; } }
	    }

        public Vector3F ObjectPosition
        {
            get 
            {
                if (m_objectPosition == null)
                    return new Vector3F(0.0f, 0.0f, 0.0f);
                else
                    return (Vector3F)m_objectPosition.Clone(); 
            }
            // Same pattern as SourcePosition, arranged against ObjectLimits.
            set {   Vector3F vector = this.ObjectPosition;
					    if (!vector.Equals(value))
					    {	m_objectPosition = (Vector3F)Utils.Arrange(value, this.ObjectLimits).Clone();
						    bool currentMode = InitMode;
						    InitMode = true;
						    foreach (Facility facility in m_facilityDictionary.Values) 
							    facility.ObjectPosition = value;
						    InitMode = currentMode; } }
        }

	    public Vector3F TrajectoryPosition
        {
            get { if (m_trajectoryPosition == null)
						return new Vector3F(0.0f, 0.0f, 0.0f);
				else return (Vector3F)m_trajectoryPosition.Clone(); }
		    // Same pattern as SourcePosition, arranged against TrajectoryLimits.
		    set { Vector3F vector = this.TrajectoryPosition;
				    if (!vector.Equals(value))
				    { m_trajectoryPosition	= (Vector3F)Utils.Arrange(value, this.TrajectoryLimits).Clone();
					    bool currentMode = InitMode;
					    InitMode = true; 
					    foreach (Facility facility in m_facilityDictionary.Values) 
						    facility.TrajectoryPosition = value;
					    InitMode = currentMode; } }
	    }

	    public Vector3F DetectorPosition
        {
            get { if (m_detectorPosition == null) 
					    return new Vector3F(0.0f, 0.0f, 0.0f);
				    else return (Vector3F)m_detectorPosition.Clone(); }
		    // Same pattern as SourcePosition, arranged against DetectorLimits.
		    set { Vector3F vector = this.DetectorPosition;
				    if (!vector.Equals(value))
				    { m_detectorPosition	= (Vector3F)Utils.Arrange(value, this.DetectorLimits).Clone();
					    bool currentMode = InitMode;
					    InitMode = true; 
					    foreach (Facility facility in m_facilityDictionary.Values) 
						    facility.DetectorPosition = value;
					    InitMode = currentMode; } }
	    }

	    public Vector3F SourceDimensions
        {
            get { if (m_sourceDimensions == null) 
					    return new Vector3F(0.0f, 0.0f, 0.0f);
				    else return (Vector3F)m_sourceDimensions.Clone(); }
		    // Dimensions are stored as a plain copy with no Arrange step and no InitMode switch,
		    // and go to the views only when they differ from the current value.
		    set { Vector3F vector = this.SourceDimensions;
				    if (!vector.Equals(value))
				    { m_sourceDimensions	= (Vector3F)value.Clone(); 
				    foreach (Facility facility in m_facilityDictionary.Values) 
					    facility.SourceDimensions = value; } }
	    }

	    public Vector3F ObjectDimensions
        {
            get { if (m_objectDimensions == null) 
					    return new Vector3F(0.0f, 0.0f, 0.0f);
				    else return (Vector3F)m_objectDimensions.Clone(); }
		    set { Vector3F vector = this.ObjectDimensions;
				    if (!vector.Equals(value))
				    { m_objectDimensions	= (Vector3F)value.Clone(); 
				    foreach (Facility facility in m_facilityDictionary.Values) 
					    facility.ObjectDimensions = value; } }
	    }

	    public Vector3F TrajectoryDimensions
        {
            get 
            { 
                // No field or setter backs this value: it is read from whichever view the
                // dictionary enumerates first, and is a zero vector when no view is registered.
                if (m_facilityDictionary.Count > 0)
                {
                    // MoveNext must run before Current is read; the Count check above guarantees
                    // it finds a value.
                    Dictionary<string, Facility>.ValueCollection.Enumerator enumerator = m_facilityDictionary.Values.GetEnumerator();
                    enumerator.MoveNext();
                    return enumerator.Current.TrajectoryDimensions;
                }
                else
                    return new Vector3F(0.0f, 0.0f, 0.0f); 
            }
        }

	    public Vector3F DetectorDimensions
        {
            get { 
                if (m_detectorDimensions == null) 
					return new Vector3F(0.0f, 0.0f, 0.0f);
				else return (Vector3F)m_detectorDimensions.Clone(); }
		    set { Vector3F vector = this.DetectorDimensions;
				    if (!vector.Equals(value))
				    { m_detectorDimensions	= (Vector3F)value.Clone(); 
				    foreach (Facility facility in m_facilityDictionary.Values) 
					    facility.DetectorDimensions = value; } }
	    }

	    /// <summary>
	    /// Stored as given and pushed to all views without copying.
	    /// </summary>
	    public Limits3F SourceLimits
        {
		    get { return m_sourceLimits; }
		    set { m_sourceLimits = value; foreach (Facility facility in m_facilityDictionary.Values) facility.SourceLimits = value; }
	    }

	    public Limits3F ObjectLimits
        {
		    get { return m_objectLimits; }
		    set { m_objectLimits = value; foreach (Facility facility in m_facilityDictionary.Values) facility.ObjectLimits = value; }
	    }

	    public Limits3F TrajectoryLimits
        {
		    get { return m_trajectoryLimits; }
		    set { m_trajectoryLimits = value; foreach (Facility facility in m_facilityDictionary.Values) facility.TrajectoryLimits = value; }
	    }

	    public Limits3F DetectorLimits
        {
		    get { return m_detectorLimits; }
		    set { m_detectorLimits = value; foreach (Facility facility in m_facilityDictionary.Values) facility.DetectorLimits = value; }
	    }
        
        public Facility.LabelingType Labeling
        {
            get { return m_labelingType; }
            set { m_labelingType = value; }
        }

        public Facility.ApertureAngleDisplayType ApertureAngleDisplay
        {
            get { return m_apertureAngleDisplayType; }
            set { m_apertureAngleDisplayType = value; }
        }

	    #region Accessor
	    /// <summary>
	    /// Reading an unknown key is not an error. It creates a new Facility under that key, seeds
	    /// it with the manager's current state and hooks its PositionChanged to m_PositionChanged
	    /// before returning it.
	    /// </summary>
	    public Facility this[string key]
	    {
		    get
            {
			    if (!m_facilityDictionary.ContainsKey(key))
			    {
				    this.m_facilityDictionary[key]						= new Facility();		
				    // InitMode is copied first, so the positions that follow are applied to the
				    // new view in the manager's current mode.
				    this.m_facilityDictionary[key].InitMode				= InitMode;	
				    this.m_facilityDictionary[key].OriginObject			= OriginObject;	
				    this.m_facilityDictionary[key].SourceLocked			= SourceLocked;	
				    this.m_facilityDictionary[key].ObjectLocked			= ObjectLocked;	
				    this.m_facilityDictionary[key].TrajectoryLocked		= TrajectoryLocked;	
				    this.m_facilityDictionary[key].DetectorLocked		= DetectorLocked;	
				    // Positions come through the getters, so the view gets copies made by Clone or
				    // zero vectors, not the manager's own instances.
				    this.m_facilityDictionary[key].SourcePosition		= SourcePosition;	
				    this.m_facilityDictionary[key].ObjectPosition		= ObjectPosition;	
				    this.m_facilityDictionary[key].TrajectoryPosition	= TrajectoryPosition;	
				    this.m_facilityDictionary[key].DetectorPosition		= DetectorPosition;	
				    this.m_facilityDictionary[key].SourceDimensions		= SourceDimensions;	
				    this.m_facilityDictionary[key].ObjectDimensions		= ObjectDimensions;	
				    // TrajectoryDimensions is not copied: the manager has no stored value for it
				    // and reads it back from the views.
				    this.m_facilityDictionary[key].DetectorDimensions	= DetectorDimensions;	
				    this.m_facilityDictionary[key].SourceLimits			= SourceLimits;	
				    this.m_facilityDictionary[key].ObjectLimits			= ObjectLimits;	
				    this.m_facilityDictionary[key].TrajectoryLimits		= TrajectoryLimits;	
				    this.m_facilityDictionary[key].DetectorLimits		= DetectorLimits;	
				    this.m_facilityDictionary[key].Labeling				= Labeling;	
				    this.m_facilityDictionary[key].ApertureAngleDisplay = ApertureAngleDisplay;	
				    // Subscribing here lets a move reported by this view reach the manager and
				    // every other view.
				    this.m_facilityDictionary[key].PositionChanged		+= new PositionChangedEventHandler(m_PositionChanged); }
			    return this.m_facilityDictionary[key]; 
		    }
		    set 
		    {	this.m_facilityDictionary[key]						= value;		
				this.m_facilityDictionary[key].InitMode				= InitMode;	
				this.m_facilityDictionary[key].OriginObject			= OriginObject;	
				this.m_facilityDictionary[key].SourceLocked			= SourceLocked;	
				this.m_facilityDictionary[key].ObjectLocked			= ObjectLocked;	
				this.m_facilityDictionary[key].TrajectoryLocked		= TrajectoryLocked;	
				this.m_facilityDictionary[key].DetectorLocked		= DetectorLocked;	
				this.m_facilityDictionary[key].SourcePosition		= SourcePosition;	
				this.m_facilityDictionary[key].ObjectPosition		= ObjectPosition;	
				this.m_facilityDictionary[key].TrajectoryPosition	= TrajectoryPosition;	
				this.m_facilityDictionary[key].DetectorPosition		= DetectorPosition;	
				this.m_facilityDictionary[key].SourceDimensions		= SourceDimensions;	
				this.m_facilityDictionary[key].ObjectDimensions		= ObjectDimensions;	
				this.m_facilityDictionary[key].DetectorDimensions	= DetectorDimensions;	
				this.m_facilityDictionary[key].SourceLimits			= SourceLimits;	
				this.m_facilityDictionary[key].ObjectLimits			= ObjectLimits;	
				this.m_facilityDictionary[key].TrajectoryLimits		= TrajectoryLimits;	
				this.m_facilityDictionary[key].DetectorLimits		= DetectorLimits;	
				this.m_facilityDictionary[key].Labeling				= Labeling;	
				this.m_facilityDictionary[key].ApertureAngleDisplay = ApertureAngleDisplay;	
				this.m_facilityDictionary[key].PositionChanged		+= new PositionChangedEventHandler(m_PositionChanged); 
		    
		    }
	    }
	    #endregion
	    #endregion
        /// <summary>
        /// Builds the view dictionary before any property is set, because every setter below
        /// iterates it. Source and object default to the origin; trajectory and detector lie along
        /// Z.
        /// </summary>
        public FacilityManager()
        {
            InitializeComponent();
		    this.m_facilityDictionary		= new Dictionary<string,Facility>();
		    this.m_facilityDictionary		= new Dictionary<string,Facility>();
		    this.SourcePosition				= new Vector3F(0.0f, 0.0f, 0.0f);
		    this.ObjectPosition				= new Vector3F(0.0f, 0.0f, 0.0f);
		    // Absolute values keep both on the positive Z side: with TranslZDir -300 and detector
		    // TranslZ 200, the trajectory sits at z 300 and the detector at z 500.
		    this.TrajectoryPosition			= new Vector3F(0.0f, 0.0f, (float)Math.Abs(Source.GetInstance().TranslZDir));
		    this.DetectorPosition			= new Vector3F(0.0f, 0.0f, (float)(Math.Abs(Source.GetInstance().TranslZDir) + Math.Abs(DetectorClass.GetInstance().TranslZ)));
		    this.SourceDimensions			= new Vector3F(50.0f, 10.0f, 75.0f);	
		    this.ObjectDimensions			= new Vector3F(50.0f, 50.0f, 50.0f);	
		    this.DetectorDimensions			= new Vector3F(100.0f, 125.0f, 25.0f);	
        }

        /// <summary>
        /// Registers with the given container before initializing, then applies the same defaults
        /// as the parameterless constructor.
        /// </summary>
        public FacilityManager(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
            this.m_facilityDictionary		= new Dictionary<string,Facility>();
            this.SourcePosition				= new Vector3F(0.0f, 0.0f, 0.0f);
            this.ObjectPosition				= new Vector3F(0.0f, 0.0f, 0.0f);
            this.TrajectoryPosition			= new Vector3F(0.0f, 0.0f, (float)Math.Abs(Source.GetInstance().TranslZDir));
            this.DetectorPosition			= new Vector3F(0.0f, 0.0f, (float)(Math.Abs(Source.GetInstance().TranslZDir) + Math.Abs(DetectorClass.GetInstance().TranslZ)));
            this.SourceDimensions			= new Vector3F(50.0f, 10.0f, 75.0f);	
            this.ObjectDimensions			= new Vector3F(50.0f, 50.0f, 50.0f);	
            this.DetectorDimensions			= new Vector3F(100.0f, 125.0f, 25.0f);	
        }

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base control
        /// release its own resources.
        /// </summary>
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
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// A view reports a move, and the new position is copied to the manager and to every other
        /// view. If the sender is the only view, it is set itself, so that the manager stores the
        /// position.
        /// </summary>
        void m_PositionChanged(object sender, PositionChangedEventArgs e)
        {
	        // The mode before the call is saved so it can be restored at the end; forcing true,
	        // which also pushes to every view, makes the copies below run in init mode.
	        bool currentMode = InitMode;
	        InitMode = true;
            
	        // Each matching view gets the position through a chained assignment whose value,
	        // e.NewPosition, also goes to the manager's property; that setter itself pushes the
	        // value to every view, the sender included.
	        foreach (Facility facility in m_facilityDictionary.Values)
		        if (!facility.Equals(sender) || m_facilityDictionary.Count == 1)
		        {
			        // Object types not listed here change nothing.
			        switch (e.ObjectType)
			        {
			        case eFacilityObjectType.SOURCE: 
				        SourcePosition = facility.SourcePosition = e.NewPosition; 
				        break;
			        case eFacilityObjectType.OBJECT: 
				        ObjectPosition = facility.ObjectPosition = e.NewPosition;
				        break;
			        case eFacilityObjectType.TRAJECTORY: 
				        TrajectoryPosition = facility.TrajectoryPosition = e.NewPosition;		
				        break;
			        case eFacilityObjectType.DETECTOR: 
				        DetectorPosition = facility.DetectorPosition = e.NewPosition;				
				        break;
			        };
		        };
	        InitMode = currentMode;
	        // m_initMode now holds the restored mode, so listeners hear of the move only when the
	        // manager was not in init mode. A move reported while InitMode is true updates every
	        // view but raises nothing; otherwise listeners get the original sender and arguments.
	        if (PositionChanged != null && !m_initMode)
		        PositionChanged(sender, e);
        }

        void m_ApertureAngleChanged(object sender, ApertureAngleChangedEventArgs e)
        {
        }
   }
}
