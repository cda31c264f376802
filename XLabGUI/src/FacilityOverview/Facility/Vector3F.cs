/*
 * Holds three mutable float components and compares vectors by value.
 */
using System;

namespace XLabGUI.FacilityOverview.Facility
{
	/// <summary>
	/// A position or size (X, Y, Z) of the facility's parts; equal when all three are equal.
	/// </summary>
	public class Vector3F : ICloneable
	{
		#region Fields
		private float m_x;
		private float m_y;
		private float m_z;
		#endregion

		#region Properties
		public float X
		{
			get { return m_x; }
			set { m_x = value; }
		}

		public float Y
		{
			get { return m_y; }
			set { m_y = value; }
		}

		public float Z
		{
			get { return m_z; }
			set { m_z = value; }
		}
		#endregion

		#region Constructors
		public Vector3F() : this(0, 0, 0)
		{}

		public Vector3F(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
		#endregion

		#region Methods
		public object Clone()
		{
			// Returns a new Vector3F, so changing the copy leaves the original untouched.
			return new Vector3F(X, Y, Z);
		}

		public override bool Equals(object obj)
		{
			Vector3F other = obj as Vector3F;
			// Components are compared with exact float equality. So 1.0f and 1.0000001f differ,
			// and a NaN component makes a vector unequal even to itself.
			return other != null && other.X == X && other.Y == Y && other.Z == Z;
		}

		public override int GetHashCode()
		{
			// Shifting Y and Z before the XOR keeps vectors that hold the same values in another
			// order, such as (1,2,0) and (2,1,0), from hashing alike for that reason alone.
			return X.GetHashCode() ^ (Y.GetHashCode() << 1) ^ (Z.GetHashCode() << 2);
		}
		#endregion
	}
}
