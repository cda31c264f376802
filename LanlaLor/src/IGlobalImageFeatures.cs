/*
 * Declares a dual, non-extensible COM interface for image moments. It can clear results,
 * precompute moments, read a central moment by two indices and return two barycenter coordinates.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LanlaLor
{
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual), ComImport, Guid("6B8D38DC-FAA9-43F6-AA2E-07313DF722F3")]
	public interface IGlobalImageFeatures
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();

		/// <summary>
		/// SpecialName and the get_ prefix mark this as the getter of an indexed property with two
		/// int indices.
		/// </summary>
		[DispId(4)]
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall)]
		double get_CentralMoment([In] int lIndex_X, [In] int lIndex_Y);

		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PreCalcMoments();

		/// <summary>
		/// Both coordinates are out parameters, so callers need not initialize them, unlike the ref
		/// bounds in IColorLUTToolIC.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetBaryCenter(out double pdCenter_X, out double pdCenter_Y);
	}
}
