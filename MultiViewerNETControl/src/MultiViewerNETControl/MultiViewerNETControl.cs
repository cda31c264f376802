/*
 * Hosts a native 3D render frame inside a WinForms user control and turns .NET calls, properties
 * and mouse input into changes to that frame's memory or into Module1 calls. The constructor
 * creates the frame and caches its view pointer, and almost every member then reaches native state
 * through fixed byte offsets from those two pointers. Scene changes go through the frame's object
 * list, camera changes write the view's matrix, pan and zoom fields, and redraw runs OnPaint at
 * once so each change shows immediately. The context menu, file dialogs and drag-and-drop all
 * funnel into AddObject, LoadObject, Snapshot and the stereo-mode setter. Dispose frees the view
 * and, when m_bDeleteMultiViewerRessources is set, destroys and deletes the frame.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using MultiViewerNETControl.utility;
using MeshCOMLib;
using System.Runtime.CompilerServices;

namespace MultiViewerNETControl
{
	public partial class MultiViewerNETControl : System.Windows.Forms.UserControl
	{
		protected global::MultiViewerNETControl.utility.Vector3f  m_lightDirection;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// When true, releasing resources also destroys and deletes the render frame. It is set to
		/// true in the constructor.
		/// </summary>
		private bool m_bDeleteMultiViewerRessources;
		/// <summary>
		/// Scale applied by zoom to each delta. It starts at 0.01 and is exposed as ZoomFactor.
		/// </summary>
		private float m_fFaktor;
		private System.ValueType  m_BackColorBottom;
		private bool m_bBackColorBottomEnabled;
		/// <summary>
		/// Not read or written in this file.
		/// </summary>
		private unsafe HDC__* m_Hdc;
		private bool m_bDemoTimeOut;
		private bool m_bInitialized;
		/// <summary>
		/// Owned by this control from construction until ReleaseUnmanagedResources sets it to null.
		/// Every engine call and offset access in the class goes through it.
		/// </summary>
		private unsafe MELTEFEN.MultiViewer.RenderFrame* m_pRenderFrame;
		private unsafe MELTEFEN.MultiViewer.View* m_pView;
		/// <summary>
		/// Last known mouse position. OnMouseMove subtracts it from the current position to get
		/// drag deltas, and both OnMouseMove and OnMouseClick keep it current.
		/// </summary>
		private int m_OldMouseX;
		private int m_OldMouseY;
		private global::MultiViewerNETControl.utility.ObjectList m_ObjectList;
		private bool m_WaitForKeyPress;
		private string m_AviFileName;
		private AVIState  m_State;
		private int m_FPR;
		private string m_SnapshotName;
		private System.ValueType  m_Size;
		/// <summary>
		/// While true, each mouse move draws a white crosshair at the last mouse position, and
		/// OnKeyUp clears it.
		/// </summary>
		private bool m_LPressed;
		private bool m_ZPressed;
		private static bool s_bInitialized = false;
		private System.Windows.Forms.Timer m_Timer;
		private bool m_bBuildDefaultMenu;
		/// <summary>
		/// The three stereo items are kept so that ChangeStereoMode_Click can tell which one sent
		/// the click and keep exactly one checked.
		/// </summary>
		private System.Windows.Forms.MenuItem m_muNone;
		private System.Windows.Forms.MenuItem m_muRed_Cyan;
		private System.Windows.Forms.MenuItem m_muHHI_Display;

		/// <summary>
		/// Creates the engine's render frame for this control, which owns it and its view.
		/// </summary>
		public unsafe MultiViewerNETControl()
		{
			InitializeComponent();
			m_ObjectList = new global::MultiViewerNETControl.utility.ObjectList();
			// The engine builds the frame for this control, and the frame carries its own view.
			// That view pointer is cached next because the mouse handlers and SetViewPositionRad
			// write through it directly.
			m_pRenderFrame = Module1.CreateRenderFrame(this);
			m_pView = m_pRenderFrame->view;
			m_bDeleteMultiViewerRessources = true;
			m_fFaktor = 0.01f;
		}

		/// <summary>
		/// Each AddMenuItem overload creates the context menu on first use, so items can be added
		/// before any menu exists.
		/// </summary>
		public System.Windows.Forms.MenuItem AddMenuItem(string a, System.EventHandler b)
		{
			if (this.ContextMenu == null)
			{
				this.ContextMenu = new System.Windows.Forms.ContextMenu();
			}
			return this.ContextMenu.MenuItems.Add(a, b);
		}

		public System.Windows.Forms.MenuItem AddMenuItem(string a)
		{
			if (this.ContextMenu == null)
			{
				this.ContextMenu = new System.Windows.Forms.ContextMenu();
			}
			return this.ContextMenu.MenuItems.Add(a);
		}

		public void AddMenuItem(System.Windows.Forms.MenuItem a)
		{
			if (this.ContextMenu == null)
			{
				this.ContextMenu = new System.Windows.Forms.ContextMenu();
			}
			this.ContextMenu.MenuItems.Add(a);
		}

		/// <summary>
		/// Calls OnPaint synchronously with an empty clip rectangle instead of waiting for a paint
		/// message, so each change renders before the method returns. The Graphics object is
		/// disposed when the block ends.
		/// </summary>
		public void redraw()
		{
			PaintEventArgs a;
			Rectangle b = new System.Drawing.Rectangle(0, 0, 0, 0);
			using (Graphics g = this.CreateGraphics())
			{
				a = new System.Windows.Forms.PaintEventArgs(g, b);
				OnPaint(a);
			}
		}

		/// <summary>
		/// Reads an STL file and puts its mesh into the scene.
		/// </summary>
		public void AddObject(string strFileName)
		{
			// Every file goes through the STL reader, whatever its extension.
			Add(MeshReader.ReadSTL(strFileName));
		}

		/// <summary>
		/// The engine takes no COM meshes, so the container holds nothing of the mesh but what the
		/// caller sets on it.
		/// </summary>
		public global::MultiViewerNETControl.utility.ObjectContainer AddObject(MeshCOMLib.IndexedTriangleMesh mesh)
		{
			return new global::MultiViewerNETControl.utility.ObjectContainer();
		}

		public unsafe void Snapshot()
		{
			Module1.SaveSnapshot(m_pRenderFrame, SnapshotName, ExportSize.Width, ExportSize.Height);
		}

		public void LoadObject(string a)
		{
			// The check only rejects names whose last dot is the final character. "part.stl"
			// yields "stl" and loads, "part." yields "" and throws, and "part" has no dot, so
			// LastIndexOf gives -1, the substring is the whole name, and the file loads.
			if (a.Substring(a.LastIndexOf(".") + 1) != "")
			{
				AddObject(a);
				// AddObject does not redraw, so the scene is repainted here.
				redraw();
			}
			else
			{
				throw new System.Exception("invalid file");
			}
		}

		public void AddObject(string strName, MeshCOMLib.IndexedTriangleMesh mesh)
		{
			// Only m_ObjectList receives this container; the engine's object list is not touched.
			global::MultiViewerNETControl.utility.ObjectContainer a = AddObject(mesh);
			a.Name = strName;
			a.IUnknownPtr = mesh;
			m_ObjectList.Add(a);
		}

	    /// <summary>
	    /// The id is ignored. Both the engine's object list and m_ObjectList are emptied, then the
	    /// scene repaints.
	    /// </summary>
	    public unsafe void ClearObject(int id)
		{
			// Treats the memory 8 bytes into the render frame as its ObjectTypes list. Every Add,
			// Remove and Clear method reaches it the same way, so the offset must match the native
			// layout.
			MELTEFEN.MultiViewer.ObjectTypes* pObjects = (MELTEFEN.MultiViewer.ObjectTypes*) ((byte*) m_pRenderFrame + 8);
			Module1.ClearObjectTypes(pObjects);
			m_ObjectList.Clear();
			redraw();
		}

		public unsafe CSGNodeSubtractionRef Add(CSGNodeSubtraction node)
		{
			MELTEFEN.MultiViewer.ObjectTypes* pObjects = (MELTEFEN.MultiViewer.ObjectTypes*) ((byte*) m_pRenderFrame + 8);
			MELTEFEN.MultiViewer.CSGNodeSubtraction* pNode = node.m_pNode;
			// The native pointer taken from the wrapper is handed to the engine, and the pointer
			// it returns is wrapped in the matching Ref type. That Ref is what Remove needs later.
			return new CSGNodeSubtractionRef(Module1.AddToObjectTypes(pObjects, pNode, 0));
		}

		public unsafe SGGeometryNodeRef Add(SGGeometryNode node)
		{
			MELTEFEN.MultiViewer.ObjectTypes* pObjects = (MELTEFEN.MultiViewer.ObjectTypes*) ((byte*) m_pRenderFrame + 8);
			MELTEFEN.MultiViewer.SGGeometryNode* pNode = node.m_pNode;
			return new SGGeometryNodeRef(Module1.AddToObjectTypes(pObjects, pNode, 0));
		}

		public unsafe VolumeRef Add(Volume volume)
		{
			MELTEFEN.MultiViewer.ObjectTypes* pObjects = (MELTEFEN.MultiViewer.ObjectTypes*) ((byte*) m_pRenderFrame + 8);
			MELTEFEN.MultiViewer.Volume* pVolume = volume.m_pVolume;
	        return new VolumeRef(Module1.AddToObjectTypes(pObjects, pVolume, 0));
		}

		public unsafe MeshRef Add(Mesh mesh)
		{
			MELTEFEN.MultiViewer.ObjectTypes* pObjects = (MELTEFEN.MultiViewer.ObjectTypes*) ((byte*) m_pRenderFrame + 8);
			MELTEFEN.MultiViewer.Mesh* pMesh = mesh.m_pMesh;
			return new MeshRef(Module1.AddToObjectTypes(pObjects, pMesh, 0));
		}

		public unsafe void Remove(CSGNodeSubtractionRef node)
		{
			MELTEFEN.MultiViewer.ObjectTypes* pObjects = (MELTEFEN.MultiViewer.ObjectTypes*) ((byte*) m_pRenderFrame + 8);
			// Removal goes by the pointer stored in the Ref, so the Ref must come from an earlier
			// Add on this control.
			MELTEFEN.MultiViewer.CSGNodeSubtraction* pNode = (MELTEFEN.MultiViewer.CSGNodeSubtraction*) node.m_pNode;
			Module1.RemoveFromObjectTypes(pObjects, pNode);
		}

		public unsafe void Remove(SGGeometryNodeRef node)
		{
			MELTEFEN.MultiViewer.ObjectTypes* pObjects = (MELTEFEN.MultiViewer.ObjectTypes*) ((byte*) m_pRenderFrame + 8);
			MELTEFEN.MultiViewer.SGGeometryNode* pNode = (MELTEFEN.MultiViewer.SGGeometryNode*) node.m_pNode;
			Module1.RemoveFromObjectTypes(pObjects, pNode);
		}

		public unsafe void Remove(MeshRef mesh)
		{
			MELTEFEN.MultiViewer.ObjectTypes* pObjects = (MELTEFEN.MultiViewer.ObjectTypes*) ((byte*) m_pRenderFrame + 8);
			MELTEFEN.MultiViewer.Mesh* pMesh = mesh.m_pMesh;
			Module1.RemoveFromObjectTypes(pObjects, pMesh);
		}

		public unsafe MeshRef HitTest(uint uiMouseX, uint uiMouseY)
		{
			// Asks the engine which mesh lies under the given pixel.
			MELTEFEN.MultiViewer.Mesh* mesh = Module1.HitTestRenderFrame(m_pRenderFrame, uiMouseX, uiMouseY);
			if (mesh != null)
			{
				return new MeshRef(mesh);
			}
			// When nothing is hit, callers get a default MeshRef, not null, and must check for
			// that case.
			return new MeshRef();
		}

		public unsafe void Clear()
		{
			// Unlike ClearObject, this leaves m_ObjectList as it is and does not redraw.
			MELTEFEN.MultiViewer.ObjectTypes* pObjects = (MELTEFEN.MultiViewer.ObjectTypes*) ((byte*) m_pRenderFrame + 8);
			Module1.ClearObjectTypes(pObjects);
		}

		public unsafe void ShowGrid()
		{
			// Sets a flag inside the frame without redrawing, so the grid appears at the next
			// paint.
			bool* pShowGrid = (bool*) ((byte*) m_pRenderFrame + 192);
			(*pShowGrid) = true;
		}

		public unsafe void SetProjectionPerspectiveLH(double dFOVInRad, double dNearPlane, double dFarPlane)
		{
			// The projection setters reach the view through a pointer stored in the frame rather
			// than through m_pView. The perspective versions narrow their arguments to float,
			// while the orthogonal ones pass doubles.
			Module1.SetPerspectiveLH(*((MELTEFEN.MultiViewer.View**) ((byte*) m_pRenderFrame + 312)), (float) dFOVInRad, (float) dNearPlane, (float) dFarPlane);
		}

        public unsafe void SetProjectionPerspectiveRH(double dFOVInRad, double dNearPlane, double dFarPlane)
		{
			Module1.SetPerspectiveRH(*((MELTEFEN.MultiViewer.View**) ((byte*) m_pRenderFrame + 312)), (float) dFOVInRad, (float) dNearPlane, (float) dFarPlane);
		}

		public unsafe void SetProjectionOrthogonalLH(double dLeft, double dRight, double dBottom, double dTop, double dNearPlane, double dFarPlane)
		{
			Module1.SetOrthogonalLH(*((MELTEFEN.MultiViewer.View**) ((byte*) m_pRenderFrame + 312)), dLeft, dRight, dBottom, dTop, dNearPlane, dFarPlane);
		}

		public unsafe void SetProjectionOrthogonalRH(double dLeft, double dRight, double dBottom, double dTop, double dNearPlane, double dFarPlane)
		{
			Module1.SetOrthogonalRH(*((MELTEFEN.MultiViewer.View**) ((byte*) m_pRenderFrame + 312)), dLeft, dRight, dBottom, dTop, dNearPlane, dFarPlane);
		}

		public unsafe void SetViewPositionRad(float posX, float poxY, float poxZ, float angleA, float angleB, float angleC)
		{
			double* viewMatrix;
			float sinA = (float) System.Math.Sin((double) angleA);
			float sinB = (float) System.Math.Sin((double) angleB);
			float sinC = (float) System.Math.Sin((double) angleC);
			float cosA = (float) System.Math.Cos((double) angleA);
			float cosB = (float) System.Math.Cos((double) angleB);
			float cosC = (float) System.Math.Cos((double) angleC);
			// Sixteen doubles starting 72 bytes into the view form a 4x4 matrix. Elements 0-2, 4-6
			// and 8-10 are the three rotation columns, and 12-14 hold the translation.
			viewMatrix = (double*) ((byte*) m_pView + 72);
			// An angleB between 1.5700 and 1.5710 counts as +pi/2. Here cosB is taken as exactly 0
			// and sinB as exactly 1, so only C - A matters. For example, A = 0 and C = 0.5 put sin
			// 0.5 in element 4 and cos 0.5 in element 8.
			if ((angleB <= 1.5709999799728394) && (angleB >= 1.5700000524520874))
			{
				viewMatrix[0] = 0.0;
				float diff = (float) ((double) angleC - (double) angleA);
				float sinDiff = (float) System.Math.Sin((double) diff);
				viewMatrix[4] = sinDiff;
				float cosDiff = (float) System.Math.Cos((double) diff);
				viewMatrix[8] = cosDiff;
				viewMatrix[1] = 0.0;
				viewMatrix[5] = cosDiff;
				viewMatrix[9] = -sinDiff;
				viewMatrix[2] = -1.0;
				viewMatrix[6] = 0.0;
				viewMatrix[10] = 0.0;
				viewMatrix[3] = 0.0;
				viewMatrix[7] = 0.0;
				viewMatrix[11] = 0.0;
				viewMatrix[15] = 1.0;
				viewMatrix[12] = posX;
				viewMatrix[13] = poxY;
				viewMatrix[14] = poxZ;
			}
			else if ((angleB >= -1.5709999799728394) && (angleB <= -1.5700000524520874))
			{
				viewMatrix[0] = 0.0;
				float sum = (float) ((double) angleA + (double) angleC);
				float negSinSum = -(float) System.Math.Sin((double) sum);
				viewMatrix[4] = negSinSum;
				float cosSum = (float) System.Math.Cos((double) sum);
				viewMatrix[8] = -cosSum;
				viewMatrix[1] = 0.0;
				viewMatrix[5] = cosSum;
				viewMatrix[9] = negSinSum;
				viewMatrix[2] = 1.0;
				viewMatrix[6] = 0.0;
				viewMatrix[10] = 0.0;
				viewMatrix[3] = 0.0;
				viewMatrix[7] = 0.0;
				viewMatrix[11] = 0.0;
				viewMatrix[15] = 1.0;
				viewMatrix[12] = posX;
				viewMatrix[13] = poxY;
				viewMatrix[14] = poxZ;
			}
			else
			{
				double cosASinB, sinBSinA;
				// The general case is the product Rz(A)·Ry(B)·Rx(C). Its first column is (cosA
				// cosB, sinA cosB, -sinB). With all angles 0 it reduces to the identity, plus the
				// translation.
				viewMatrix[0] = (double) cosB * (double) cosA;
				cosASinB = (double) cosA * (double) sinB;
				viewMatrix[4] = sinC * cosASinB - (double) cosC * (double) sinA;
				viewMatrix[8] = (double) sinC * (double) sinA + cosC * cosASinB;
				viewMatrix[1] = (double) cosB * (double) sinA;
				sinBSinA = (double) sinB * (double) sinA;
				viewMatrix[5] = (double) cosC * (double) cosA + sinC * sinBSinA;
				viewMatrix[9] = cosC * sinBSinA - (double) cosA * (double) sinC;
				viewMatrix[2] = -sinB;
				viewMatrix[6] = (double) cosB * (double) sinC;
				viewMatrix[10] = (double) cosC * (double) cosB;
				viewMatrix[3] = 0.0;
				viewMatrix[7] = 0.0;
				viewMatrix[11] = 0.0;
				viewMatrix[15] = 1.0;
				viewMatrix[12] = posX;
				viewMatrix[13] = poxY;
				viewMatrix[14] = poxZ;
			}
			redraw();
		}

		/// <summary>
		/// The angles are in degrees: a turns the scene about the vertical axis, b about the
		/// horizontal one.
		/// </summary>
		public void SetViewPosition(float posX, float posY, float posZ, float a, float b)
		{
			// angleA is always 0 here. For example, a = 90 gives 1.5707964 rad for angleB, which
			// falls inside the +pi/2 band of SetViewPositionRad.
			SetViewPositionRad(posX, posY, posZ, 0f, (float) (a / 180.0 * System.Math.PI), (float) (b / 180.0 * System.Math.PI));
		}

		/// <summary>
		/// The text is drawn at the top left of the frame.
		/// </summary>
		public unsafe void SetForegroundTextTL(string strText, Color color)
		{
			Module1.SetForegroundTextTL(m_pRenderFrame, strText, color);
		}

		public unsafe Vector3f GetPosition()
		{
			double* m_pPosition;
			Vector3f returner;
			returner = new Vector3f();
			// Reads the same 16-double view matrix, this time through the view pointer stored in
			// the frame.
			m_pPosition = (double*) ((byte*) *((MELTEFEN.MultiViewer.View**) ((byte*) m_pRenderFrame + 312)) + 72);
			// Each component is the negated dot product of one rotation column with the
			// translation, which together give -Rᵀ·t. For the identity rotation with translation
			// (1, 2, 3), the result is (-1, -2, -3).
			returner.x = (float) (-(m_pPosition[1] * m_pPosition[13] + m_pPosition[12] * m_pPosition[0] + m_pPosition[2] * m_pPosition[14]));
			returner.y = (float) (-(m_pPosition[5] * m_pPosition[13] + m_pPosition[4] * m_pPosition[12] + m_pPosition[6] * m_pPosition[14]));
			returner.z = (float) (-(m_pPosition[9] * m_pPosition[13] + m_pPosition[8] * m_pPosition[12] + m_pPosition[10] * m_pPosition[14]));
			return returner;
		}

		public unsafe void Render()
		{
			// Renders straight through the engine, skipping the timeout check that OnPaint makes.
			Module1.RenderScene(m_pRenderFrame);
		}

		public void BuildDefaultMenu()
		{
			System.Windows.Forms.MenuItem fl;
			fl = AddMenuItem("File");
			fl.MenuItems.Add("Load object...", new System.EventHandler(LoadFile_Click));
			fl.MenuItems.Add("Add object...", new System.EventHandler(AddObject_Click));
			fl.MenuItems.Add("Clear scene", new System.EventHandler(ClearScene_Click));
			AddMenuItem("-");
            System.Windows.Forms.MenuItem stereo;
            System.Windows.Forms.MenuItem exp;
			System.Windows.Forms.MenuItem aveg;
			System.Windows.Forms.MenuItem none;
			System.Windows.Forms.MenuItem red;
			stereo = AddMenuItem("Stereo View");
			// All three stereo items share one handler, which tells them apart by reference.
			none = stereo.MenuItems.Add("None", new System.EventHandler( ChangeStereoMode_Click)); 
			m_muNone = none;
			none.RadioCheck = true;
			red = stereo.MenuItems.Add("Red/Cyan", new System.EventHandler( ChangeStereoMode_Click)); 
			m_muRed_Cyan = red;
			red.RadioCheck = true;
			aveg = stereo.MenuItems.Add("HHI Display", new System.EventHandler( ChangeStereoMode_Click)); 
			m_muHHI_Display = aveg;
			aveg.RadioCheck = true;
			// Only None starts checked, which matches the engine's stereo mode 0, Disabled.
			m_muNone.Checked = true;
			m_muHHI_Display.Checked = false;
			m_muHHI_Display.Checked = false;
			AddMenuItem("-");
			exp = AddMenuItem("Export");
			exp.MenuItems.Add("Snapshot", new System.EventHandler(Snapshot_Click));
			exp.MenuItems.Add("AVI", new System.EventHandler(AviExport_Click));
		}

		public unsafe void AviStopRecording()
		{
            Module1.StopAviRecording(m_pRenderFrame);
		}

		public unsafe void AviRecordRotation(float x, float y, float z)
		{
			// The file name comes through the AVIFileName getter, so ".avi" is appended when
			// missing. A missing name would throw there.
			Module1.RecordAviRotation(m_pRenderFrame, AVIFileName, m_FPR, x, y, z);
		}

		public void AviRecordRotation(float xAngle, float yAngle)
		{
            // Only runs when bit 8 of Module1.LicenseFlags is set; otherwise the call does
            // nothing.
            if ((Module1.LicenseFlags & 8) == 8)
			{
				float sin;
				float cos;
				float sinY;
				float cosY;
				float newY;
				Vector3f direction;
				direction.y = 1f;
				xAngle = (float) (xAngle / 180.0 * 3.1415927410125732);
				sin = ((float) System.Math.Sin((double) xAngle));
				direction.x = -sin;
				cos = ((float) System.Math.Cos((double) xAngle));
				direction.y = cos;
				yAngle = (float) (yAngle / 180.0 * 3.1415927410125732);
				sinY = ((float) System.Math.Sin((double) yAngle));
				// The direction works out to (-sin x, cos x · cos y, -cos x · sin y). For example,
				// x = 0 and y = 0 give (0, 1, 0), and x = 90 gives about (-1, 0, 0).
				direction.z = (float) (((double) -cos) * ((double) sinY));
				cosY = ((float) System.Math.Cos((double) yAngle));
				newY = (float) (((double) direction.y) * ((double) cosY));
				direction.y = newY;
				AviRecordRotation(direction.x, newY, direction.z);
			}
		}

		public unsafe void zoom(int Delta)
		{
			double* cameraZoom;
			// The zoom value is a double 184 bytes into the view.
			cameraZoom = (double*) ((byte*) m_pView + 184);
			(*((double*) cameraZoom)) = ((double) m_fFaktor)*((double) (float) Delta) + (*((double*) cameraZoom));
		}

		/// <summary>
		/// Only the getter is overridden, so setting the color still goes through the base control.
		/// The attributes make it editable as a color in the designer.
		/// </summary>
		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("Appearance"), System.ComponentModel.Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor)), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("Appearance"), System.ComponentModel.Editor(typeof(System.Drawing.Design.ColorEditor), typeof(System.Drawing.Design.UITypeEditor)), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.ValueType BackColorBottom
		{
			get
			{
				// The value is held boxed and is not passed to the engine anywhere in this class.
				return m_BackColorBottom;
			}
			set
			{
				m_BackColorBottom = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("Appearance"), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool BackColorBottomEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bBackColorBottomEnabled;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_bBackColorBottomEnabled = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("Coordinate Axis"), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public unsafe bool ShowCoordinateAxes
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// The axes flag is a byte 348 bytes into the frame, and any nonzero value reads as
				// true.
				return (*((byte*) ((byte*) m_pRenderFrame + 348))) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				(*((bool*) ((byte*) m_pRenderFrame + 348))) = value;
				// The setter repaints so the change is visible at once.
				redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("ImageExport"), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Drawing.Size ExportSize
		{
			get
			{
				// Unboxes the stored size, so the property must be set before it is read, for
				// example before Snapshot runs.
				return (System.Drawing.Size)m_Size;
			}
			set
			{
				m_Size = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("ImageExport"), System.ComponentModel.Description("Gets or sets the AVI filename"), System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor)), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string AVIFileName
		{
			get
			{
				string empty;
				// EndsWith here is case-sensitive, so "clip.AVI" comes back as "clip.AVI.avi".
				if (m_AviFileName.EndsWith(".avi"))
				{
					empty = m_AviFileName;
				}
				else
				{
					// AviExport_Click stores the raw dialog name in m_AviFileName, so the
					// extension may only be added here when the value is read.
					empty = m_AviFileName + ".avi";
				}
				return empty;
			}
			set
			{
				string empty;
				if (value.EndsWith(".avi"))
				{
					empty = value;
				}
				else
				{
					empty = value + ".avi";
				}
				m_AviFileName = empty;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("ImageExport"), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int FramesPerRotation
		{
			get
			{
				return m_FPR;
			}
			set
			{
				m_FPR = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("ImageExport"), System.ComponentModel.Description("Gets or sets the snapshot name"), System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor)), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string SnapshotName
		{
			get
			{
				string empty;
				// Adds ".bmp" on read, because Snapshot_Click writes m_SnapshotName directly and
				// skips the setter's normalization.
				if (m_SnapshotName.EndsWith(".bmp"))
				{
					empty = m_SnapshotName;
				}
				else
				{
					empty = m_SnapshotName + ".bmp";
				}
				return empty;
			}
			set
			{
				string empty;
				string str;
				if (value.EndsWith(".bmp"))
				{
					empty = value;
				}
				else
				{
					empty = value + ".bmp";
				}
				str = empty;
				m_SnapshotName = str;
				// Converts backslashes to forward slashes. For example, "C:\out\shot" becomes
				// "C:/out/shot.bmp".
				m_SnapshotName = str.Replace("\\", "/");
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("StereoView"), System.ComponentModel.Description("Get or set the stereo effect"), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public unsafe float StereoEffect
		{
			get
			{
				float eff;
				// The stereo strength is a float 236 bytes into the frame, and the setter repaints
				// after writing it.
				eff = (float) (*((float*) ((byte*) m_pRenderFrame + 236)));
				return eff;
			}
			set
			{
				(*((float*) ((byte*) m_pRenderFrame + 236))) = value;
				redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("StereoView"), System.ComponentModel.TypeConverter(typeof(EnumConverter)), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public unsafe eStereoMode Stereomodus
		{
			get
			{
				eStereoMode Stereomodus;
				// The raw stereo mode is an int 232 bytes into the frame.
				switch ((*((int*) ((byte*) m_pRenderFrame + 232))))
				{
					case 0 :
						Stereomodus = eStereoMode.Disabled;
						break;
					case 1 :
						// Modes 1-5 are reported only when bit 4 of Module1.LicenseFlags is set;
						// otherwise they read as Disabled. For example, a raw 3 with the bit set
						// reads as Interlaced_Row_Right. Unknown values also read as Disabled.
						if ((Module1.LicenseFlags & 4) == 4)
						{
							Stereomodus = eStereoMode.Red_Cyan;
						}
						else
						{
							Stereomodus = eStereoMode.Disabled;
						}
						break;
					case 2 :
						if ((Module1.LicenseFlags & 4) == 4)
						{
							Stereomodus = eStereoMode.Interlaced_Row_Left;
						}
						else
						{
							Stereomodus = eStereoMode.Disabled;
						}
						break;
					case 3 :
						if ((Module1.LicenseFlags & 4) == 4)
						{
							Stereomodus = eStereoMode.Interlaced_Row_Right;
						}
						else
						{
							Stereomodus = eStereoMode.Disabled;
						}
						break;
					case 4 :
						if ((Module1.LicenseFlags & 4) == 4)
						{
							Stereomodus = eStereoMode.Interlaced_Column_Left;
						}
						else
						{
							Stereomodus = eStereoMode.Disabled;
						}
						break;
					case 5 :
						if ((Module1.LicenseFlags & 4) == 4)
						{
							Stereomodus = eStereoMode.Interlaced_Column_Right;
						}
						else
						{
							Stereomodus = eStereoMode.Disabled;
						}
						break;
					default :
						Stereomodus = eStereoMode.Disabled;
						break;
				}
				return Stereomodus;
			}
			set
			{
				// The enum's int value is written through StereoMod without the license check the
				// getter makes, and without a redraw.
				StereoMod = (MELTEFEN.MultiViewer.StereoMode) (int) value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("Menu"), System.ComponentModel.Description("Determines whether to build the default menu or not"), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool DefaultMenu
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bBuildDefaultMenu;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value)
				{
					// Setting true replaces the whole context menu, so items added earlier through
					// AddMenuItem are lost. Setting false empties the menu but keeps the object.
					this.ContextMenu = new System.Windows.Forms.ContextMenu();
					BuildDefaultMenu();
				}
				else if (this.ContextMenu != null)
				{
					this.ContextMenu.MenuItems.Clear();
				}
				m_bBuildDefaultMenu = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.Category("View"), System.ComponentModel.Description("adjust the zoom factor"), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public float ZoomFactor
		{
			get
			{
				return m_fFaktor;
			}
			set
			{
				m_fFaktor = value;
			}
		}

		[System.ComponentModel.Browsable(false), System.ComponentModel.Description("...")]
		public unsafe string GLExtensionString
		{
			get
			{
				// Copies the null-terminated byte string returned by the native glGetString into a
				// managed string.
				return new string((sbyte*) Module1.glGetString(7939u));
			}
		}

		[System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public global::MultiViewerNETControl.utility.ObjectList ObjectList
		{
			get
			{
				// Only AddObject(string, IndexedTriangleMesh) fills this list, and ClearObject
				// empties it.
				return m_ObjectList;
			}
		}

		public global::MultiViewerNETControl.utility.Vector3f  LightDirection
		{
			get
			{
				return m_lightDirection;
			}
			set
			{
				m_lightDirection = value;
			}
		}

		protected unsafe MELTEFEN.MultiViewer.StereoMode StereoMod
		{
			get
			{
				// Raw access to the same int that Stereomodus maps, with no license filtering.
				return (MELTEFEN.MultiViewer.StereoMode) (*((int*) ((byte*) m_pRenderFrame + 232)));
			}
			set
			{
				(*((int*) ((byte*) m_pRenderFrame + 232))) = (int) value;
			}
		}

		protected override void OnHandleDestroyed(System.EventArgs a)
		{
			base.OnHandleDestroyed(a);
		}

		protected override unsafe void OnPaint(System.Windows.Forms.PaintEventArgs a)
		{
			// Set only by Timer_Tick. Once true, every paint shows the error screen instead of the
			// scene.
			if (m_bDemoTimeOut)
			{
				Graphics g;
				string v;
				g = this.CreateGraphics();
				string str;
				str = "Error!";
				v = "Dongle not found!";
				g.FillRectangle(Brushes.Red, 0, 0, this.Width, this.Height);
				double  measure;
				double  s;
				SizeF maskval;
				SizeF mask;
				mask = g.MeasureString(str, this.Font);
				measure = ((double) this.Height)*0.5;
				s = (float) (this.Width/2);
				// The first line is centered horizontally, with its middle at half the height. The
				// second starts half a font height below the center. For example, at 522 px high
				// and a 13 px font, the lines start at y = 254.5 and y = 267.5.
				g.DrawString(str, this.Font, Brushes.Black, (float) (s - mask.Width*0.5), (float) (measure - ((double) this.Font.Height)*0.5));
				maskval = g.MeasureString(v, this.Font);
				measure = ((double) this.Font.Height)*0.5;
				double temp1;
				temp1 = (float) (this.Width/2);
				g.DrawString(v, this.Font, Brushes.Black, (float) (temp1 - maskval.Width*0.5), (float) ((((double) this.Height)*0.5) + measure));
			}
			else
			{
                Module1.RenderScene(m_pRenderFrame);
			}
			// Paint handlers run after the scene or the error screen has been drawn.
			base.OnPaint(a);
		}

		protected override unsafe void OnMouseMove(System.Windows.Forms.MouseEventArgs a)
		{
			MELTEFEN.MultiViewer.View* view;
			double* panY;
			if (m_LPressed)
			{
				Graphics v;
				// Repainting first erases the old crosshair before the new one is drawn at the
				// last mouse position.
				redraw();
				v = this.CreateGraphics();
				Pen v1;
				int n;
				v1 = new System.Drawing.Pen(Color.White);
				n = m_OldMouseX;
				v.DrawLine(v1, n, 0, n, this.Height);
				v.DrawLine(v1, 0, m_OldMouseY, this.Width, m_OldMouseY);
				v1.Dispose();
				v.Dispose();
			}
			// Buttons are compared with ==, so left and middle held together form their own case
			// and are checked first.
			if (a.Button == (MouseButtons.Left|MouseButtons.Middle))
			{
				view = (MELTEFEN.MultiViewer.View*) ((byte*) m_pView + 168);
				(*((double*) view)) = ((float) (a.X - m_OldMouseX))*0.009999999776482582 + (*((double*) view));
				panY = (double*) ((byte*) m_pView + 176);
				(*panY) = (*panY) - ((float) (a.Y - m_OldMouseY))*0.009999999776482582;
				redraw();
			}
			else if (a.Button == MouseButtons.Left)
			{
				// A left drag turns the view as a trackball from the previous to the current
				// point, scaled by the control's size.
				Module1.RotateTrackball(m_pView, m_OldMouseX, m_OldMouseY, a.X, a.Y, this.Width, this.Height);
				redraw();
			}
			else if (a.Button == MouseButtons.Middle)
			{
				zoom(a.Y - m_OldMouseY);
				redraw();
			}
			else if (a.Button == MouseButtons.Right)
			{
				view = (MELTEFEN.MultiViewer.View*) ((byte*) m_pView + 168);
				(*((double*) view)) = ((float) (a.X - m_OldMouseX))*0.004999999888241291 + (*((double*) view));
				panY = (double*) ((byte*) m_pView + 176);
				(*panY) = (*panY) - ((float) (a.Y - m_OldMouseY))*0.004999999888241291;
				redraw();
			}
			// The position is stored after every move, whatever the buttons, so the next event
			// measures its delta from here.
			m_OldMouseX = a.X;
			m_OldMouseY = a.Y;
			base.OnMouseMove(a);
		}

		protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs a)
		{
			m_OldMouseX = a.X;
			m_OldMouseY = a.Y;
			base.OnMouseClick(a);
		}

		protected override void OnMouseLeave(System.EventArgs a)
		{
			base.OnMouseLeave(a);
		}

		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs a)
		{
			// One wheel notch of 120 becomes -40, which at the default factor adds -0.4 to the
			// zoom value.
			zoom(a.Delta/(-(3)));
			redraw();
		}

		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs a)
		{
			// Releasing any key ends crosshair mode and repaints to remove the lines.
			if (m_LPressed)
			{
				m_LPressed = false;
				redraw();
			}
			base.OnKeyUp(a);
		}

		protected virtual void ChangeStereoMode_Click(object a, System.EventArgs b)
		{
			if (a.Equals(m_muNone))
			{
				m_muNone.Checked = true;
				m_muRed_Cyan.Checked = false;
				m_muHHI_Display.Checked = false;
				StereoMod = MELTEFEN.MultiViewer.StereoMode.Disabled;
			}
			else if (a.Equals(m_muRed_Cyan))
			{
				m_muNone.Checked = false;
				m_muRed_Cyan.Checked = true;
				m_muHHI_Display.Checked = false;
				StereoMod = MELTEFEN.MultiViewer.StereoMode.Red_Cyan;
			}
			else if (a.Equals(m_muHHI_Display))
			{
				m_muNone.Checked = false;
				m_muRed_Cyan.Checked = false;
				m_muHHI_Display.Checked = true;
				// The display item maps to Interlaced_Column_Left.
				StereoMod = MELTEFEN.MultiViewer.StereoMode.Interlaced_Column_Left;
			}
		}

		protected virtual void LoadFile_Click(object a, System.EventArgs b)
		{
			System.Windows.Forms.OpenFileDialog t;
			t = new System.Windows.Forms.OpenFileDialog();
			t.Filter = "Supported Data Files (*.ply, *.stl, *.bmp, *.rek)| *.ply; *.stl; *.bmp; *.rek;| All Files | *.*;";
			if (t.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Goes through LoadObject, which checks the extension and repaints.
				LoadObject(t.FileName);
			}
		}

		protected virtual void Snapshot_Click(object a, System.EventArgs b)
		{
			System.Windows.Forms.SaveFileDialog t;
			t = new System.Windows.Forms.SaveFileDialog();
			t.Filter = "Bitmap | *.bmp";
			if (t.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Stores the raw dialog name; the SnapshotName getter adds ".bmp" when Snapshot
				// reads it.
				m_SnapshotName = t.FileName;
				Snapshot();
			}
		}

		protected virtual void ClearScene_Click(object a, System.EventArgs b)
		{
			// The id passed here has no effect, because ClearObject clears everything.
			ClearObject(-1);
		}

		protected virtual void AviExport_Click(object a, System.EventArgs b)
		{
			System.Windows.Forms.SaveFileDialog t;
			t = new System.Windows.Forms.SaveFileDialog();
			t.Filter = "Avi-Video | *.avi";
			if (t.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				m_AviFileName = t.FileName;
				// Only stores the name and sets the wait flag; no recording starts here.
				m_WaitForKeyPress = true;
				System.Windows.Forms.MessageBox.Show("Press \'r\' to start AVI recording");
			}
		}

		protected virtual void AddObject_Click(object a, System.EventArgs b)
		{
			System.Windows.Forms.OpenFileDialog t;
			t = new System.Windows.Forms.OpenFileDialog();
			t.Filter = "Supported Data Files (*.ply, *.stl, *.bmp, *.rek)| *.ply; *.stl; *.bmp; *.rek;| All Files | *.*;";
			if (t.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Unlike LoadFile_Click, this path skips the extension check and does not repaint.
				AddObject(t.FileName);
			}
		}

		protected virtual void Timer_Tick(object a, System.EventArgs b)
		{
			// From the next paint on, OnPaint draws the error screen.
			m_bDemoTimeOut = true;
		}

		unsafe void ReleaseUnmanagedResources()
		{
			MELTEFEN.MultiViewer.RenderFrame* pRenderFrame;
			System.ComponentModel.IContainer v;
			v = components;
			if (v != null)
			{
				// Disposing the container also disposes m_Timer, which was created inside it.
				v.Dispose();
			}
            // The view is freed before the frame. Both pointers are set to null afterwards so they
            // are not reused.
            Module1.delete((void*) m_pView);
			m_pView = null;
			if (m_bDeleteMultiViewerRessources)
			{
				pRenderFrame = m_pRenderFrame;
				if (pRenderFrame != null)
				{
					// The frame is destroyed through the engine before its memory is deleted.
					Module1.DestroyRenderFrame(pRenderFrame);
                    Module1.delete((void*) pRenderFrame);
				}
				m_pRenderFrame = null;
			}
		}

		void ReleaseResources()
		{
			ReleaseUnmanagedResources();
		}

		/// <summary>
		/// Sets the control's default size of 522x522, enables dropping, and hooks the drag
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Drawing.Size v;
			System.Drawing.SizeF v27;
			m_Timer = new System.Windows.Forms.Timer(components);
			this.SuspendLayout();
			this.AllowDrop = true;
			v27 = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleDimensions = v27;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "MultiViewerNETControl";
			v = new System.Drawing.Size(522, 522);
			this.Size = v;
			this.DragDrop += new System.Windows.Forms.DragEventHandler(MultiViewerNETControl_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(MultiViewerNETControl_DragEnter);
			this.ResumeLayout(false);
		}

		private void MultiViewerNETControl_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string[] files;
			int i;
			files = (string[]) (e.Data.GetData(System.Windows.Forms.DataFormats.FileDrop));
			// Each dropped path is loaded as STL through AddObject, with no repaint afterwards.
			for (i = 0; i < files.Length; i += 1)
			{
				AddObject(files[i]);
			}
		}

		private void MultiViewerNETControl_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			bool onValue;
			onValue = true;
			// Only file drops are accepted; other data leaves Effect unchanged, so the drop is
			// refused.
			if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == onValue)
			{
				e.Effect = DragDropEffects.All;
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
		{
			if (a)
			{
				try
				{
					// The managed path reaches the same native release through ReleaseResources.
					ReleaseResources();
				}
				finally
				{
					// The finally block makes sure base disposal runs even when the native release
					// throws.
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseUnmanagedResources();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
