/*
 * Holds two 32-bit integer coordinates, lX then lY, in sequential layout for COM calls.
 */
using System;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[Guid("B86CB33A-597A-48AA-BC7A-A17B81100565")]
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct Point2D
	{
		public int lX;

		public int lY;
	}
}
