/*
 * Singleton that holds one render frame slot for each value of Declaration.eViews. The slots start
 * null and are filled through MultiviewerList. The loops skip null slots, so views without a frame
 * are ignored. A MultiCSGMesh keeps one mesh per view at the same index as its frame, which is how
 * Add, Remove and Clear match meshes to frames. After DeleteThis, the next GetInstance builds a
 * new instance with all slots empty.
 */
using System;

namespace XLabGUI.MultiMultiView
{
	/// <summary>
	/// Summary description for MultiView.
	/// </summary>
	internal class MultiMultiView
	{
		private static MultiMultiView m_this;

		private MultiViewerRenderFrame.XLabMultiViewerRenderFrame[] m_MultiViewer;
		private int						m_nAnzahl;

		protected MultiMultiView() 
		{
			// The array length is the number of enum values; GetMultiView casts the view to int,
			// so any enum value at or beyond that length throws.
			m_nAnzahl = Enum.GetValues(typeof(Declaration.eViews)).Length;
			m_MultiViewer = new MultiViewerRenderFrame.XLabMultiViewerRenderFrame[m_nAnzahl];

			for(int i=0; i<m_nAnzahl; i++)
			{
				m_MultiViewer[i] = null;
			}
		}

		public static MultiMultiView GetInstance()
		{
			if(m_this == null)
			{
				m_this = new MultiMultiView();
			}
			return m_this;
		}

		/// <summary>
		/// Löscht die Instanz dieser Klasse, damit sie neu erstellt
		/// werden kann.
		/// </summary>
		public static void DeleteThis()
		{
			m_this=null;
		}

		public void redraw()
		{
			for(int i=0; i<m_nAnzahl; i++)
			{
				if(m_MultiViewer[i]!=null)
					m_MultiViewer[i].redraw();

			}
		}

		public void Add(MultiCSGMesh meshes)
		{
			for(int i=0; i<m_nAnzahl; i++)
			{
			}
		}

		public void zoom(int value)
		{
			for(int i=0; i<m_nAnzahl; i++)
			{
				if(m_MultiViewer[i]!=null)
				{
					// Perspective frames zoom, orthogonal frames take the value as a position, and
					// frames of any other type are left unchanged.
					if(m_MultiViewer[i].ViewType == MultiViewerRenderFrame.eViewType.PERSPECTIVE)
						m_MultiViewer[i].zoom(value);
					else
					if(m_MultiViewer[i].ViewType == MultiViewerRenderFrame.eViewType.ORTHOGONAL)
						m_MultiViewer[i].SetOrthogonalPosition(value);
				}
			}
		}

		public void Clear()
		{
			for(int j=0; j<m_nAnzahl; j++)
			{
				if(m_MultiViewer[j]!=null)
				{
					// For each present view j, this removes the j-th mesh of every composition of
					// every absorber in the phantom.
					foreach(AbsorberClass a in PhantomClass.GetInstance().AbsorberList)
					{
						foreach(CompositionClass c in a.Composition)
						{
							m_MultiViewer[j].Remove(c.CSGNodeRef.Meshes[j]);
						}
					}
				}
			}
		}

		public void Release()
		{
			for(int i=0; i<m_nAnzahl; i++)
			{
				if(m_MultiViewer[i]!=null)
				{
				}
			}
		}

		public void Remove(MultiCSGMesh mcsgm)
		{
			for(int i=0; i<m_nAnzahl; i++)
			{
				if(m_MultiViewer[i]!=null)
				{
					m_MultiViewer[i].Remove(mcsgm.Meshes[i]);
				}
			}
		}

		
		#region Properties
		public MultiViewerRenderFrame.XLabMultiViewerRenderFrame[] MultiviewerList
		{
			get { return m_MultiViewer; }
			// The loops still run to the count taken from eViews, so an assigned array must have
			// at least that many slots.
			set { m_MultiViewer = value; }
		}
		#endregion
		

		public MultiViewerRenderFrame.XLabMultiViewerRenderFrame GetMultiView(Declaration.eViews view)
		{
			return m_MultiViewer[(int)view];
		}

		public MultiCSGMesh Add()
		{
			MultiCSGMesh mesh = new MultiCSGMesh();

			for(int i=0; i<m_nAnzahl; i++)
			{
				if(m_MultiViewer[i]!=null)
				{
					// A slot without a frame leaves that mesh entry as MultiCSGMesh created it.
					mesh.Meshes[i] = m_MultiViewer[i].Add(new MultiViewerNETControl.CSGNodeSubtraction());
				}
			}

			return mesh;
		}

		internal void SetDefaultViewPoint()
		{
			for(int i=0; i<m_nAnzahl; i++)
			{
				if(m_MultiViewer[i]!=null)
				{
					m_MultiViewer[i].SetNormalPosition();
				}
			}
		}
	}
}
