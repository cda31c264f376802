/*
 * Attaches to a COM object's event source: the constructor casts and stores the object, and Init
 * then looks up one connection point by interface ID and creates an empty list for sink helpers,
 * so Init must run after construction.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;


namespace VellaTro
{
	internal sealed partial class IIAOIFileIOEvents_EventProvider : IIAOIFileIOEvents_Event, IDisposable
	{
        private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		
		private void Init()
		{
		    
			IConnectionPoint tmp;
		    Guid tmpGuid = new Guid(new byte[] { 0x83, 0xAA, 0x53, 0x17, 0xBC, 0xA0, 0xD3, 0x11, 0x8B, 0xE4, 0x0, 0x0, 0xD1, 0x10, 0x4D, 0x7B});
			m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid , out tmp);
			m_ConnectionPoint = (IConnectionPoint) tmp;
			m_aEventSinkHelpers = new ArrayList();
		}
		
		public IIAOIFileIOEvents_EventProvider(Object RCW)
		{
			// Throws InvalidCastException if the object isn't an IConnectionPointContainer.
			m_ConnectionPointContainer = (IConnectionPointContainer) RCW;
		}

		/// <summary>
		/// SuppressFinalize stops the runtime from running the finalizer again after the explicit
		/// Finalize call.
		/// </summary>
		public void Dispose() { Finalize(); GC.SuppressFinalize(this); }
	}
}
