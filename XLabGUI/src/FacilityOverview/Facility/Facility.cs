/*
 * Draws a schematic of an X-ray setup (source, object, trajectory stage, detector, base plate and
 * manipulator rails) in a side or top view, with scaled axes and a beam cone, and lets the user
 * drag the parts with the mouse. Public position setters pass values through Utils.Arrange with
 * the matching limits and store them with Y negated and Z sign-flipped while m_bMirrored is set;
 * the getters undo this. Each paint runs CalculateBounds, which builds model-space boxes around
 * the stored positions, fits them into the client area and replaces the box fields with the fitted
 * boxes. The Paint helpers and the mouse hit tests then read those fitted boxes. A drag forces
 * InitMode on so the setters stay silent while moving, and mouse-up raises PositionChanged once
 * for the whole move.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.ComponentModel;
using XLabGUI;
using XRayOfficeCore;
namespace XLabGUI.FacilityOverview.Facility
{
	
	public class Facility : Control
	{
		/// <summary>
		/// The View setter stores only TOP_LTR or SIDE_LTR in m_viewType and keeps the direction in
		/// m_zInv; the getter rebuilds the RTL value from the two, so RTL never sits in m_viewType
		/// itself.
		/// </summary>
		public enum ViewType
		{
			TOP_LTR, // top view, left to right
			TOP_RTL, // top view, right to left
			SIDE_LTR, // side view, left to right
			SIDE_RTL // side view, right to left
		}
		
		/// <summary>
		/// INCREMENTAL puts evenly spaced ticks along an axis, as many steps as the granularity
		/// passed in; FIXED puts ticks at the axis ends and at the component centres.
		/// </summary>
		public enum LabelingType
		{
			INCREMENTAL,
			FIXED
		}
		
		/// <summary>
		/// ON draws the angle label whenever the beam is drawn, ON_MOUSE_OVER only while the last
		/// cursor position lies inside the beam box, OFF never.
		/// </summary>
		public enum ApertureAngleDisplayType
		{
			OFF,
			ON,
			ON_MOUSE_OVER
		}


		/// <summary>
		/// Raised by a position setter only when the arranged value differs from the previous one
		/// and InitMode is false. During a drag InitMode is forced on, so the event is raised once
		/// from mouse-up instead of on every move.
		/// </summary>
		public event PositionChangedEventHandler PositionChanged;
		public event ApertureAngleChangedEventHandler ApertureAngleChanged;

		// Moving permissions
		private bool m_sourceLocked;
		/// <summary>
		/// The lock flags only exclude a part from the mouse-down hit test and from the hand
		/// cursor; the position setters do not check them, so code can still move a locked part.
		/// </summary>
		private bool m_objectLocked;
		private bool m_trajectoryLocked;
		private bool m_detectorLocked;
		/// <summary>
		/// Copied once from ProgramSettings in the constructor. For a dragged source or detector
		/// they pick which axes take the new drag value; the other axes keep their current value.
		/// </summary>
		private bool m_bDetTransX;
		private bool m_bDetTransY;
		private bool m_bDetTransZ;
		private bool m_bSouTransX;
		private bool m_bSouTransY;
		private bool m_bSouTransZ;
		private bool m_bTrajTransX;
		private bool m_bTrajTransY;
		private bool m_bTrajTransZ;
		/// <summary>
		/// When set to TRAJECTORY, dragging the trajectory shifts source and detector together
		/// along Z instead of moving the trajectory in Z, and mouse-up raises three events instead
		/// of one.
		/// </summary>
		private eFacilityObjectType m_originObject;
		
		
		#region DIMENSIONS OF THE COMPONENTS
		
		/// <summary>
		/// Internal form: Y negated, Z multiplied by -1 while m_bMirrored is set. Example: public
		/// (10, 20, 300) with m_bMirrored false is stored as (10, -20, 300). The fields stay null
		/// until a setter runs; the getters then hand out a zero vector.
		/// </summary>
		private Vector3F m_sourcePosition;
		private Vector3F m_objectPosition;
		private Vector3F m_trajectoryPosition;
		private Vector3F m_detectorPosition;
		
		/// <summary>
		/// Model-unit sizes as (X depth, Y height, Z length). CalculateBounds anchors each box on
		/// its position with its own rule, so a size change moves the box edges and not the anchor.
		/// </summary>
		private Vector3F m_sourceDimensions;
		private Vector3F m_objectDimensions;
		/// <summary>
		/// There is no setter; CalculateBounds overwrites it each paint with the stage column size
		/// (150 by plate gap by 150).
		/// </summary>
		private Vector3F m_trajectoryDimensions;
		private Vector3F m_detectorDimensions;
		
		/// <summary>
		/// Passed with the positions to Utils.Arrange in the position setters; setting a limit
		/// re-runs the position setter, so the limits apply to a position that already exists.
		/// </summary>
		private Limits3F m_sourceLimits;
		private Limits3F m_objectLimits;
		private Limits3F m_trajectoryLimits;
		private Limits3F m_detectorLimits;
		
		#endregion

		private double m_sourceApertureAngle;
		private Facility.ViewType m_viewType;
		private Facility.LabelingType m_labelingType;
		private Facility.ApertureAngleDisplayType m_apertureAngleDisplay;

		// Display options
		private bool m_initMode = true;
		/// <summary>
		/// Before the end of CalculateBounds these hold model units; afterwards they hold the
		/// fitted client-pixel boxes. The mouse handlers hit-test against them, so a drag always
		/// uses the layout of the last paint.
		/// </summary>
		private Box3F m_sourceBounds = new Box3F(); // Source
		private Box3F m_objectBounds = new Box3F(); // Object
		private Box3F m_trajectoryBounds = new Box3F(); // Trajectory
		private Box3F m_detectorBounds = new Box3F(); // Detector
		private Box3F m_plateBounds = new Box3F(); // Plate
		private Box3F m_rayBounds = new Box3F(); // Ray
		/// <summary>
		/// The three manipulator boxes are sized in CalculateBounds from the component boxes and
		/// the plate: Z is the rail on the plate, Y the stage column under the trajectory, X a thin
		/// slab at the object.
		/// </summary>
		private Box3F m_manipulatorXBounds = new Box3F(); // Manipulator objects orthogonal to X-axis
		private Box3F m_manipulatorYBounds = new Box3F(); // Manipulator objects orthogonal to Y-axis
		private Box3F m_manipulatorZBounds = new Box3F(); // Manipulator objects orthogonal to Z-axis
		/// <summary>
		/// The axis boxes hold where the axis lines and ticks go; X and Y are placed after the
		/// plate's far Z end, Z below the plate.
		/// </summary>
		private Box3F m_axisXBounds = new Box3F(); // Axis to the X
		private Box3F m_axisYBounds = new Box3F(); // Axis to the Y
		private Box3F m_axisZBounds = new Box3F(); // Axis to the Z
		
		/// <summary>
		/// Flipped by the source and detector setters when the stored source Z would exceed the
		/// stored detector Z. It sets the Z sign in every getter and setter and the sign of the Z
		/// axis labels; it is separate from m_zInv, which only mirrors the drawing.
		/// </summary>
		private bool m_bMirrored;
		
		/// <summary>
		/// 1 or -1, set by the View setter. -1 mirrors every box along screen Z in CalculateBounds
		/// and picks which box edge faces the beam; it also scales the Z drag delta.
		/// </summary>
		private float m_zInv;
		
		/// <summary>
		/// Axis labels show key * 0.1 * this factor, rounded to two decimals; with factor 1 a model
		/// value of 1500 is labelled 150.
		/// </summary>
		private float m_fAxisUnit;
		private float m_fDetectorUnit;
		
		/// <summary>
		/// The overall box of all parts before and after Fit. The mouse handler divides an extent
		/// of the first by the same extent of the second to turn a pixel delta into model units.
		/// </summary>
		private Box3F m_originalBounds = new Box3F();
		private Box3F m_translatedBounds = new Box3F();
		
		
		/// <summary>
		/// Recomputes the whole layout from the current positions and sizes: model-space boxes
		/// first, then an optional Z mirror, then one shared fit into the client area. It reads the
		/// stored positions directly, so all three of source, object and detector must be set
		/// before it can finish.
		/// </summary>
		private void CalculateBounds()
		{
			// The target area leaves 18 px above and below and 28 px left and right. X and Y both
			// start at 18 and Depth and Height are both the client height minus 36, so the same
			// box serves the side (Z,Y) and the top (Z,X) projection. Example: a 400 x 300 control
			// gives Z 28, Length 344, Y 18, Height 264.
			Box3F b = new Box3F();
			b.X = this.ClientRectangle.Y + 18f;
			b.Y = this.ClientRectangle.Y + 18f;
			b.Z = this.ClientRectangle.X + 28f;
			b.Depth = base.Bounds.Height - 36f;
			b.Height = base.Bounds.Height - 36f;
			b.Length = base.Bounds.Width - 56f;
			Vector3F s = new Vector3F(this.m_sourcePosition.X, this.m_sourcePosition.Y, this.m_sourcePosition.Z);
			Vector3F o = new Vector3F(this.m_objectPosition.X, this.m_objectPosition.Y, this.m_objectPosition.Z);
			Vector3F d = new Vector3F(this.m_detectorPosition.X, this.m_detectorPosition.Y, this.m_detectorPosition.Z);
			Vector3F v = new Vector3F(this.m_sourceDimensions.X, this.m_sourceDimensions.Y, this.m_sourceDimensions.Z);
			Vector3F u = new Vector3F(this.m_objectDimensions.X, this.m_objectDimensions.Y, this.m_objectDimensions.Z);
			Vector3F z = new Vector3F(this.m_detectorDimensions.X, this.m_detectorDimensions.Y, this.m_detectorDimensions.Z);
			
			
			// The source box is centred on X, starts a quarter of its height above the position
			// and ends at the position in Z, so the box lies before the source point. Example:
			// stored Y -100 and height 200 give Y -150 to 50, with the position 50 below the top.
			// Paint and axis code reuse this 1/4 fraction.
			this.m_sourceBounds.X = s.X - v.X / 2f;
			this.m_sourceBounds.Y = s.Y - v.Y / 4f;
			this.m_sourceBounds.Z = s.Z - v.Z;
			this.m_sourceBounds.Depth = v.X;
			this.m_sourceBounds.Height = v.Y;
			this.m_sourceBounds.Length = v.Z;
			
			
			// The object box is centred on its position on all three axes.
			this.m_objectBounds.X = o.X - u.X / 2f;
			this.m_objectBounds.Y = o.Y - u.Y / 2f;
			this.m_objectBounds.Z = o.Z - u.Z / 2f;
			this.m_objectBounds.Depth = u.X;
			this.m_objectBounds.Height = u.Y;
			this.m_objectBounds.Length = u.Z;
			
			// The detector box starts at the position in Z, so it lies after the detector point,
			// and the position sits two fifths down its height; the 0.4 used for the detector
			// centre mark and Y tick match this.
			this.m_detectorBounds.X = d.X - z.X / 2f;
			this.m_detectorBounds.Y = d.Y - z.Y * 2f / 5f;
			this.m_detectorBounds.Z = d.Z;
			this.m_detectorBounds.Depth = z.X;
			this.m_detectorBounds.Height = z.Y;
			this.m_detectorBounds.Length = z.Z;
			
			
			// The plate spans 50 units past the outer X edges of source, object and detector, from
			// 50 before the source box to 50 past the detector box in Z, and is 30 high. Its top Y
			// is the largest bottom edge, with 100 units kept below the object. Example: source
			// bottom 50, detector bottom 100, object bottom 50 give 50 + 100 = 150.
			this.m_plateBounds.X = Utils.Min(new float[]
				{
					this.m_sourceBounds.X,
					this.m_objectBounds.X,
					this.m_detectorBounds.X
				}) - 50f;
			this.m_plateBounds.Y = Utils.Max(new float[]
				{
					this.m_sourceBounds.Y + this.m_sourceBounds.Height,
					this.m_detectorBounds.Y + this.m_detectorBounds.Height,
					100f + this.m_objectBounds.Y + this.m_objectBounds.Height
				});
			this.m_plateBounds.Z = this.m_sourceBounds.Z - 50f;
			this.m_plateBounds.Depth = Utils.Max(new float[]
				{
					this.m_sourceBounds.X + this.m_sourceBounds.Depth,
					this.m_objectBounds.X + this.m_objectBounds.Depth,
					this.m_detectorBounds.X + this.m_detectorBounds.Depth
				}) - this.m_plateBounds.X + 50f;
			this.m_plateBounds.Height = 30f;
			this.m_plateBounds.Length = this.m_detectorBounds.Z + this.m_detectorBounds.Length - this.m_sourceBounds.Z + 100f;
			
			// The beam half-width is the source-to-detector Z distance times tan(half the aperture
			// angle), with the angle turned from degrees into radians; it is applied to X and Y
			// alike. Example: 20° over 1000 units gives tan(10°) ≈ 0.176, so the cone spans ±176
			// units around the source at the detector. The apex uses the source position, not its
			// box.
			this.m_rayBounds.X = s.X - (d.Z - s.Z) * (float)Math.Tan((double)Utils.ApertureAngle / 2.0 * 3.1415926535897931 / 180.0);
			this.m_rayBounds.Y = s.Y - (d.Z - s.Z) * (float)Math.Tan((double)Utils.ApertureAngle / 2.0 * 3.1415926535897931 / 180.0);
			this.m_rayBounds.Z = s.Z;
			this.m_rayBounds.Depth = s.X + (d.Z - s.Z) * (float)Math.Tan((double)Utils.ApertureAngle / 2.0 * 3.1415926535897931 / 180.0) - this.m_rayBounds.X;
			this.m_rayBounds.Height = s.Y + (d.Z - s.Z) * (float)Math.Tan((double)Utils.ApertureAngle / 2.0 * 3.1415926535897931 / 180.0) - this.m_rayBounds.Y;
			this.m_rayBounds.Length = d.Z - s.Z;
			
			// The Z rail lies on the plate top, 20 high, 25 wider than the source on each side,
			// from the source box end to the detector box start. The mirror step in the setters
			// keeps stored source Z at or below detector Z, so this length and the beam length are
			// not negative.
			this.m_manipulatorZBounds.X = this.m_sourceBounds.X - 25f;
			this.m_manipulatorZBounds.Y = this.m_plateBounds.Y - 20f;
			this.m_manipulatorZBounds.Z = this.m_sourceBounds.Z + this.m_sourceBounds.Length;
			this.m_manipulatorZBounds.Depth = this.m_sourceBounds.Depth + 50f;
			this.m_manipulatorZBounds.Height = 20f;
			this.m_manipulatorZBounds.Length = this.m_detectorBounds.Z - this.m_manipulatorZBounds.Z;
			

			// The stage column is a 150 x 150 footprint centred on the trajectory X and Z, from
			// the trajectory Y down to the plate top. The trajectory size and box are taken from
			// it, so the trajectory hit area is the whole column; the clone keeps the two boxes as
			// separate objects for the fit.
			this.m_manipulatorYBounds.X = this.m_trajectoryPosition.X - 75f;
			this.m_manipulatorYBounds.Y = this.m_trajectoryPosition.Y;
			this.m_manipulatorYBounds.Z = this.m_trajectoryPosition.Z - 75f;
			this.m_manipulatorYBounds.Depth = 150f;
			this.m_manipulatorYBounds.Height = this.m_plateBounds.Y - this.m_manipulatorYBounds.Y;
			this.m_manipulatorYBounds.Length = 150f;
			m_trajectoryDimensions = new Vector3F(150f, this.m_plateBounds.Y - this.m_manipulatorYBounds.Y, 150f);
			m_trajectoryBounds = (Box3F)m_manipulatorYBounds.Clone();
			
			
			// The X slab is 1 unit high at the object's top edge, 100 units wider than the object
			// on each side in X and 25 longer on each side in Z.
			this.m_manipulatorXBounds.X = this.m_sourceBounds.X - 100f;
			this.m_manipulatorXBounds.Y = this.m_objectBounds.Y;
			this.m_manipulatorXBounds.Z = this.m_objectBounds.Z - 25f;
			this.m_manipulatorXBounds.Depth = this.m_objectBounds.Depth + 200f;
			this.m_manipulatorXBounds.Height = 1f;
			this.m_manipulatorXBounds.Length = this.m_objectBounds.Length + 50f;
			
			// The Z axis runs along the full plate length, placed at the plate's far X edge and
			// just below the plate.
			this.m_axisZBounds.X = this.m_plateBounds.X + this.m_plateBounds.Depth;
			this.m_axisZBounds.Y = this.m_plateBounds.Y + this.m_plateBounds.Height;
			this.m_axisZBounds.Z = this.m_plateBounds.Z;
			this.m_axisZBounds.Depth = 50f;
			this.m_axisZBounds.Height = 50f;
			this.m_axisZBounds.Length = this.m_plateBounds.Length;
			
			// The Y axis sits after the plate's Z end and spans from the highest top edge to the
			// lowest bottom edge of source, object, detector and plate.
			this.m_axisYBounds.X = 0f;
			this.m_axisYBounds.Y = Utils.Min(new float[]
				{
					this.m_sourceBounds.Y,
					this.m_objectBounds.Y,
					this.m_detectorBounds.Y,
					this.m_plateBounds.Y
				});
			this.m_axisYBounds.Z = this.m_plateBounds.Z + this.m_plateBounds.Length;
			this.m_axisYBounds.Depth = 0f;
			this.m_axisYBounds.Length = 50f;
			this.m_axisYBounds.Height = Utils.Max(new float[]
				{
					this.m_sourceBounds.Y + this.m_sourceBounds.Height,
					this.m_objectBounds.Y + this.m_objectBounds.Height,
					this.m_detectorBounds.Y + this.m_detectorBounds.Height,
					this.m_plateBounds.Y + this.m_plateBounds.Height
				}) - this.m_axisYBounds.Y;

			// The X axis also sits after the plate's Z end and spans the full X extent of the same
			// four boxes.
			this.m_axisXBounds.X = Utils.Min(new float[]
				{
					this.m_sourceBounds.X,
					this.m_objectBounds.X,
					this.m_detectorBounds.X,
					this.m_plateBounds.X
				});
			this.m_axisXBounds.Y = 0f;
			this.m_axisXBounds.Z = this.m_plateBounds.Z + this.m_plateBounds.Length;
			this.m_axisXBounds.Depth = Utils.Max(new float[]
				{
					this.m_sourceBounds.X + this.m_sourceBounds.Depth,
					this.m_objectBounds.X + this.m_objectBounds.Depth,
					this.m_detectorBounds.X + this.m_detectorBounds.Depth,
					this.m_plateBounds.X + this.m_plateBounds.Depth
				}) - this.m_axisXBounds.X;
			this.m_axisXBounds.Height = 0f;
			this.m_axisXBounds.Length = 50f;
			
			// Mirroring maps a span [a, a+L] to [-a-L, -a], so each box keeps its length while the
			// order along Z reverses. Example: source -150..0 becomes 0..150. The X and Y axis
			// boxes are not mirrored but placed again after the mirrored plate's end, so they stay
			// on the far side.
			if (this.m_zInv == -1f)
			{
				this.m_sourceBounds.Z = -this.m_sourceBounds.Z - this.m_sourceBounds.Length;
				this.m_objectBounds.Z = -this.m_objectBounds.Z - this.m_objectBounds.Length;
				this.m_detectorBounds.Z = -this.m_detectorBounds.Z - this.m_detectorBounds.Length;
				this.m_plateBounds.Z = -this.m_plateBounds.Z - this.m_plateBounds.Length;
				this.m_rayBounds.Z = -this.m_rayBounds.Z - this.m_rayBounds.Length;
				this.m_manipulatorXBounds.Z = -this.m_manipulatorXBounds.Z - this.m_manipulatorXBounds.Length;
				this.m_manipulatorYBounds.Z = -this.m_manipulatorYBounds.Z - this.m_manipulatorYBounds.Length;
				this.m_manipulatorZBounds.Z = -this.m_manipulatorZBounds.Z - this.m_manipulatorZBounds.Length;
				this.m_axisZBounds.Z = -this.m_axisZBounds.Z - this.m_axisZBounds.Length;
				this.m_axisYBounds.Z = this.m_plateBounds.Z + this.m_plateBounds.Length;
				this.m_axisXBounds.Z = this.m_plateBounds.Z + this.m_plateBounds.Length;
			}
			
			
			// All boxes go into one BoundingBox3F so a single Fit scales and moves them together;
			// the indices returned here are used to read each fitted box back. The beam is the
			// only box added with false.
			BoundingBox3F boundingBox3F = new BoundingBox3F();
			int sourceIndex = boundingBox3F.AddBounds(this.m_sourceBounds, true);
			int objectIndex = boundingBox3F.AddBounds(this.m_objectBounds, true);
			int trajectoryIndex = boundingBox3F.AddBounds(this.m_trajectoryBounds, true);
			int detectorIndex = boundingBox3F.AddBounds(this.m_detectorBounds, true);
			int plateIndex = boundingBox3F.AddBounds(this.m_plateBounds, true);
			int rayIndex = boundingBox3F.AddBounds(this.m_rayBounds, false);
			int manipulatorXIndex = boundingBox3F.AddBounds(this.m_manipulatorXBounds, true);
			int manipulatorYIndex = boundingBox3F.AddBounds(this.m_manipulatorYBounds, true);
			int manipulatorZIndex = boundingBox3F.AddBounds(this.m_manipulatorZBounds, true);
			int axisXIndex = boundingBox3F.AddBounds(this.m_axisXBounds, true);
			int axisYIndex = boundingBox3F.AddBounds(this.m_axisYBounds, true);
			
			int axisZIndex = boundingBox3F.AddBounds(this.m_axisZBounds, true);
			
			// Cloned before Fit so the pre-fit extent survives; after Fit the same object holds
			// the fitted extent, which is cloned as well.
			this.m_originalBounds = (Box3F)boundingBox3F.Bounds.Clone();
			boundingBox3F.Fit(b);
			this.m_translatedBounds = (Box3F)boundingBox3F.Bounds.Clone();
			
			// From here on the box fields hold client pixels, which is what the Paint helpers and
			// the mouse hit tests expect.
			this.m_sourceBounds = boundingBox3F[sourceIndex];
			this.m_objectBounds = boundingBox3F[objectIndex];
			this.m_trajectoryBounds = boundingBox3F[trajectoryIndex];
			this.m_detectorBounds = boundingBox3F[detectorIndex];
			
			this.m_plateBounds = boundingBox3F[plateIndex];
			this.m_rayBounds = boundingBox3F[rayIndex];
			this.m_manipulatorXBounds = boundingBox3F[manipulatorXIndex];
			this.m_manipulatorYBounds = boundingBox3F[manipulatorYIndex];
			this.m_manipulatorZBounds = boundingBox3F[manipulatorZIndex];
			this.m_axisXBounds = boundingBox3F[axisXIndex];
			this.m_axisYBounds = boundingBox3F[axisYIndex];
			this.m_axisZBounds = boundingBox3F[axisZIndex];
		}
		/// <summary>
		/// Sets default sizes and a left-to-right side view; positions stay null until the host
		/// sets them. The View setter here is what gives m_zInv its first value of 1.
		/// </summary>
		public Facility()
		{
			this.InitializeComponent();
			// UserPaint sends all drawing through OnPaint and DoubleBuffer draws off screen first;
			// ResizeRedraw repaints on every resize because the layout depends on the client size.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
			base.UpdateStyles();
			base.ResizeRedraw = true;
			this.SourceDimensions = new Vector3F(100f, 200f, 150f);
			this.ObjectDimensions = new Vector3F(100f, 100f, 100f);
			this.DetectorDimensions = new Vector3F(200f, 250f, 50f);
			this.View = Facility.ViewType.SIDE_LTR;
			this.Labeling = Facility.LabelingType.FIXED;
			this.m_sourceApertureAngle = 0.0;
			
			
			m_fAxisUnit = ProgramSettings.GetInstance().AxisFactor;
			
			// Move functions
			this.MouseMove += m_OnMouseMove;
			// Mouse-up calls the move handler itself, so all four handlers share the drag state
			// kept in the MOVING region.
			this.MouseDown += m_OnMouseDown;
			this.MouseUp += m_OnMouseUp;
			this.MouseClick += m_OnMouseClick;
			
			// The per-axis drag flags are read once here; this control does not read the settings
			// again later.
			ProgramSettings programSettings = ProgramSettings.GetInstance();
			m_bDetTransX = programSettings.DetectorTransX;
			m_bDetTransY = programSettings.DetectorTransY;
			m_bDetTransZ = programSettings.DetectorTransZ;
			
			m_bSouTransX = programSettings.SourceTransX;
			m_bSouTransY = programSettings.SourceTransY;
			m_bSouTransZ = programSettings.SourceTransZ;
			
			m_bTrajTransX = programSettings.TrajectoryTransX;
			m_bTrajTransY = programSettings.TrajectoryTransY;
			m_bTrajTransZ = programSettings.TrajectoryTransZ;
		}
		
		
		
		
		
		
		/// <summary>
		/// Hidden from the designer's property grid. While true, the position setters raise no
		/// PositionChanged; it starts true, so a host must set it false to get events from its own
		/// position changes.
		/// </summary>
		[Browsable(false)]
		public bool InitMode
		{
			get
			{
				return this.m_initMode;
			}
			set
			{
				this.m_initMode = value;
			}
		}
		
		public eFacilityObjectType OriginObject
		{
			get
			{
				return this.m_originObject;
			}
			set
			{
				this.m_originObject = value;
			}
		}
		/// <summary>
		/// Only affects the hit test in the mouse handlers; see the field comment on the lock
		/// flags.
		/// </summary>
		[Description("Specifies whether the position of the x-ray source can be changed or not."), DefaultValue(false)]
		public bool SourceLocked
		{
			get
			{
				return this.m_sourceLocked;
			}
			set
			{
				this.m_sourceLocked = value;
			}
		}
		[DefaultValue(false), Description("Specifies whether the position of the object can be changed or not.")]
		public bool ObjectLocked
		{
			get
			{
				return this.m_objectLocked;
			}
			set
			{
				this.m_objectLocked = value;
			}
		}
		[DefaultValue(false), Description("Specifies whether the position of the trajectory can be changed or not.")]
		public bool TrajectoryLocked
		{
			get
			{
				return this.m_trajectoryLocked;
			}
			set
			{
				this.m_trajectoryLocked = value;
			}
		}
		[DefaultValue(false), Description("Specifies whether the position of the detector can be changed or not.")]
		public bool DetectorLocked
		{
			get
			{
				return this.m_detectorLocked;
			}
			set
			{
				this.m_detectorLocked = value;
			}
		}

		/// <summary>
		/// Each get builds a new vector in public form, so changing the returned vector does not
		/// move the source; a modified copy has to go back through the setter.
		/// </summary>
		public Vector3F SourcePosition
		{
			get
			{
				if (this.m_sourcePosition == null)
				{
					return new Vector3F(0f, 0f, 0f);
				}
				
				return new Vector3F(
					m_sourcePosition.X, 
					-m_sourcePosition.Y, 
					(this.m_bMirrored ? -1 : 1) * m_sourcePosition.Z);
			}
			// The old value is read through the getter before anything changes, so the event gets
			// public-form old and new values; both are cloned so handlers cannot alter later
			// state. Invalidate runs even when nothing changed.
			set
			{
				Vector3F vector3F = this.SourcePosition;
				value = Utils.Arrange(value, this.SourceLimits);
				this.m_sourcePosition = new Vector3F(value.X, -value.Y, (float)(this.m_bMirrored ? -1 : 1) * value.Z);
				// If the clamped source now lies past the detector on the stored Z axis, the stored Z
				// values (and the trajectory's) are negated and m_bMirrored is flipped. The public values stay
				// the same, because the getters undo the mirror, but the stored source Z is again
				// the smaller one. Example: stored source 500 and detector 300 become -500 and
				// -300. Once a detector position exists, the object position must also be set
				// before the source, or this step throws.
				if (this.m_detectorPosition != null && this.m_sourcePosition.Z > this.m_detectorPosition.Z)
				{
					this.m_sourcePosition.Z = -this.m_sourcePosition.Z;
					this.m_objectPosition.Z = -this.m_objectPosition.Z;
					this.m_detectorPosition.Z = -this.m_detectorPosition.Z;
					if (this.m_trajectoryPosition != null)
						this.m_trajectoryPosition.Z = -this.m_trajectoryPosition.Z;
					this.m_bMirrored = !this.m_bMirrored;
				}
				if (!vector3F.Equals(value) && this.PositionChanged != null && !this.m_initMode)
				{
					this.PositionChanged.Invoke(this, new PositionChangedEventArgs((Vector3F)vector3F.Clone(), (Vector3F)value.Clone(), eFacilityObjectType.SOURCE));
				}
				base.Invalidate();
			}
		}


		/// <summary>
		/// Unlike the source and detector setters, this one never flips m_bMirrored; it only uses
		/// the current mirror state for the Z sign.
		/// </summary>
		public Vector3F ObjectPosition
		{
			get
			{
				if (this.m_objectPosition == null)
				{
					return new Vector3F(0f, 0f, 0f);
				}
				return new Vector3F(this.m_objectPosition.X, -this.m_objectPosition.Y, (this.m_bMirrored ? -1 : 1) * this.m_objectPosition.Z);
			}
			set
			{
				Vector3F vector3F = this.ObjectPosition;
				value = Utils.Arrange(value, this.ObjectLimits);
				this.m_objectPosition = new Vector3F(value.X, -value.Y, (float)(this.m_bMirrored ? -1 : 1) * value.Z);
				if (!vector3F.Equals(value) && this.PositionChanged != null && !this.m_initMode)
				{
					this.PositionChanged.Invoke(this, new PositionChangedEventArgs((Vector3F)vector3F.Clone(), (Vector3F)value.Clone(), eFacilityObjectType.OBJECT));
				}
				base.Invalidate();
			}
		}
		/// <summary>
		/// Same pattern as ObjectPosition, arranged with TrajectoryLimits; the stored value does
		/// not change the stage layout until the next CalculateBounds.
		/// </summary>
		public Vector3F TrajectoryPosition
		{
			get
			{
				if (this.m_trajectoryPosition == null)
				{
					return new Vector3F(0f, 0f, 0f);
				}
				return new Vector3F(this.m_trajectoryPosition.X, -this.m_trajectoryPosition.Y, (this.m_bMirrored ? -1 : 1) * this.m_trajectoryPosition.Z);
			}
			set
			{
				Vector3F vector3F = this.TrajectoryPosition;
				value = Utils.Arrange(value, this.TrajectoryLimits);
				this.m_trajectoryPosition = new Vector3F(value.X, -value.Y, (float)(this.m_bMirrored ? -1 : 1) * value.Z);
				if (!vector3F.Equals(value) && this.PositionChanged != null && !this.m_initMode)
				{
					this.PositionChanged.Invoke(this, new PositionChangedEventArgs((Vector3F)vector3F.Clone(), (Vector3F)value.Clone(), eFacilityObjectType.TRAJECTORY));
				}
				base.Invalidate();
			}
		}
		
		public Vector3F DetectorPosition
		{
			get
			{
				if (this.m_detectorPosition == null)
				{
					return new Vector3F(0f, 0f, 0f);
				}
				return new Vector3F(this.m_detectorPosition.X, -this.m_detectorPosition.Y, (this.m_bMirrored ? -1 : 1) * this.m_detectorPosition.Z);
			}
			// Runs the same mirror step as the source setter, checked from the detector side.
			// Example: stored source Z 300 and a new detector Z of 100 give stored -300 and -100
			// with m_bMirrored now true, and the getter still returns 100. The step negates the
			// stored object Z as well, so it needs the object position set.
			set
			{
				Vector3F vector3F = this.DetectorPosition;
				value = Utils.Arrange(value, this.DetectorLimits);
				this.m_detectorPosition = new Vector3F(value.X, -value.Y, (float)(this.m_bMirrored ? -1 : 1) * value.Z);
				if (this.m_sourcePosition != null && this.m_sourcePosition.Z > this.m_detectorPosition.Z)
				{
					this.m_sourcePosition.Z = -this.m_sourcePosition.Z;
					this.m_objectPosition.Z = -this.m_objectPosition.Z;
					this.m_detectorPosition.Z = -this.m_detectorPosition.Z;
					if (this.m_trajectoryPosition != null)
						this.m_trajectoryPosition.Z = -this.m_trajectoryPosition.Z;
					this.m_bMirrored = !this.m_bMirrored;
				}
				if (!vector3F.Equals(value) && this.PositionChanged != null && !this.m_initMode)
				{
					this.PositionChanged.Invoke(this, new PositionChangedEventArgs((Vector3F)vector3F.Clone(), (Vector3F)value.Clone(), eFacilityObjectType.DETECTOR));
				}
				base.Invalidate();
			}
		}
		/// <summary>
		/// The setter stores a new vector built from the value's components and requests a repaint;
		/// the box layout picks the new size up in the next CalculateBounds.
		/// </summary>
		public Vector3F SourceDimensions
		{
			get
			{
				if (this.m_sourceDimensions == null)
				{
					return new Vector3F(0f, 0f, 0f);
				}
				return new Vector3F(this.m_sourceDimensions.X, this.m_sourceDimensions.Y, this.m_sourceDimensions.Z);
			}
			set
			{
				this.m_sourceDimensions = new Vector3F(value.X, value.Y, value.Z);
				base.Invalidate();
			}
		}
		public Vector3F ObjectDimensions
		{
			get
			{
				if (this.m_objectDimensions == null)
				{
					return new Vector3F(0f, 0f, 0f);
				}
				return new Vector3F(this.m_objectDimensions.X, this.m_objectDimensions.Y, this.m_objectDimensions.Z);
			}
			set
			{
				this.m_objectDimensions = new Vector3F(value.X, value.Y, value.Z);
				base.Invalidate();
			}
		}
		/// <summary>
		/// Read-only; it reports the stage column size from the last CalculateBounds, so it is zero
		/// before the first paint.
		/// </summary>
		public Vector3F TrajectoryDimensions
		{
			get
			{
				if (this.m_trajectoryDimensions == null)
				{
					return new Vector3F(0f, 0f, 0f);
				}
				return new Vector3F(this.m_trajectoryDimensions.X, this.m_trajectoryDimensions.Y, this.m_trajectoryDimensions.Z);
			}
		}
		public Vector3F DetectorDimensions
		{
			get
			{
				if (this.m_detectorDimensions == null)
				{
					return new Vector3F(0f, 0f, 0f);
				}
				return new Vector3F(this.m_detectorDimensions.X, this.m_detectorDimensions.Y, this.m_detectorDimensions.Z);
			}
			set
			{
				this.m_detectorDimensions = new Vector3F(value.X, value.Y, value.Z);
				base.Invalidate();
			}
		}
		
		/// <summary>
		/// After storing the limits the current position is arranged again and written back through
		/// the setter, which may raise PositionChanged if InitMode is false. With no position yet
		/// the getter yields zero, so setting limits first creates a stored position from the zero
		/// vector.
		/// </summary>
		public Limits3F SourceLimits
		{
			get
			{
				return this.m_sourceLimits;
			}
			set
			{
				this.m_sourceLimits = value;
				this.SourcePosition = Utils.Arrange(this.SourcePosition, this.SourceLimits);
			}
		}
		public Limits3F ObjectLimits
		{
			get
			{
				return this.m_objectLimits;
			}
			set
			{
				this.m_objectLimits = value;
				this.ObjectPosition = Utils.Arrange(this.ObjectPosition, this.ObjectLimits);
			}
		}
		public Limits3F TrajectoryLimits
		{
			get
			{
				return this.m_trajectoryLimits;
			}
			set
			{
				this.m_trajectoryLimits = value;
				this.TrajectoryPosition = Utils.Arrange(this.TrajectoryPosition, this.TrajectoryLimits);
			}
		}
		public Limits3F DetectorLimits
		{
			get
			{
				return this.m_detectorLimits;
			}
			set
			{
				this.m_detectorLimits = value;
				this.DetectorPosition = Utils.Arrange(this.DetectorPosition, this.DetectorLimits);
			}
		}
		
		
		
		/// <summary>
		/// Rebuilds the RTL values from m_zInv. Example: setting TOP_RTL stores TOP_LTR with m_zInv
		/// -1, and this getter then returns TOP_RTL again.
		/// </summary>
		public Facility.ViewType View
		{
			get
			{
				Facility.ViewType result;
				switch (this.m_viewType)
				{
				case Facility.ViewType.TOP_LTR:
					if ((double)this.m_zInv != -1.0)
					{
						result = Facility.ViewType.TOP_LTR;
					}
					else
					{
						result = Facility.ViewType.TOP_RTL;
					}
					break;
				case Facility.ViewType.SIDE_LTR:
					if ((double)this.m_zInv != -1.0)
					{
						result = Facility.ViewType.SIDE_LTR;
					}
					else
					{
						result = Facility.ViewType.SIDE_RTL;
					}
					break;
				default:
					result = this.m_viewType;
					break;
				}
				return result;
			}
			// Values outside the four cases are ignored. The setter does not invalidate, so a view
			// change shows with the next paint.
			set
			{
				switch (value)
				{
				case Facility.ViewType.TOP_LTR:
					this.m_viewType = Facility.ViewType.TOP_LTR;
					this.m_zInv = 1f;
					break;
				case Facility.ViewType.TOP_RTL:
					this.m_viewType = Facility.ViewType.TOP_LTR;
					this.m_zInv = -1f;
					break;
				case Facility.ViewType.SIDE_LTR:
					this.m_viewType = Facility.ViewType.SIDE_LTR;
					this.m_zInv = 1f;
					break;
				case Facility.ViewType.SIDE_RTL:
					this.m_viewType = Facility.ViewType.SIDE_LTR;
					this.m_zInv = -1f;
					break;
				default:
					return;
				}
			}
		}
		
		/// <summary>
		/// Like View, changing the labeling does not request a repaint by itself.
		/// </summary>
		public Facility.LabelingType Labeling
		{
			get
			{
				return this.m_labelingType;
			}
			set
			{
				this.m_labelingType = value;
			}
		}
		public Facility.ApertureAngleDisplayType ApertureAngleDisplay
		{
			get
			{
				return this.m_apertureAngleDisplay;
			}
			set
			{
				this.m_apertureAngleDisplay = value;
			}
		}
		
		
		
		
		#region PAINTING

		/// <summary>
		/// The layout is rebuilt on every paint, so size and position changes only need an
		/// Invalidate. Drawing order is the stacking order: later calls paint over earlier ones.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			try
			{
				this.CalculateBounds();
				if (this.View == Facility.ViewType.SIDE_LTR || this.View == Facility.ViewType.SIDE_RTL)
				{
					// In the side view the plate goes first, then the components, then the
					// manipulators and finally the half-transparent beam over everything.
					this.PaintPlate(e);
					this.PaintSource(e);
					this.PaintObject(e);
					this.PaintDetector(e);
					this.PaintManipulatorZAxis(e);
					this.PaintManipulatorYAxis(e);
					this.PaintManipulatorXAxis(e);
					this.PaintXRay(e);

					// The Y axis value range is in public units: -m_*Position.Y undoes the stored
					// negation, and fixed margins of 150, 100 and 50 widen it around each part,
					// never going above -150 at the low end. The pixel range comes from the fitted
					// boxes. Granularity is one step per 20 px, at least 1; a 300 px axis gives
					// 15.
					PaintEventArgs pea = e;
					var local1 = Utils.Min(new[] 
						{ -150.0f, 
						  -this.m_sourcePosition.Y - 150.0f, 
						  -this.m_detectorPosition.Y - 150.0f, 
						  -this.m_objectPosition.Y - 50.0f 
						});
					var local2 = Utils.Max(new []
						{
							-this.m_sourcePosition.Y + 50.0f,
							-this.m_objectPosition.Y + 50.0f,
							-this.m_detectorPosition.Y + 100.0f
						});
					var PaintYAxis_local3 = Utils.Min(new []
						{
							this.m_sourceBounds.Y, 
							this.m_objectBounds.Y, 
							this.m_detectorBounds.Y,
							this.m_plateBounds.Y
							});
					var PaintYAxis_local4 = Utils.Max(new []
						{
							this.m_plateBounds.Y,
							this.m_sourceBounds.Y + this.m_sourceBounds.Height, 
							this.m_objectBounds.Y + this.m_objectBounds.Height,
							this.m_detectorBounds.Y + this.m_detectorBounds.Height
						});
					
					this.PaintYAxis(
						pea, 
						local1,
						local2,
						PaintYAxis_local3,
						PaintYAxis_local4,
						(int)Math.Max(1f, this.m_axisYBounds.Height / 20f));
					
					// The value range is the stored source to detector Z; the pixel range runs
					// from the source box end to the detector box start, or, when mirrored, from
					// the detector box end to the source box start. One step per 40 px of axis
					// length, at least 1.
					this.PaintZAxis(
						e,
						this.m_sourcePosition.Z,
						this.m_detectorPosition.Z,
						this.m_zInv == 1 ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length) : (this.m_detectorBounds.Z + this.m_detectorBounds.Length),
						this.m_zInv == 1 ? this.m_detectorBounds.Z : this.m_sourceBounds.Z,
						(int)Math.Max(1, this.m_axisZBounds.Length / 40f));
					
					
					// The cross marks sit where CalculateBounds anchored each position: the source
					// at the beam-facing edge and a quarter down, the detector at its beam-facing
					// edge and two fifths down, object and stage at their box centres.
					double x = m_zInv == -1 ? m_sourceBounds.Z : m_sourceBounds.Z + m_sourceBounds.Length;
					double y = m_sourceBounds.Y + .25f * m_sourceBounds.Height;
					PointF sourceCenter = new PointF((float)x, (float)y);
					
					
					x = m_objectBounds.Z + .5f * m_objectBounds.Length;
					y = m_objectBounds.Y + .5f * m_objectBounds.Height;
					PointF objectCenter = new PointF((float)x, (float)y);
					
					
					x = m_trajectoryBounds.Z + (.5f) * m_trajectoryBounds.Length;
					y = (double)m_trajectoryBounds.Y + (.5f) * m_trajectoryBounds.Height;
					PointF trajectoryCenter = new PointF((float)x, (float)y);
					
					
					x = m_zInv == -1 ? m_detectorBounds.Z + m_detectorBounds.Length : m_detectorBounds.Z;
					y = m_detectorBounds.Y + .4f * m_detectorBounds.Height;
					PointF detectorCenter = new PointF((float)x, (float)y);
					
					
					// Draw object center
					e.Graphics.DrawLine(Pens.Black, new PointF(sourceCenter.X - 2, sourceCenter.Y - 2), new PointF(sourceCenter.X + 2, sourceCenter.Y + 2));
					// Each mark is a 4 x 4 px X made of two diagonal lines.
					e.Graphics.DrawLine(Pens.Black, new PointF(sourceCenter.X + 2, sourceCenter.Y - 2), new PointF(sourceCenter.X - 2, sourceCenter.Y + 2));
					
					
					e.Graphics.DrawLine(Pens.Black, new PointF(objectCenter.X - 2, objectCenter.Y - 2), new PointF(objectCenter.X + 2, objectCenter.Y + 2));
					e.Graphics.DrawLine(Pens.Black, new PointF(objectCenter.X + 2, objectCenter.Y - 2), new PointF(objectCenter.X - 2, objectCenter.Y + 2));
					
					e.Graphics.DrawLine(Pens.Black, new PointF(trajectoryCenter.X - 2, trajectoryCenter.Y - 2), new PointF(trajectoryCenter.X + 2, trajectoryCenter.Y + 2));
					e.Graphics.DrawLine(Pens.Black, new PointF(trajectoryCenter.X + 2, trajectoryCenter.Y - 2), new PointF(trajectoryCenter.X - 2, trajectoryCenter.Y + 2));
					
					e.Graphics.DrawLine(Pens.Black, new PointF(detectorCenter.X - 2, detectorCenter.Y - 2), new PointF(detectorCenter.X + 2, detectorCenter.Y + 2));
					e.Graphics.DrawLine(Pens.Black, new PointF(detectorCenter.X + 2, detectorCenter.Y - 2), new PointF(detectorCenter.X - 2, detectorCenter.Y + 2));
					
					
				}
				else
				{
					// The View getter only yields the four named values, so this guard returns
					// only if both branches' conditions fail.
					if (this.View != Facility.ViewType.TOP_LTR && this.View != Facility.ViewType.TOP_RTL)
					{
						return;
					}

					// In the top view the manipulators are painted before the components so the
					// source, object and detector sit on top of the rails and stage.
					this.PaintPlate(e);
					this.PaintManipulatorZAxis(e);
					this.PaintManipulatorXAxis(e);
					this.PaintManipulatorYAxis(e);
					this.PaintSource(e);
					this.PaintObject(e);
					this.PaintDetector(e);

					this.PaintXRay(e);

					PaintEventArgs pea = e;
					// X value range in model units around each part; the ±50 source entries always
					// lie inside the ±125 ones, so they never decide the result. Example: all
					// parts at X 0 give -125 to 125.
					var PaintXAxis_local1 = Utils.Min(new[]
						{
							this.m_sourcePosition.X - 125.0f,
							this.m_sourcePosition.X - 50.0f,
							this.m_objectPosition.X - 50.0f,
							this.m_detectorPosition.X - 100.0f
						});
					var PaintXAxis_local2 = Utils.Max(new[]
						{
							this.m_sourcePosition.X + 125.0f,
							this.m_sourcePosition.X + 50.0f,
							this.m_objectPosition.X + 50.0f,
							this.m_detectorPosition.X + 100.0f
						});
					var PaintXAxis_local3 = Utils.Min(new[]
						{
							this.m_plateBounds.X,
							this.m_sourceBounds.X, 
							this.m_objectBounds.X,
							this.m_detectorBounds.X
						});
					var PaintXAxis_local4 = Utils.Max(new[]
						{
							this.m_plateBounds.X + this.m_plateBounds.Depth,
							this.m_sourceBounds.X + this.m_sourceBounds.Depth,
							this.m_objectBounds.X + this.m_objectBounds.Depth,
							this.m_detectorBounds.X + this.m_detectorBounds.Depth
						});
						
					this.PaintXAxis(
						pea,
						PaintXAxis_local1,
						PaintXAxis_local2,
						PaintXAxis_local3,
						PaintXAxis_local4,
						(int)Math.Max(1f, this.m_axisXBounds.Depth / 20f));
						
						// Same Z axis call as in the side view; the top branch of PaintZAxis draws
						// it along the box X coordinate instead of Y.
						this.PaintZAxis(
						e,
						this.m_sourcePosition.Z,
						this.m_detectorPosition.Z,
						this.m_zInv == 1 ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length) : (this.m_detectorBounds.Z + this.m_detectorBounds.Length),
						this.m_zInv == 1 ? this.m_detectorBounds.Z : this.m_sourceBounds.Z,
						(int)Math.Max(1, this.m_axisZBounds.Length / 40f));
					
					// Object center in the current orientation (only in the top view)
					double x = m_zInv == -1 ? m_sourceBounds.Z : m_sourceBounds.Z + m_sourceBounds.Length;
					// In the top view the screen vertical is model X, so the centre marks take
					// their vertical coordinate from the boxes' X and Depth.
					double y = m_sourceBounds.X + .5f * m_sourceBounds.Depth;
					PointF sourceCenter = new PointF((float)x, (float)y);
					
					
					x = m_objectBounds.Z + .5f * m_objectBounds.Length;
					y = m_objectBounds.X + .5f * m_objectBounds.Depth;
					PointF objectCenter = new PointF((float)x, (float)y);
					
					
					x = m_trajectoryBounds.Z + (.5f) * m_trajectoryBounds.Length;
					y = m_trajectoryBounds.X + .5f * m_trajectoryBounds.Depth;
					PointF trajectoryCenter = new PointF((float)x, (float)y);
					
					x = m_zInv == -1 ? m_detectorBounds.Z + m_detectorBounds.Length : m_detectorBounds.Z;
					y = (double)m_detectorBounds.X + .5f * m_detectorBounds.Depth;
					PointF detectorCenter = new PointF((float)x, (float)y);
					
					
					// Draw object center
					e.Graphics.DrawLine(Pens.Black, new PointF(sourceCenter.X - 2, sourceCenter.Y - 2), new PointF(sourceCenter.X + 2, sourceCenter.Y + 2));
					e.Graphics.DrawLine(Pens.Black, new PointF(sourceCenter.X + 2, sourceCenter.Y - 2), new PointF(sourceCenter.X - 2, sourceCenter.Y + 2));
					
					
					e.Graphics.DrawLine(Pens.Black, new PointF(objectCenter.X - 2, objectCenter.Y - 2), new PointF(objectCenter.X + 2, objectCenter.Y + 2));
					e.Graphics.DrawLine(Pens.Black, new PointF(objectCenter.X + 2, objectCenter.Y - 2), new PointF(objectCenter.X - 2, objectCenter.Y + 2));
					
					e.Graphics.DrawLine(Pens.Black, new PointF(trajectoryCenter.X - 2, trajectoryCenter.Y - 2), new PointF(trajectoryCenter.X + 2, trajectoryCenter.Y + 2));
					e.Graphics.DrawLine(Pens.Black, new PointF(trajectoryCenter.X + 2, trajectoryCenter.Y - 2), new PointF(trajectoryCenter.X - 2, trajectoryCenter.Y + 2));
					
					e.Graphics.DrawLine(Pens.Black, new PointF(detectorCenter.X - 2, detectorCenter.Y - 2), new PointF(detectorCenter.X + 2, detectorCenter.Y + 2));
					e.Graphics.DrawLine(Pens.Black, new PointF(detectorCenter.X + 2, detectorCenter.Y - 2), new PointF(detectorCenter.X - 2, detectorCenter.Y + 2));
				}
			}
			catch (Exception value)
			{
				// Any exception in layout or drawing ends this paint; the message goes to the
				// console and what was drawn so far stays.
				Console.WriteLine(value.Message);
			}
		}

		/// <summary>
		/// Draws the beam as a half-transparent yellow triangle with its apex mid-height at the
		/// source end of the beam box and its base across the full box at the detector end. The Z
		/// end used for the apex swaps with the view direction.
		/// </summary>
		private void PaintXRay(PaintEventArgs e)
		{
			if (this.View == Facility.ViewType.SIDE_LTR || this.View == Facility.ViewType.SIDE_RTL)
			{
				Brush brush = new SolidBrush(Color.FromArgb(127, Color.Yellow));
				e.Graphics.FillPolygon(brush, new PointF[]
					{
						new PointF(
							(float)((this.View == Facility.ViewType.SIDE_LTR) ? (this.m_rayBounds.Z) : (this.m_rayBounds.Z + this.m_rayBounds.Length)), 
							this.m_rayBounds.Y + 0.5f * this.m_rayBounds.Height),
						new PointF(
							(float)((this.View == Facility.ViewType.SIDE_LTR) ? (this.m_rayBounds.Z + this.m_rayBounds.Length) : (this.m_rayBounds.Z)), 
							this.m_rayBounds.Y),
						new PointF(
							(float)((this.View == Facility.ViewType.SIDE_LTR) ? (this.m_rayBounds.Z + this.m_rayBounds.Length) : (this.m_rayBounds.Z)), 
							this.m_rayBounds.Y + this.m_rayBounds.Height)
					});
				// The hover test compares the cursor stored by the last mouse move with the beam
				// box, with screen X against Z and screen Y against Y. The label shows
				// Utils.ApertureAngle rounded to a whole number, so 19.6 prints as α = 20°.
				if (this.ApertureAngleDisplay == Facility.ApertureAngleDisplayType.ON || (this.ApertureAngleDisplay == Facility.ApertureAngleDisplayType.ON_MOUSE_OVER && this.m_rayBounds.Z <= (float)this.m_cursorPosition.X && (float)this.m_cursorPosition.X <= this.m_rayBounds.Z + this.m_rayBounds.Length && this.m_rayBounds.Y <= (float)this.m_cursorPosition.Y && (float)this.m_cursorPosition.Y <= this.m_rayBounds.Y + this.m_rayBounds.Height))
				{
					StringFormat stringFormat = new StringFormat(StringFormat.GenericDefault);
					stringFormat.LineAlignment = StringAlignment.Center;
					// Near or far alignment with a 5 px offset keeps the text inside the triangle
					// next to its apex for either direction.
					stringFormat.Alignment = ((this.View == Facility.ViewType.SIDE_LTR) ? StringAlignment.Near : StringAlignment.Far);
					e.Graphics.DrawString(string.Format("α = {0:D}°", (int)Math.Round((double)Utils.ApertureAngle)), this.Font, Brushes.Black, new PointF((float)((this.View == Facility.ViewType.SIDE_LTR) ? (this.m_rayBounds.Z + 5f) : (this.m_rayBounds.Z + this.m_rayBounds.Length - 5f)), this.m_rayBounds.Y + 0.5f * this.m_rayBounds.Height), stringFormat);
					return;
				}
			}
			else if (this.View == Facility.ViewType.TOP_LTR || this.View == Facility.ViewType.TOP_RTL)
			{
				Brush brush = new SolidBrush(Color.FromArgb(127, Color.Yellow));
				e.Graphics.FillPolygon(brush, new PointF[]
					{
						new PointF((this.View == Facility.ViewType.TOP_LTR) ? this.m_rayBounds.Z : this.m_rayBounds.Z + this.m_rayBounds.Length, this.m_rayBounds.X + 0.5f * this.m_rayBounds.Depth),
						new PointF((this.View == Facility.ViewType.TOP_LTR) ? (this.m_rayBounds.Z + this.m_rayBounds.Length) : (this.m_rayBounds.Z), this.m_rayBounds.X),
						new PointF((this.View == Facility.ViewType.TOP_LTR) ? (this.m_rayBounds.Z + this.m_rayBounds.Length) : (this.m_rayBounds.Z), this.m_rayBounds.X + this.m_rayBounds.Depth)
					});
				if (this.ApertureAngleDisplay == Facility.ApertureAngleDisplayType.ON || (this.ApertureAngleDisplay == Facility.ApertureAngleDisplayType.ON_MOUSE_OVER && 
				                                                                         this.m_rayBounds.Z <= (float)this.m_cursorPosition.X && 
				                                                                         (float)this.m_cursorPosition.X <= this.m_rayBounds.Z + this.m_rayBounds.Length && 
				                                                                         this.m_rayBounds.X <= (float)this.m_cursorPosition.Y && 
				                                                                         (float)this.m_cursorPosition.Y <= this.m_rayBounds.X + this.m_rayBounds.Depth))
				{
					StringFormat stringFormat = new StringFormat(StringFormat.GenericDefault);
					stringFormat.LineAlignment = StringAlignment.Center;
					stringFormat.Alignment = ((this.View == Facility.ViewType.TOP_LTR) ? StringAlignment.Near : StringAlignment.Far);
					e.Graphics.DrawString(string.Format("α = {0:D}°", (int)Math.Round((double)Utils.ApertureAngle)), this.Font, Brushes.Black, 
					                      new PointF(
					                      	(this.View == Facility.ViewType.TOP_LTR) ? 
					                      	(this.m_rayBounds.Z + 5f) : 
					                      	(this.m_rayBounds.Z + this.m_rayBounds.Length - 5f), this.m_rayBounds.X + 0.5f * this.m_rayBounds.Depth), stringFormat);
				}
			}
		}
		
	
		/// <summary>
		/// Only drawn in the top view. The dictionary maps a rounded model value (the label) to a
		/// rounded pixel row; equal keys collapse, and the later assignment wins. Example
		/// INCREMENTAL: -125 to 125 with granularity 5 gives keys -125, -75, -25, 25, 75, 125 at
		/// evenly spaced rows.
		/// </summary>
		private void PaintXAxis(PaintEventArgs e, float minXOriginal, float maxXOriginal, float minXTranslated, float maxXTranslated, int axisGranularity)
		{
			if (this.View == Facility.ViewType.TOP_LTR || this.View == Facility.ViewType.TOP_RTL)
			{
				Dictionary<double, double> dictionary = new Dictionary<double, double>();
				if (this.Labeling == Facility.LabelingType.INCREMENTAL)
				{
					for (int i = 0; i <= axisGranularity; i++)
					{
						dictionary[Math.Round((double)(minXOriginal + (float)i * (maxXOriginal - minXOriginal) / (float)axisGranularity))] = Math.Round((double)(minXTranslated + (float)i * (maxXTranslated - minXTranslated) / (float)axisGranularity));
					}
				}
				else if (this.Labeling == Facility.LabelingType.FIXED)
				{
					// FIXED ticks: both range ends plus the source, object and detector X, each
					// placed at its box centre row. X is stored without sign change, so these keys
					// are the public values.
					dictionary[Math.Round((double)minXOriginal)] = Math.Round((double)minXTranslated);
					dictionary[Math.Round((double)maxXOriginal)] = Math.Round((double)maxXTranslated);
					dictionary[Math.Round((double)this.m_sourcePosition.X)] = Math.Round((double)(this.m_sourceBounds.X + this.m_sourceBounds.Depth * 0.5f));
					dictionary[Math.Round((double)this.m_objectPosition.X)] = Math.Round((double)(this.m_objectBounds.X + this.m_objectBounds.Depth * 0.5f));
					dictionary[Math.Round((double)this.m_detectorPosition.X)] = Math.Round((double)(this.m_detectorBounds.X + this.m_detectorBounds.Depth * 0.5f));
				}
				StringFormat stringFormat = new StringFormat(StringFormat.GenericDefault);
				stringFormat.LineAlignment = StringAlignment.Center;
				// The axis line is vertical at the axis box's Z, covering its X extent; each tick
				// reaches a quarter of the axis box length to the right, where its label starts.
				e.Graphics.DrawLine(new Pen(Color.Red), new PointF(this.m_axisXBounds.Z, this.m_axisXBounds.X), new PointF(this.m_axisXBounds.Z, this.m_axisXBounds.X + this.m_axisXBounds.Depth));
				
				foreach (KeyValuePair<double, double> current in dictionary)
				{
					e.Graphics.DrawLine(new Pen(Color.Red), new PointF(this.m_axisXBounds.Z, (float)current.Value), new PointF(this.m_axisXBounds.Z + this.m_axisXBounds.Length * 0.25f, (float)current.Value));
					// Labels are key * 0.1 * axis factor to two decimals; key 125 with factor 1
					// reads 12.5.
					e.Graphics.DrawString(Math.Round(current.Key * .1f * (this.m_fAxisUnit), 2).ToString(), this.Font, new SolidBrush(this.ForeColor), new PointF(this.m_axisXBounds.Z + this.m_axisXBounds.Length * 0.25f, (float)current.Value), stringFormat);
				}
			}
		}
		
		
		
		
		/// <summary>
		/// Only drawn in the side view. INCREMENTAL walks the values upward while the pixel rows
		/// walk downward, because a larger public Y sits higher on screen. Example: the minimum
		/// value maps to maxYTranslated, the bottom row.
		/// </summary>
		private void PaintYAxis(PaintEventArgs e, float minYOriginal, float maxYOriginal, float minYTranslated, float maxYTranslated, int axisGranularity)
		{
			if (this.View == Facility.ViewType.SIDE_LTR || this.View == Facility.ViewType.SIDE_RTL)
			{
				Dictionary<double, double> dictionary = new Dictionary<double, double>();
				if (this.Labeling == Facility.LabelingType.INCREMENTAL)
				{
					for (int i = 0; i <= axisGranularity; i++)
					{
						dictionary[Math.Round((double)(minYOriginal + (float)i * (maxYOriginal - minYOriginal) / (float)axisGranularity))] = Math.Round((double)(maxYTranslated - (float)i * (maxYTranslated - minYTranslated) / (float)axisGranularity));
					}
				}
				else if (this.Labeling == Facility.LabelingType.FIXED)
				{
					// FIXED keys are public Y values (the stored Y negated back), placed at the
					// rows CalculateBounds anchored them to: a quarter, half and two fifths down
					// the source, object and detector boxes.
					dictionary[Math.Round((double)minYOriginal)] = Math.Round((double)maxYTranslated);
					dictionary[Math.Round((double)maxYOriginal)] = Math.Round((double)minYTranslated);
					dictionary[Math.Round((double)(-(double)this.m_sourcePosition.Y))] = Math.Round((double)(this.m_sourceBounds.Y + .25f * this.m_sourceBounds.Height));
					dictionary[Math.Round((double)(-(double)this.m_objectPosition.Y))] = Math.Round((double)(this.m_objectBounds.Y + .5f * this.m_objectBounds.Height));
					dictionary[Math.Round((double)(-(double)this.m_detectorPosition.Y))] = Math.Round((double)(this.m_detectorBounds.Y + .4f * this.m_detectorBounds.Height));
				}
				StringFormat stringFormat = new StringFormat(StringFormat.GenericDefault);
				stringFormat.LineAlignment = StringAlignment.Center;
				e.Graphics.DrawLine(new Pen(Color.Green), new PointF(this.m_axisYBounds.Z, this.m_axisYBounds.Y), new PointF(this.m_axisYBounds.Z, this.m_axisYBounds.Y + this.m_axisYBounds.Height));

				foreach (KeyValuePair<double, double> current in dictionary)
				{
					e.Graphics.DrawLine(new Pen(Color.Green), new PointF(this.m_axisYBounds.Z, (float)current.Value), new PointF(this.m_axisYBounds.Z + this.m_axisYBounds.Length * 0.25f, (float)current.Value));
					e.Graphics.DrawString(Math.Round(current.Key * .1f * (this.m_fAxisUnit), 2).ToString(), this.Font, new SolidBrush(this.ForeColor), new PointF(this.m_axisYBounds.Z + this.m_axisYBounds.Length * 0.25f, (float)current.Value), stringFormat);
				}
			}
		}
		
		

		
		/// <summary>
		/// Both views label Z as distances along the beam. The centered text sits below each tick,
		/// a quarter of the axis box height or depth away from the line.
		/// </summary>
		private void PaintZAxis(PaintEventArgs e, float minZOriginal, float maxZOriginal, float minZTranslated, float maxZTranslated, int axisGranularity)
		{
			StringFormat stringFormat = new StringFormat(StringFormat.GenericDefault);
			stringFormat.Alignment = StringAlignment.Center;
			
			if (this.View == Facility.ViewType.SIDE_LTR || this.View == Facility.ViewType.SIDE_RTL)
			{
				Dictionary<double, double> dictionary = new Dictionary<double, double>();
				if (this.Labeling == Facility.LabelingType.INCREMENTAL)
				{
					for (int i = 0; i <= axisGranularity; i++)
					{
						// INCREMENTAL spreads the stored source-to-detector Z range linearly over
						// the pixel range given by OnPaint.
						dictionary[Math.Round((double)(minZOriginal + (float)i * (maxZOriginal - minZOriginal) / (float)axisGranularity))] = Math.Round((double)(minZTranslated + (float)i * (maxZTranslated - minZTranslated) / (float)axisGranularity));
					}
				}
				else if (this.Labeling == Facility.LabelingType.FIXED)
				{
					// FIXED ticks measure from the source: 0 at the source, |source Z| at the
					// object centre and |source Z| + |detector Z| at the detector edge. Key 0 is
					// written twice; the later value, the source box's beam-facing edge, is the
					// one kept.
					dictionary[Math.Round((double)0)] = Math.Round((double)minZTranslated);
					dictionary[Math.Round((double)(maxZOriginal - minZOriginal))] = Math.Round((double)maxZTranslated);
					dictionary[Math.Round((double)0)] = Math.Round((double)((this.m_zInv == 1f) ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length) : (this.m_sourceBounds.Z)));
					dictionary[Math.Round((double)Math.Abs(this.m_sourcePosition.Z))] = Math.Round((double)(this.m_objectBounds.Z + .5f * this.m_objectBounds.Length));
					dictionary[Math.Round((double)(Math.Abs(this.m_sourcePosition.Z) + Math.Abs(this.m_detectorPosition.Z)))] = Math.Round((double)((this.m_zInv == 1f) ? (this.m_detectorBounds.Z) : (this.m_detectorBounds.Z + this.m_detectorBounds.Length)));
				}
				e.Graphics.DrawLine(new Pen(Color.Blue), new PointF(this.m_axisZBounds.Z, this.m_axisZBounds.Y), new PointF(this.m_axisZBounds.Z + this.m_axisZBounds.Length, this.m_axisZBounds.Y));
				foreach (KeyValuePair<double, double> current in dictionary)
				{
					e.Graphics.DrawLine(new Pen(Color.Blue), new PointF((float)current.Value, this.m_axisZBounds.Y), new PointF((float)current.Value, this.m_axisZBounds.Y + this.m_axisZBounds.Height * 0.25f));
					// The sign of the label depends on m_bMirrored: unmirrored values are negated.
					// Example: key 500 with factor 1 reads -50 unmirrored and 50 mirrored.
					e.Graphics.DrawString(((this.m_bMirrored) ? (Math.Round(current.Key * .1 * (this.m_fAxisUnit), 2)) : -Math.Round(current.Key * .1 * (this.m_fAxisUnit), 2)).ToString(), this.Font, new SolidBrush(this.ForeColor), new PointF((float)current.Value, this.m_axisZBounds.Y + this.m_axisZBounds.Height * 0.25f), stringFormat);
				}
			}
			else if (this.View == Facility.ViewType.TOP_LTR || this.View == Facility.ViewType.TOP_RTL)
			{
				Dictionary<double, double> dictionary = new Dictionary<double, double>();
				if (this.Labeling == Facility.LabelingType.INCREMENTAL)
				{
					for (int i = 0; i <= axisGranularity; i++)
					{
						dictionary[Math.Round((double)(minZOriginal + (float)i * (maxZOriginal - minZOriginal) / (float)axisGranularity))] = Math.Round((double)(minZTranslated + (float)i * (maxZTranslated - minZTranslated) / (float)axisGranularity));
					}
				}
				else if (this.Labeling == Facility.LabelingType.FIXED)
				{
					dictionary[Math.Round((double)0)] = Math.Round((double)minZTranslated);
					dictionary[Math.Round((double)(maxZOriginal - minZOriginal))] = Math.Round((double)maxZTranslated);
					dictionary[Math.Round((double)0)] = Math.Round((double)((this.m_zInv == 1f) ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length) : (this.m_sourceBounds.Z)));
					dictionary[Math.Round((double)Math.Abs(this.m_sourcePosition.Z))] = Math.Round((double)(this.m_objectBounds.Z + .5f * this.m_objectBounds.Length));
					dictionary[Math.Round((double)(Math.Abs(this.m_sourcePosition.Z) + Math.Abs(this.m_detectorPosition.Z)))] = Math.Round((double)((this.m_zInv == 1f) ? (this.m_detectorBounds.Z) : (this.m_detectorBounds.Z + this.m_detectorBounds.Length)));
				}
				e.Graphics.DrawLine(new Pen(Color.Blue), new PointF(this.m_axisZBounds.Z, this.m_axisZBounds.X), new PointF(this.m_axisZBounds.Z + this.m_axisZBounds.Length, this.m_axisZBounds.X));
				// The top view counts the entries as it enumerates them and draws ticks and labels
				// only from the third one on.
				int num = 0;
				foreach (KeyValuePair<double, double> current in dictionary)
				{
					num++;
					if (num >= 3)
					{
						e.Graphics.DrawLine(new Pen(Color.Blue), new PointF((float)current.Value, this.m_axisZBounds.X), new PointF((float)current.Value, this.m_axisZBounds.X + this.m_axisZBounds.Depth * 0.25f));
						e.Graphics.DrawString(((this.m_bMirrored) ? (Math.Round(current.Key * .1f * (this.m_fAxisUnit), 2)) : -Math.Round(current.Key * .1f * (this.m_fAxisUnit), 2)).ToString(), this.Font, new SolidBrush(this.ForeColor), new PointF((float)current.Value, this.m_axisZBounds.X + this.m_axisZBounds.Depth * 0.25f), stringFormat);
					}
				}
			}
		}

		/// <summary>
		/// In the side view a slab sits on the stage column, 60 % of its length wide starting at 20
		/// %, dropped by three quarters of the Z rail height. In the top view two cross rails at 5
		/// % and 85 % of the column length span the plate depth less half the column depth, then an
		/// object carrier covers 90 % of the object box.
		/// </summary>
		private void PaintManipulatorXAxis(PaintEventArgs e)
		{
			RectangleF rectangleF = default(RectangleF);
			if (this.View == Facility.ViewType.SIDE_LTR || this.View == Facility.ViewType.SIDE_RTL)
			{
				rectangleF.X = this.m_manipulatorYBounds.Z + 0.2f * this.m_manipulatorYBounds.Length;
				rectangleF.Y = this.m_manipulatorYBounds.Y + 0.75f * this.m_manipulatorZBounds.Height;
				rectangleF.Width = this.m_manipulatorYBounds.Length * 0.6f;
				rectangleF.Height = 0.75f * this.m_manipulatorZBounds.Height;
				e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
				e.Graphics.DrawRectangle(Pens.Black, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				return;
			}
			if (this.View != Facility.ViewType.TOP_LTR && this.View != Facility.ViewType.TOP_RTL)
			{
				return;
			}
			// The rectangle taken from the X manipulator box is fully overwritten on the next four
			// lines, so the drawn rails depend only on the stage and plate boxes.
			rectangleF = this.m_manipulatorXBounds[Box3F.RectangleType.Z_X];
			rectangleF.X = this.m_manipulatorYBounds.Z + 0.05f * this.m_manipulatorYBounds.Length;
			rectangleF.Y = this.m_plateBounds.X + 0.25f * this.m_manipulatorYBounds.Depth;
			rectangleF.Width = 0.1f * this.m_manipulatorYBounds.Length;
			rectangleF.Height = this.m_plateBounds.Depth - 0.5f * this.m_manipulatorYBounds.Depth;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Black, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF.X = this.m_manipulatorYBounds.Z + 0.85f * this.m_manipulatorYBounds.Length;
			rectangleF.Y = this.m_plateBounds.X + 0.25f * this.m_manipulatorYBounds.Depth;
			rectangleF.Width = 0.1f * this.m_manipulatorYBounds.Length;
			rectangleF.Height = this.m_plateBounds.Depth - 0.5f * this.m_manipulatorYBounds.Depth;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Black, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF = this.m_manipulatorXBounds[Box3F.RectangleType.Z_X];
			rectangleF.X = this.m_objectBounds.Z + 0.05f * this.m_objectBounds.Length;
			rectangleF.Y = this.m_objectBounds.X + 0.05f * this.m_objectBounds.Depth;
			rectangleF.Width = 0.9f * this.m_objectBounds.Length;
			rectangleF.Height = 0.9f * this.m_objectBounds.Depth;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Black, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
		}
		
		
		/// <summary>
		/// The side view draws the Z rail as two 5 % end blocks and a half-height middle bar, then
		/// the stage carriage as a hexagon with chamfered top corners, twice the rail height tall
		/// and resting on the column bottom. The top view draws four corner blocks, two long edge
		/// strips and a three-part carriage.
		/// </summary>
		private void PaintManipulatorZAxis(PaintEventArgs e)
		{
			RectangleF rectangleF;
			if (this.View == Facility.ViewType.SIDE_LTR || this.View == Facility.ViewType.SIDE_RTL)
			{
				rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_Y];
				rectangleF.Width = 0.05f * rectangleF.Width;
				e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
				e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_Y];
				rectangleF.X = rectangleF.X + 0.95f * rectangleF.Width;
				rectangleF.Width = rectangleF.Width * 0.05f;
				e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
				e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_Y];
				rectangleF.X = rectangleF.X + 0.05f * rectangleF.Width;
				rectangleF.Width = rectangleF.Width * 0.9f;
				rectangleF.Height = rectangleF.Height * 0.5f;
				e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
				e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				rectangleF.X = this.m_manipulatorYBounds.Z;
				// The carriage bottom is the column bottom, which CalculateBounds put on the plate
				// top; the chamfer is a quarter of the carriage height.
				rectangleF.Y = this.m_manipulatorYBounds.Y + this.m_manipulatorYBounds.Height - 2f * this.m_manipulatorZBounds.Height;
				rectangleF.Width = this.m_manipulatorYBounds.Length;
				rectangleF.Height = this.m_manipulatorZBounds.Height * 2f;
				e.Graphics.DrawPolygon(Pens.Black, new PointF[]
					{
						new PointF(rectangleF.X + 0.25f * rectangleF.Height, rectangleF.Y),
						new PointF(rectangleF.X + rectangleF.Width - 0.25f * rectangleF.Height, rectangleF.Y),
						new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y + 0.25f * rectangleF.Height),
						new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y + rectangleF.Height),
						new PointF(rectangleF.X, rectangleF.Y + rectangleF.Height),
						new PointF(rectangleF.X, rectangleF.Y + 0.25f * rectangleF.Height)
					});
				e.Graphics.FillPolygon(new LinearGradientBrush(new PointF(rectangleF.X, rectangleF.Y), new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y + rectangleF.Height), SystemColors.ControlDarkDark, SystemColors.ControlDark), new PointF[]
					{
						new PointF(rectangleF.X + 0.25f * rectangleF.Height, rectangleF.Y),
						new PointF(rectangleF.X + rectangleF.Width - 0.25f * rectangleF.Height, rectangleF.Y),
						new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y + 0.25f * rectangleF.Height),
						new PointF(rectangleF.X + rectangleF.Width, rectangleF.Y + rectangleF.Height),
						new PointF(rectangleF.X, rectangleF.Y + rectangleF.Height),
						new PointF(rectangleF.X, rectangleF.Y + 0.25f * rectangleF.Height)
					});
				return;
			}
			if (this.View != Facility.ViewType.TOP_LTR && this.View != Facility.ViewType.TOP_RTL)
			{
				return;
			}
			// Top-view rail pieces each take 15 % of the rail depth, at the top (offset 0) or
			// bottom (offset 85 %) edge, with 5 % end blocks and a 90 % strip between them.
			rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_X];
			rectangleF.Width = 0.05f * rectangleF.Width;
			rectangleF.Height = rectangleF.Height * 0.15f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_X];
			rectangleF.Y += 0.85f * rectangleF.Height;
			rectangleF.Width = 0.05f * rectangleF.Width;
			rectangleF.Height = rectangleF.Height * 0.15f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_X];
			rectangleF.X += 0.95f * rectangleF.Width;
			rectangleF.Width = 0.05f * rectangleF.Width;
			rectangleF.Height = rectangleF.Height * 0.15f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_X];
			rectangleF.X += 0.95f * rectangleF.Width;
			rectangleF.Y += 0.85f * rectangleF.Height;
			rectangleF.Width = 0.05f * rectangleF.Width;
			rectangleF.Height = rectangleF.Height * 0.15f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_X];
			rectangleF.X += 0.05f * rectangleF.Width;
			rectangleF.Width = 0.9f * rectangleF.Width;
			rectangleF.Height = rectangleF.Height * 0.15f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_X];
			rectangleF.X += 0.05f * rectangleF.Width;
			rectangleF.Y += 0.85f * rectangleF.Height;
			rectangleF.Width = 0.9f * rectangleF.Width;
			rectangleF.Height = rectangleF.Height * 0.15f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_X];
			// The carriage end caps are half a rail height wide; gradient angles 0 and 180 shade
			// them in opposite directions, and the middle piece fills the column length between
			// them.
			rectangleF.X = this.m_manipulatorYBounds.Z;
			rectangleF.Width = 0.5f * this.m_manipulatorZBounds.Height;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 0f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_X];
			rectangleF.X = this.m_manipulatorYBounds.Z + this.m_manipulatorYBounds.Length - 0.5f * this.m_manipulatorZBounds.Height;
			rectangleF.Width = 0.5f * this.m_manipulatorZBounds.Height;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 180f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF = this.m_manipulatorZBounds[Box3F.RectangleType.Z_X];
			rectangleF.X = this.m_manipulatorYBounds.Z + 0.5f * this.m_manipulatorZBounds.Height;
			rectangleF.Width = this.m_manipulatorYBounds.Length - this.m_manipulatorZBounds.Height;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
		}
		
		
		
		/// <summary>
		/// The side view draws two posts at 10 % and 85 % of the column length, each 5 % wide, a
		/// crossbar 1.5 rail heights down and a 55 % wide top plate at the column top. The top view
		/// draws a 90 % square, four corner ellipses, a 60 % square and a 55 % disc.
		/// </summary>
		private void PaintManipulatorYAxis(PaintEventArgs e)
		{
			RectangleF rectangleF = default(RectangleF);
			if (this.View == Facility.ViewType.SIDE_LTR || this.View == Facility.ViewType.SIDE_RTL)
			{
				rectangleF.X = this.m_manipulatorYBounds.Z + 0.1f * this.m_manipulatorYBounds.Length;
				rectangleF.Y = this.m_manipulatorYBounds.Y + this.m_manipulatorZBounds.Height * 0.5f;
				// Each post runs from half a rail height below the column top to 1.5 rail heights
				// above the Z rail box's Y.
				rectangleF.Height = this.m_manipulatorZBounds.Y - 1.5f * this.m_manipulatorZBounds.Height - this.m_manipulatorYBounds.Y;
				rectangleF.Width = 0.05f * this.m_manipulatorYBounds.Length;
				e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
				e.Graphics.DrawRectangle(Pens.Black, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				rectangleF.X = this.m_manipulatorYBounds.Z + 0.85f * this.m_manipulatorYBounds.Length;
				rectangleF.Y = this.m_manipulatorYBounds.Y + this.m_manipulatorZBounds.Height * 0.5f;
				rectangleF.Height = this.m_manipulatorZBounds.Y - 1.5f * this.m_manipulatorZBounds.Height - this.m_manipulatorYBounds.Y;
				rectangleF.Width = 0.05f * this.m_manipulatorYBounds.Length;
				e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
				e.Graphics.DrawRectangle(Pens.Black, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				rectangleF.X = this.m_manipulatorYBounds.Z + 0.05f * this.m_manipulatorYBounds.Length;
				rectangleF.Y = this.m_manipulatorYBounds.Y + 1.5f * this.m_manipulatorZBounds.Height;
				rectangleF.Width = this.m_manipulatorYBounds.Length * 0.9f;
				rectangleF.Height = this.m_manipulatorZBounds.Height * 0.75f;
				e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
				e.Graphics.DrawRectangle(Pens.Black, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				rectangleF.X = this.m_manipulatorYBounds.Z + 0.225f * this.m_manipulatorYBounds.Length;
				rectangleF.Y = this.m_manipulatorYBounds.Y;
				rectangleF.Width = this.m_manipulatorYBounds.Length * 0.55f;
				rectangleF.Height = 0.75f * this.m_manipulatorZBounds.Height;
				e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDark, SystemColors.Control, 90f), rectangleF);
				e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				return;
			}
			if (this.View != Facility.ViewType.TOP_LTR && this.View != Facility.ViewType.TOP_RTL)
			{
				return;
			}
			rectangleF.X = this.m_manipulatorYBounds.Z + 0.05f * this.m_manipulatorYBounds.Length;
			rectangleF.Y = this.m_manipulatorYBounds.X + 0.05f * this.m_manipulatorZBounds.Depth;
			rectangleF.Width = this.m_manipulatorYBounds.Length * 0.9f;
			rectangleF.Height = this.m_manipulatorYBounds.Depth * 0.9f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Black, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF.X = this.m_manipulatorYBounds.Z + 0.1f * this.m_manipulatorYBounds.Length;
			rectangleF.Y = this.m_manipulatorYBounds.X + 0.1f * this.m_manipulatorYBounds.Depth;
			rectangleF.Height = 0.05f * this.m_manipulatorYBounds.Depth;
			rectangleF.Width = 0.05f * this.m_manipulatorYBounds.Length;
			e.Graphics.FillEllipse(new LinearGradientBrush(rectangleF, SystemColors.ControlDark, SystemColors.Control, 90f), rectangleF);
			rectangleF.X = this.m_manipulatorYBounds.Z + 0.85f * this.m_manipulatorYBounds.Length;
			rectangleF.Y = this.m_manipulatorYBounds.X + 0.1f * this.m_manipulatorYBounds.Depth;
			rectangleF.Height = 0.05f * this.m_manipulatorYBounds.Depth;
			rectangleF.Width = 0.05f * this.m_manipulatorYBounds.Length;
			e.Graphics.FillEllipse(new LinearGradientBrush(rectangleF, SystemColors.ControlDark, SystemColors.Control, 90f), rectangleF);
			rectangleF.X = this.m_manipulatorYBounds.Z + 0.1f * this.m_manipulatorYBounds.Length;
			rectangleF.Y = this.m_manipulatorYBounds.X + 0.85f * this.m_manipulatorYBounds.Depth;
			rectangleF.Height = 0.05f * this.m_manipulatorYBounds.Depth;
			rectangleF.Width = 0.05f * this.m_manipulatorYBounds.Length;
			e.Graphics.FillEllipse(new LinearGradientBrush(rectangleF, SystemColors.ControlDark, SystemColors.Control, 90f), rectangleF);
			rectangleF.X = this.m_manipulatorYBounds.Z + 0.85f * this.m_manipulatorYBounds.Length;
			rectangleF.Y = this.m_manipulatorYBounds.X + 0.85f * this.m_manipulatorYBounds.Depth;
			rectangleF.Height = 0.05f * this.m_manipulatorYBounds.Depth;
			rectangleF.Width = 0.05f * this.m_manipulatorYBounds.Length;
			e.Graphics.FillEllipse(new LinearGradientBrush(rectangleF, SystemColors.ControlDark, SystemColors.Control, 90f), rectangleF);
			rectangleF.X = this.m_manipulatorYBounds.Z + 0.2f * this.m_manipulatorYBounds.Length;
			rectangleF.Y = this.m_manipulatorYBounds.X + 0.2f * this.m_manipulatorYBounds.Depth;
			rectangleF.Width = this.m_manipulatorYBounds.Length * 0.6f;
			rectangleF.Height = this.m_manipulatorYBounds.Depth * 0.6f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rectangleF, SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), rectangleF);
			e.Graphics.DrawRectangle(Pens.Black, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
			rectangleF.X = this.m_manipulatorYBounds.Z + 0.225f * this.m_manipulatorYBounds.Length;
			rectangleF.Y = this.m_manipulatorYBounds.X + 0.225f * this.m_manipulatorYBounds.Depth;
			rectangleF.Width = this.m_manipulatorYBounds.Length * 0.55f;
			rectangleF.Height = this.m_manipulatorYBounds.Depth * 0.55f;
			e.Graphics.FillEllipse(new LinearGradientBrush(rectangleF, SystemColors.ControlDark, SystemColors.Control, 90f), rectangleF);
			e.Graphics.DrawEllipse(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
		}
		

		/// <summary>
		/// Side view uses the plate's Z-Y face, top view its Z-X face; the gradient runs at 90° in
		/// the side view and at 270° from a lighter pair of colours in the top view.
		/// </summary>
		private void PaintPlate(PaintEventArgs e)
		{
			if (this.View == Facility.ViewType.SIDE_LTR || this.View == Facility.ViewType.SIDE_RTL)
			{
				e.Graphics.FillRectangle(new LinearGradientBrush(this.m_plateBounds[Box3F.RectangleType.Z_Y], SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), this.m_plateBounds.Z, this.m_plateBounds.Y, this.m_plateBounds.Length, this.m_plateBounds.Height);
				e.Graphics.DrawRectangle(Pens.Black, this.m_plateBounds.Z, this.m_plateBounds.Y, this.m_plateBounds.Length, this.m_plateBounds.Height);
				return;
			}
			if (this.View != Facility.ViewType.TOP_LTR && this.View != Facility.ViewType.TOP_RTL)
			{
				return;
			}
			e.Graphics.FillRectangle(new LinearGradientBrush(this.m_plateBounds[Box3F.RectangleType.Z_X], SystemColors.ControlDark, SystemColors.Control, 270f), this.m_plateBounds.Z, this.m_plateBounds.X, this.m_plateBounds.Length, this.m_plateBounds.Depth);
			e.Graphics.DrawRectangle(Pens.Black, this.m_plateBounds.Z, this.m_plateBounds.X, this.m_plateBounds.Length, this.m_plateBounds.Depth);
		}
		/// <summary>
		/// The side view builds the source from three shapes: a tilted tube body, a head toward the
		/// beam and an eight-point stand down to the plate. The SIDE_RTL branch mirrors each Z
		/// fraction (1/6 and 5/6, 0 and full length) so the head always faces the detector.
		/// Fractions like 9/16 and 19/48 are shares of the box height.
		/// </summary>
		private void PaintSource(PaintEventArgs e)
		{
			if (this.View == Facility.ViewType.SIDE_LTR || this.View == Facility.ViewType.SIDE_RTL)
			{
				PointF[] array = new PointF[]
				{
					new PointF(this.m_sourceBounds.Z + this.m_sourceBounds.Length * 0.5f, this.m_sourceBounds.Y + this.m_sourceBounds.Height * 15f / 16f),
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 1f / 6f) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 5f / 6f), this.m_sourceBounds.Y + this.m_sourceBounds.Height * 9f / 16f),
					new PointF(this.m_sourceBounds.Z + this.m_sourceBounds.Length * 0.5f, this.m_sourceBounds.Y + this.m_sourceBounds.Height * 19f / 48f),
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 5f / 6f) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 1f / 6f), this.m_sourceBounds.Y + this.m_sourceBounds.Height * 37f / 48f)
				};
				e.Graphics.FillPolygon(new LinearGradientBrush(this.m_sourceBounds[Box3F.RectangleType.Z_Y], SystemColors.ControlDarkDark, SystemColors.ControlDark, 90f), array);
				e.Graphics.DrawPolygon(Pens.Black, array);
				PointF[] array2 = new PointF[]
				{
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 1f / 6f) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 5f / 6f), this.m_sourceBounds.Y + this.m_sourceBounds.Height * 9f / 16f),
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length), this.m_sourceBounds.Y + this.m_sourceBounds.Height * 3f / 8f),
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length), this.m_sourceBounds.Y + this.m_sourceBounds.Height / 8f),
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 1f / 6f) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 5f / 6f), this.m_sourceBounds.Y + this.m_sourceBounds.Height / 48f),
					new PointF(this.m_sourceBounds.Z + this.m_sourceBounds.Length * 0.5f, this.m_sourceBounds.Y + this.m_sourceBounds.Height * 19f / 48f)
				};
				e.Graphics.FillPolygon(new LinearGradientBrush(this.m_sourceBounds[Box3F.RectangleType.Z_Y], SystemColors.ControlDark, SystemColors.Control, 90f), array2);
				e.Graphics.DrawPolygon(Pens.Gray, array2);
				PointF[] array3 = new PointF[]
				{
					new PointF(this.m_sourceBounds.Z + this.m_sourceBounds.Length * 0.5f, m_plateBounds.Y),
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length), m_plateBounds.Y),
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 4f / 12f) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 8f / 12f), this.m_sourceBounds.Y + this.m_sourceBounds.Height * 9f / 16f),
					new PointF(this.m_sourceBounds.Z + this.m_sourceBounds.Length * 0.5f, this.m_sourceBounds.Y + this.m_sourceBounds.Height * 9f / 16f),
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 5f / 12f) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 7f / 12f), m_plateBounds.Y - this.m_sourceBounds.Height * 1f / 16f),
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 11f / 84f) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 73f / 84f), m_plateBounds.Y - this.m_sourceBounds.Height * 1f / 16f),
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 32f / 84f) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 52f / 84f), this.m_sourceBounds.Y + this.m_sourceBounds.Height * 5f / 8f),
					new PointF((this.View == Facility.ViewType.SIDE_RTL) ? (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 5f / 12f) : (this.m_sourceBounds.Z + this.m_sourceBounds.Length * 7f / 12f), this.m_sourceBounds.Y + this.m_sourceBounds.Height * 5f / 8f)
				};
				// One gradient, from the body joint to the plate corner, is shared by the four
				// stand faces so they shade as one piece.
				LinearGradientBrush brush = new LinearGradientBrush(new PointF(this.m_sourceBounds.Z + this.m_sourceBounds.Length * 0.5f, this.m_sourceBounds.Y + this.m_sourceBounds.Height * 9f / 16f), new PointF(this.m_sourceBounds.Z + this.m_sourceBounds.Length, this.m_plateBounds.Y), SystemColors.ControlDark, SystemColors.Control);
				// The eight stand points form an outer outline (0 to 3) and an inner one (4 to 7);
				// the four fills join matching edges of the two into faces, and the two outlines
				// are stroked last.
				e.Graphics.FillPolygon(brush, new PointF[]
					{
						array3[0],
						array3[1],
						array3[5],
						array3[4]
					});
				e.Graphics.FillPolygon(brush, new PointF[]
					{
						array3[0],
						array3[3],
						array3[7],
						array3[4]
					});
				e.Graphics.FillPolygon(brush, new PointF[]
					{
						array3[3],
						array3[2],
						array3[6],
						array3[7]
					});
				e.Graphics.FillPolygon(brush, new PointF[]
					{
						array3[2],
						array3[6],
						array3[5],
						array3[1]
					});
				e.Graphics.DrawPolygon(Pens.Gray, new PointF[]
					{
						array3[0],
						array3[1],
						array3[2],
						array3[3]
					});
				e.Graphics.DrawPolygon(Pens.Gray, new PointF[]
					{
						array3[4],
						array3[5],
						array3[6],
						array3[7]
					});
				return;
			}
			if (this.View != Facility.ViewType.TOP_LTR && this.View != Facility.ViewType.TOP_RTL)
			{
				return;
			}
			// The top view draws the source as seven rectangles cut from the Z-X face in sixths,
			// thirds and 15 % bands. The TOP_RTL branch shifts each piece to its mirrored place,
			// and 180° is added to every gradient angle when m_zInv is -1 so the shading turns
			// with the view.
			RectangleF rect = this.m_sourceBounds[Box3F.RectangleType.Z_X];
			rect.X = ((this.View == Facility.ViewType.TOP_RTL) ? (rect.X + 0.5f * rect.Width) : (rect.X + rect.Width * 1f / 6f));
			rect.Y += rect.Height * 0.15f;
			rect.Width = rect.Width * (1f / 3f);
			rect.Height = rect.Height * 0.7f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rect, SystemColors.ControlDarkDark, SystemColors.ControlDark, 0f + ((m_zInv == -1f) ? 180f : 0)), rect);
			e.Graphics.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
			rect = this.m_sourceBounds[Box3F.RectangleType.Z_X];
			rect.X = ((this.View == Facility.ViewType.TOP_RTL) ? (rect.X + 1f / 6f * rect.Width) : (rect.X + rect.Width * 3f / 6f));
			rect.Y += rect.Height * 0.15f;
			rect.Width = rect.Width * (1f / 3f);
			rect.Height = rect.Height * 0.7f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rect, SystemColors.ControlDark, SystemColors.Control, 0f + ((m_zInv == -1f) ? 180f : 0)), rect);
			e.Graphics.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
			rect = this.m_sourceBounds[Box3F.RectangleType.Z_X];
			rect.X = ((this.View == Facility.ViewType.TOP_RTL) ? rect.X : (rect.X + rect.Width * 5f / 6f));
			rect.Y += rect.Height * 0.15f;
			rect.Width = rect.Width * (1f / 6f);
			rect.Height = rect.Height * 0.7f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rect, SystemColors.ControlDark, SystemColors.Control, 180f + ((m_zInv == -1f) ? 180f : 0)), rect);
			e.Graphics.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
			rect = this.m_sourceBounds[Box3F.RectangleType.Z_X];
			rect.X = ((this.View == Facility.ViewType.TOP_RTL) ? (rect.X + 1f / 3f * rect.Width) : (rect.X + rect.Width * 3f / 6f));
			rect.Y += 0f;
			rect.Width = rect.Width * (1f / 6f);
			rect.Height = rect.Height * 0.15f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rect, SystemColors.ControlDark, SystemColors.ControlDark, 270f + ((m_zInv == -1f) ? 180f : 0)), rect);
			e.Graphics.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
			rect = this.m_sourceBounds[Box3F.RectangleType.Z_X];
			rect.X = ((this.View == Facility.ViewType.TOP_RTL) ? rect.X : (rect.X + rect.Width * 4f / 6f));
			rect.Y += 0f;
			rect.Width = rect.Width * (1f / 3f);
			rect.Height = rect.Height * 0.15f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rect, SystemColors.ControlDark, SystemColors.ControlDarkDark, 0f + ((m_zInv == -1f) ? 180f : 0)), rect);
			e.Graphics.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
			rect = this.m_sourceBounds[Box3F.RectangleType.Z_X];
			rect.X = ((this.View == Facility.ViewType.TOP_RTL) ? (rect.X + 1f / 3f * rect.Width) : (rect.X + rect.Width * 3f / 6f));
			rect.Y += rect.Height * 0.85f;
			rect.Width = rect.Width * (1f / 6f);
			rect.Height = rect.Height * 0.15f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rect, SystemColors.ControlDark, SystemColors.ControlDark, 90f + ((m_zInv == -1f) ? 180f : 0)), rect);
			e.Graphics.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
			rect = this.m_sourceBounds[Box3F.RectangleType.Z_X];
			rect.X = ((this.View == Facility.ViewType.TOP_RTL) ? rect.X : (rect.X + rect.Width * 4f / 6f));
			rect.Y += rect.Height * 0.85f;
			rect.Width = rect.Width * (1f / 3f);
			rect.Height = rect.Height * 0.15f;
			e.Graphics.FillRectangle(new LinearGradientBrush(rect, SystemColors.ControlDark, SystemColors.ControlDarkDark, 0f + ((m_zInv == -1f) ? 180f : 0)), rect);
			e.Graphics.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
		}
		
		
		
		/// <summary>
		/// Side view draws the Z-Y face as one shaded rectangle; top view draws an ellipse inset by
		/// 5.625 % on each side, then the Z-X face rectangle.
		/// </summary>
		private void PaintObject(PaintEventArgs e)
		{
			RectangleF rect = default(RectangleF);
			if (this.View == Facility.ViewType.SIDE_LTR || this.View == Facility.ViewType.SIDE_RTL)
			{
				rect = this.m_objectBounds[Box3F.RectangleType.Z_Y];
				// A LinearGradientBrush cannot be built from an empty rectangle, so parts with
				// zero or negative size are skipped.
				if (rect.Width > 0f && rect.Height > 0f)
				{
					e.Graphics.FillRectangle(new LinearGradientBrush(rect, SystemColors.ControlDark, SystemColors.Control, 180f), rect);
					e.Graphics.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
					return;
				}
			}
			else if (this.View == Facility.ViewType.TOP_LTR || this.View == Facility.ViewType.TOP_RTL)
			{
				rect.X = this.m_objectBounds.Z + 0.05625f * this.m_objectBounds.Length;
				rect.Y = this.m_objectBounds.X + 0.05625f * this.m_objectBounds.Depth;
				rect.Width = this.m_objectBounds.Length * 0.8875f;
				rect.Height = this.m_objectBounds.Depth * 0.8875f;
				e.Graphics.FillEllipse(new LinearGradientBrush(rect, SystemColors.ControlDark, SystemColors.Control, 90f), rect);
				e.Graphics.DrawEllipse(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
				rect = this.m_objectBounds[Box3F.RectangleType.Z_X];
				if (rect.Width > 0f && rect.Height > 0f)
				{
					e.Graphics.FillRectangle(new LinearGradientBrush(rect, SystemColors.ControlDark, SystemColors.Control, 180f), rect);
					e.Graphics.DrawRectangle(Pens.Gray, rect.X, rect.Y, rect.Width, rect.Height);
				}
			}
		}
		
		
		/// <summary>
		/// The side-view detector is a housing 40 % of the box length and 80 % of its height on the
		/// beam-facing side, plus a neck, an arm, a foot on the plate top and two legs down to it.
		/// The SIDE_RTL branch moves each piece to its mirrored place. Both brushes span the whole
		/// Z-Y face so all pieces share one gradient.
		/// </summary>
		private void PaintDetector(PaintEventArgs e)
		{
			if (this.View == Facility.ViewType.SIDE_LTR || this.View == Facility.ViewType.SIDE_RTL)
			{
				RectangleF rectangleF = this.m_detectorBounds[Box3F.RectangleType.Z_Y];
				Brush brush = new LinearGradientBrush(this.m_detectorBounds[Box3F.RectangleType.Z_Y], SystemColors.ControlDarkDark, SystemColors.ControlDark, 0f);
				Brush brush2 = new LinearGradientBrush(this.m_detectorBounds[Box3F.RectangleType.Z_Y], SystemColors.ControlDark, SystemColors.Control, 0f);
				rectangleF.X = ((this.View == Facility.ViewType.SIDE_RTL) ? (rectangleF.X + 0.6f * rectangleF.Width) : rectangleF.X);
				rectangleF.Width *= .4f;
				rectangleF.Height *= .8f;
				e.Graphics.FillRectangle(brush, rectangleF);
				e.Graphics.DrawRectangle(Pens.Black, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				rectangleF = this.m_detectorBounds[Box3F.RectangleType.Z_Y];
				rectangleF.X = ((this.View == Facility.ViewType.SIDE_RTL) ? (rectangleF.X + 0.475f * rectangleF.Width) : (rectangleF.X + 0.4f * rectangleF.Width));
				rectangleF.Y += 0.15f * rectangleF.Height;
				rectangleF.Width = rectangleF.Width * 0.125f;
				rectangleF.Height = rectangleF.Height * 0.5f;
				e.Graphics.FillRectangle(brush2, rectangleF);
				e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				rectangleF = this.m_detectorBounds[Box3F.RectangleType.Z_Y];
				rectangleF.X = ((this.View == Facility.ViewType.SIDE_RTL) ? rectangleF.X : (rectangleF.X + 0.525f * rectangleF.Width));
				rectangleF.Y += 0.35f * rectangleF.Height;
				rectangleF.Width = rectangleF.Width * 0.475f;
				rectangleF.Height = rectangleF.Height * 0.1f;
				e.Graphics.FillRectangle(brush2, rectangleF);
				e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				rectangleF = this.m_detectorBounds[Box3F.RectangleType.Z_Y];
				rectangleF.Width = rectangleF.Width * 0.475f;
				rectangleF.Height = rectangleF.Height * 0.025f;
				rectangleF.X = ((this.View == Facility.ViewType.SIDE_RTL) ? rectangleF.X : (rectangleF.X + 0.525f * m_detectorBounds[Box3F.RectangleType.Z_Y].Width));
				// The foot is 2.5 % of the box height thick and placed so its bottom edge touches
				// the plate top.
				rectangleF.Y = m_plateBounds.Y - rectangleF.Height;
				e.Graphics.FillRectangle(brush2, rectangleF);
				e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				rectangleF = this.m_detectorBounds[Box3F.RectangleType.Z_Y];
				rectangleF.X = ((this.View == Facility.ViewType.SIDE_RTL) ? (rectangleF.X + 0.25f * rectangleF.Width) : (rectangleF.X + 0.625f * rectangleF.Width));
				rectangleF.Y += 0.45f * rectangleF.Height;
				rectangleF.Width = rectangleF.Width * 0.125f;
				// Each leg starts at 45 % of the box height and ends where the foot begins, so its
				// height is computed from the plate top instead of being a fixed fraction.
				rectangleF.Height = m_plateBounds.Y - rectangleF.Height * 0.025f - rectangleF.Y;
				e.Graphics.FillRectangle(brush2, rectangleF);
				e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				rectangleF = this.m_detectorBounds[Box3F.RectangleType.Z_Y];
				rectangleF.X = ((this.View == Facility.ViewType.SIDE_RTL) ? (rectangleF.X + 0.1f * rectangleF.Width) : (rectangleF.X + 0.775f * rectangleF.Width));
				rectangleF.Y += 0.45f * rectangleF.Height;
				rectangleF.Width = rectangleF.Width * 0.125f;
				rectangleF.Height = m_plateBounds.Y - rectangleF.Height * 0.025f - rectangleF.Y;
				e.Graphics.FillRectangle(brush2, rectangleF);
				e.Graphics.DrawRectangle(Pens.Gray, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				return;
			}
			if (this.View != Facility.ViewType.TOP_LTR && this.View != Facility.ViewType.TOP_RTL)
			{
				return;
			}
			// The top view draws the housing, a neck at 20 % to 80 % of the depth, the full-depth
			// far part and a middle bar at 40 % to 60 %; TOP_RTL mirrors the X offsets.
			RectangleF rectangleF2 = this.m_detectorBounds[Box3F.RectangleType.Z_X];
			Brush brush3 = new LinearGradientBrush(this.m_detectorBounds[Box3F.RectangleType.Z_Y], SystemColors.ControlDarkDark, SystemColors.ControlDark, 0f);
			Brush brush4 = new LinearGradientBrush(this.m_detectorBounds[Box3F.RectangleType.Z_Y], SystemColors.ControlDark, SystemColors.Control, 0f);
			rectangleF2.X = ((this.View == Facility.ViewType.TOP_RTL) ? (rectangleF2.X + 0.6f * rectangleF2.Width) : rectangleF2.X);
			rectangleF2.Width *= .4f;
			e.Graphics.FillRectangle(brush3, rectangleF2);
			e.Graphics.DrawRectangle(Pens.Black, rectangleF2.X, rectangleF2.Y, rectangleF2.Width, rectangleF2.Height);
			rectangleF2 = this.m_detectorBounds[Box3F.RectangleType.Z_X];
			rectangleF2.X = ((this.View == Facility.ViewType.TOP_RTL) ? (rectangleF2.X + 0.475f * rectangleF2.Width) : (rectangleF2.X + 0.4f * rectangleF2.Width));
			rectangleF2.Y += 0.2f * rectangleF2.Height;
			rectangleF2.Width *= .125f;
			rectangleF2.Height *= .6f;
			e.Graphics.FillRectangle(brush4, rectangleF2);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF2.X, rectangleF2.Y, rectangleF2.Width, rectangleF2.Height);
			rectangleF2 = this.m_detectorBounds[Box3F.RectangleType.Z_X];
			rectangleF2.X = ((this.View == Facility.ViewType.TOP_RTL) ? rectangleF2.X : (rectangleF2.X + 0.525f * rectangleF2.Width));
			rectangleF2.Width = rectangleF2.Width * 0.475f;
			e.Graphics.FillRectangle(brush4, rectangleF2);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF2.X, rectangleF2.Y, rectangleF2.Width, rectangleF2.Height);
			rectangleF2 = this.m_detectorBounds[Box3F.RectangleType.Z_X];
			rectangleF2.X = ((this.View == Facility.ViewType.TOP_RTL) ? rectangleF2.X : (rectangleF2.X + 0.525f * rectangleF2.Width));
			rectangleF2.Y += 0.4f * rectangleF2.Height;
			rectangleF2.Width *= .475f;
			rectangleF2.Height *= .2f;
			e.Graphics.FillRectangle(brush4, rectangleF2);
			e.Graphics.DrawRectangle(Pens.Gray, rectangleF2.X, rectangleF2.Y, rectangleF2.Width, rectangleF2.Height);
		}
		
		#endregion
		
		#region MOVING
		
		// Move variables
		private System.Drawing.Point m_cursorPosition;
		/// <summary>
		/// Pixel where the drag began; every move computes its delta from here and from the
		/// snapshot taken then, not from the previous move, so rounding does not build up over a
		/// drag.
		/// </summary>
		private System.Drawing.PointF m_startPoint;
		/// <summary>
		/// Public position of the dragged part at mouse down; the drag adds deltas to it and
		/// mouse-up reports it as the old value.
		/// </summary>
		private Vector3F m_oldPosition;
		/// <summary>
		/// These three snapshots serve the trajectory drag, which moves source and detector from
		/// their starting positions.
		/// </summary>
		private Vector3F m_oldPositionSource;
		private Vector3F m_oldPositionObject;
		private Vector3F m_oldPositionDetector;
		private Vector3F m_newPosition;
		/// <summary>
		/// Mirror state at mouse down; a drag that began mirrored flips the sign of its Z delta,
		/// and this stays fixed even if a setter flips m_bMirrored during the drag.
		/// </summary>
		private bool m_oldZInverted;
		/// <summary>
		/// InitMode as it was before the drag; mouse-up puts it back.
		/// </summary>
		private bool m_oldInitMode;
		/// <summary>
		/// NONE means no drag is running; mouse-down sets it on a hit and mouse-up clears it.
		/// </summary>
		private eFacilityObjectType m_movingObject;
		/// <summary>
		/// InitMode is forced on at every press, even when nothing is hit, so setter calls during a
		/// drag raise no events; mouse-up restores the saved value.
		/// </summary>
		protected void m_OnMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				m_oldInitMode = InitMode;
				InitMode = true;
				
				if (m_movingObject == eFacilityObjectType.NONE)
				{
					m_startPoint = new System.Drawing.PointF(e.X, e.Y);
					m_oldZInverted = m_bMirrored;
					
					// The hit test uses the face drawn in the current view: Z-Y in side views, Z-X
					// in top views, matching the screen axes the boxes were drawn with.
					Box3F.RectangleType planelessSide = Box3F.RectangleType.Z_Y;
					switch (View)
					{
						case ViewType.TOP_LTR:
						case ViewType.TOP_RTL:
							planelessSide = Box3F.RectangleType.Z_X;
							break;
						default:
							break;
					}
					
					// Parts are tested in the order source, object, detector, trajectory, and the
					// first hit wins, so where boxes overlap the earlier part is dragged.
					if (!m_sourceLocked)
					{
						if (m_sourceBounds[planelessSide].Contains(m_startPoint))
						{
							m_movingObject = eFacilityObjectType.SOURCE;
							m_oldPosition = this.SourcePosition;
							return;
						}
					}
					
					if (!m_objectLocked)
					{
						if (m_objectBounds[planelessSide].Contains(m_startPoint))
						{
							m_movingObject = eFacilityObjectType.OBJECT;
							m_oldPosition = this.ObjectPosition;
							return;
						}
					}
					
					if (!m_detectorLocked)
					{
						if (m_detectorBounds[planelessSide].Contains(m_startPoint))
						{
							m_movingObject = eFacilityObjectType.DETECTOR;
							m_oldPosition = this.DetectorPosition;
							return;
						}
					}
					
					if (!m_trajectoryLocked)
					{
						if (m_trajectoryBounds[planelessSide].Contains(m_startPoint))
						{
							m_movingObject = eFacilityObjectType.TRAJECTORY;
							m_oldPositionObject = this.ObjectPosition;
							
							m_oldPosition = this.TrajectoryPosition;
							
							m_oldPositionSource = this.SourcePosition;
							
							m_oldPositionDetector = this.DetectorPosition;
						}
					}
				}
			}
			catch (Exception error)
			{
				// Errors in the hit test are logged and swallowed; the drag then does not start.
				Logger.getInstance().Write("Facillity.m_OnMouseDown " + error.Message, LogType.ERROR);
			}
		}
		
		/// <summary>
		/// Runs one last move with the release point so the final position matches the pointer,
		/// restores InitMode and then raises a single PositionChanged from the drag snapshot to the
		/// final position.
		/// </summary>
		protected void m_OnMouseUp(object sender, MouseEventArgs e)
		{
			m_OnMouseMove(sender, e);
			
			InitMode = m_oldInitMode;
			
			if (this.m_movingObject != eFacilityObjectType.NONE)
			{
				if (PositionChanged != null)
				{
					switch (this.m_movingObject)
					{
						case eFacilityObjectType.SOURCE:
							PositionChanged(this, new PositionChangedEventArgs(m_oldPosition, SourcePosition, eFacilityObjectType.SOURCE));
							break;
							
						case eFacilityObjectType.OBJECT:
							PositionChanged(this, new PositionChangedEventArgs(m_oldPosition, ObjectPosition, eFacilityObjectType.OBJECT));
							break;
							
						case eFacilityObjectType.TRAJECTORY:
							// With the trajectory set as origin, the drag moved source and
							// detector, so their events come first; the trajectory event follows
							// with a null old value.
							if(OriginObject == eFacilityObjectType.TRAJECTORY) // change it only if trajectory was set by Trajectory Device
							{
								PositionChanged(this, new PositionChangedEventArgs(m_oldPositionSource, SourcePosition, eFacilityObjectType.SOURCE));
								PositionChanged(this, new PositionChangedEventArgs(m_oldPositionDetector, DetectorPosition, eFacilityObjectType.DETECTOR));
								PositionChanged(this, new PositionChangedEventArgs(null, TrajectoryPosition, eFacilityObjectType.TRAJECTORY));
							}
							else
								PositionChanged(this, new PositionChangedEventArgs(m_oldPosition, TrajectoryPosition, eFacilityObjectType.TRAJECTORY));
							break;
							
						case eFacilityObjectType.DETECTOR:
							PositionChanged(this, new PositionChangedEventArgs(m_oldPosition, DetectorPosition, eFacilityObjectType.DETECTOR));
							break;
					}
				}
				
				m_movingObject = eFacilityObjectType.NONE;
			}
			
			// Refresh repaints at once, so the layout and hit-test boxes match the settled
			// positions before the next press.
			this.Refresh();
		}
		
		/// <summary>
		/// Called for real moves and by the mouse-up handler. It stores the cursor for the beam
		/// hover test, sets the hand cursor over source, object or trajectory when not locked, and
		/// during a drag turns the pixel offset into a new position.
		/// </summary>
		protected void m_OnMouseMove(object sender, MouseEventArgs e)
		{
			m_cursorPosition = e.Location;
			
			Box3F.RectangleType planelessSide = Box3F.RectangleType.Z_Y;
			switch (View)
			{
				case ViewType.TOP_LTR:
				case ViewType.TOP_RTL:
					planelessSide = Box3F.RectangleType.Z_X;
					break;
				default:
					break;
			}
			
			if (!m_sourceLocked && m_sourceBounds[planelessSide].Contains(e.X, e.Y))
			{
				this.Cursor = Cursors.Hand;
			}
			else if (!m_objectLocked && m_objectBounds[planelessSide].Contains(e.X, e.Y))
			{
				this.Cursor = Cursors.Hand;
			}
			else if (!m_trajectoryLocked && m_trajectoryBounds[planelessSide].Contains(e.X, e.Y))
			{
				this.Cursor = Cursors.Hand;
			}
			else
				this.Cursor = Cursors.Default;
			
			// The model delta is the pixel delta times the ratio of an overall box extent before
			// and after Fit. Example: 2000 units fitted into 400 px give 5, so a 10 px move
			// changes the value by 50, times m_zInv and -1 if the drag began mirrored. Side view:
			// Y is subtracted because screen Y grows downward; top view: vertical motion drives X.
			if (m_movingObject != eFacilityObjectType.NONE)
			{
				switch(View)
				{
					case ViewType.TOP_LTR:
					case ViewType.TOP_RTL:
						m_newPosition = (Vector3F)m_oldPosition.Clone();
						m_newPosition.X += (e.Y - this.m_startPoint.Y) * (m_originalBounds.Length / m_translatedBounds.Length);
						m_newPosition.Z += m_zInv * (e.X - this.m_startPoint.X) * ((m_originalBounds.Depth / m_translatedBounds.Depth)) * (m_oldZInverted ? -1 : 1);
						break;
					
					default:
						m_newPosition = (Vector3F)m_oldPosition.Clone();
						m_newPosition.Y -= (e.Y - this.m_startPoint.Y) * (m_originalBounds.Length / m_translatedBounds.Length);
						m_newPosition.Z += m_zInv * (e.X - this.m_startPoint.X) * (m_originalBounds.Height / m_translatedBounds.Height) * (m_oldZInverted ? -1 : 1);
						break;
				}
				
				switch (m_movingObject)
				{
					// The getters hand out copies, so the moved axes are set on a copy that goes
					// back through the setter.
					case eFacilityObjectType.SOURCE:
						Vector3F source = this.SourcePosition;
						// Only the axes enabled in the settings take the dragged value; the others
						// keep the source's current value.
						if (this.m_bSouTransX)
							source.X = m_newPosition.X;
						if (this.m_bSouTransY)
							source.Y = m_newPosition.Y;
						if (this.m_bSouTransZ)
							source.Z = m_newPosition.Z;
						this.SourcePosition = source;
						break;
						
					// The object goes through the setter, where it is clamped to its limits.
					case eFacilityObjectType.OBJECT:
						ObjectPosition = m_newPosition;
						break;

					case eFacilityObjectType.TRAJECTORY:
						// Here horizontal drag does not move the trajectory in Z; it moves source
						// and detector by the same Z step in the opposite direction, while the
						// trajectory takes only X and Y.
						if (this.OriginObject == eFacilityObjectType.TRAJECTORY)
						{
							// Change Trajectory Position without producing infinite loop because changed trajectory is not comming from the device
							Vector3F newSourcePos = new Vector3F();
							
							// Y stays within twice the detector height either way; the getter hands out a
							// copy, so the kept Y goes in with the setter.
							float fMaxY = (float)DetectorClass.GetInstance().Height * 2;
							TrajectoryPosition = new Vector3F(m_newPosition.X, Math.Max(-fMaxY, Math.Min(fMaxY, m_newPosition.Y)), this.TrajectoryPosition.Z);
							
							// Calculate new Z-Position for source, depending on what the user select with the trajectory
							newSourcePos.Z = m_oldPositionSource.Z - (m_newPosition.Z - m_oldPosition.Z);
							
							// Make sure that the source stays between the detector and the object, DO NOT CHNAGE THE OBJECT, OTHERWISE IT IS CONFUSING FOR THE USER
							if(newSourcePos.Z < 2)
								newSourcePos.Z = 2;
							// The source Z is kept between 2 and Utils.FocusDetectorDistance - 2
							// and then arranged within SourceLimits before it is used.
							if(newSourcePos.Z > (float)Utils.FocusDetectorDistance-2)
								newSourcePos.Z = (float)Utils.FocusDetectorDistance-2;
							
							newSourcePos = Utils.Arrange(newSourcePos, SourceLimits);
							
							// Source and detector both move by this step, so their distance stays
							// the same. Example: snapshot source Z 300 and a trajectory drag of
							// +50 give a new source Z of 250, so zDelta is 50 and both parts shift
							// by -50.
							float zDelta = m_oldPositionSource.Z - newSourcePos.Z;
							
							// Compensate the source move with detector
							DetectorPosition.Z = m_oldPositionDetector.Z - zDelta;
							
							// Update Source and Detector position
							SourcePosition = new Vector3F(m_oldPositionSource.X, m_oldPositionSource.Y, m_oldPositionSource.Z-zDelta);
							DetectorPosition = new Vector3F(m_oldPositionDetector.X, m_oldPositionDetector.Y, m_oldPositionDetector.Z-zDelta);
						}
						else
						{
							// Without the trajectory origin the stage simply follows the pointer
							// through its setter.
							TrajectoryPosition = m_newPosition;
						}
						break;
						
					case eFacilityObjectType.DETECTOR:
						// Same per-axis rule as for the source, using the detector flags.
						Vector3F detector = this.DetectorPosition;
						if (this.m_bDetTransX)
							detector.X = this.m_newPosition.X;
						if (this.m_bDetTransY)
							detector.Y = this.m_newPosition.Y;
						if (this.m_bDetTransZ)
							detector.Z = this.m_newPosition.Z;
						this.DetectorPosition = detector;
						break;
				}
			}
			
			// Repaints while dragging, and on every move in hover mode so the angle label appears
			// and disappears with the cursor.
			if (m_movingObject != eFacilityObjectType.NONE || this.ApertureAngleDisplay == ApertureAngleDisplayType.ON_MOUSE_OVER)
			{
				this.Invalidate();
			}
		}
		
		private void m_OnMouseClick(object sender, MouseEventArgs e)
		{
			
		}

		#endregion


		/// <summary>
		/// Disposes the components container on an explicit dispose before the base control cleans
		/// up.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Only creates the components container that Dispose releases.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
        private System.ComponentModel.IContainer components;
	}
}
