using System;

namespace XRayOffice.Messaging
{
	/// <summary>
	/// Delegate für Aufrufer von Methode via Funktionszeiger.
	/// </summary>
	public delegate void MessageAbo(object sender, object Infos);
}
