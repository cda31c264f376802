/*
 * Mutable 3D box of floats with an origin (X, Y, Z) and extents Depth, Height and Length, which
 * pair with X, Y and Z respectively. The indexer projects the box onto a 2D RectangleF for a
 * chosen ordered pair of axes. It can also write such a rectangle back, touching only that pair's
 * coordinates and extents. Clone returns an independent copy, and ToString prints all six values.
 */
using System;
using System.Drawing;

namespace XLabGUI.FacilityOverview.Facility
{
    public class Box3F : ICloneable
    {
		#region Fields
		private float m_x;
		private float m_y;
		private float m_z;

		private float m_depth;
		private float m_height;
		private float m_length;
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

		public float Depth
		{
			get { return m_depth; }
			set { m_depth = value; }
		}

		public float Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		public float Length
		{
			get { return m_length; }
			set { m_length = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// The default is a zero-sized box at the origin.
		/// </summary>
		public Box3F() : this(0, 0, 0, 0, 0, 0)
		{}

		public Box3F(float x, float y, float z, float depth, float height, float length)
		{
			X = x;
			Y = y;
			Z = z;
			Depth = depth;
			Height = height;
			Length = length;
		}
		#endregion

		#region Methods
		/// <summary>
		/// The first axis named by t supplies the rectangle's X and Width, and the second supplies
		/// its Y and Height. Example: a box at (1, 2, 3) with Depth 4, Height 5 and Length 6 gives
		/// this[Y_Z] = (2, 3, 5, 6) and this[Z_X] = (3, 1, 6, 4).
		/// </summary>
		public RectangleF this[RectangleType t]
		{
			get
			{
				switch (t)
				{
					case RectangleType.X_Y:
						return new RectangleF((float)X, (float)Y, (float)Depth, (float)Height);
					case RectangleType.X_Z:
						return new RectangleF((float)X, (float)Z, (float)Depth, (float)Length);
					case RectangleType.Y_X:
						return new RectangleF((float)Y, (float)X, (float)Height, (float)Depth);
					case RectangleType.Y_Z:
						return new RectangleF((float)Y, (float)Z, (float)Height, (float)Length);
					case RectangleType.Z_X:
						return new RectangleF((float)Z, (float)X, (float)Length, (float)Depth);
					case RectangleType.Z_Y:
						return new RectangleF((float)Z, (float)Y, (float)Length, (float)Height);
					default:
						// Reached only for a value outside the six defined members, such as an
						// integer cast to RectangleType.
						throw new ArgumentException();
				}
			}

			// Inverse of the getter. The axis not named by t keeps its coordinate and extent, so
			// setting this[X_Y] leaves Z and Length unchanged.
			set
			{
				switch (t)
				{
					case RectangleType.X_Y:
						X = value.X; Y = value.Y; Depth = value.Width; Height = value.Height;
						break;
					case RectangleType.X_Z:
						X = value.X; Z = value.Y; Depth = value.Width; Length = value.Height;
						break;
					case RectangleType.Y_X:
						Y = value.X; X = value.Y; Height = value.Width; Depth = value.Height;
						break;
					case RectangleType.Y_Z:
						Y = value.X; Z = value.Y; Height = value.Width; Length = value.Height;
						break;
					case RectangleType.Z_X:
						Z = value.X; X = value.Y; Length = value.Width; Depth = value.Height;
						break;
					case RectangleType.Z_Y:
						Z = value.X; Y = value.Y; Length = value.Width; Height = value.Height;
						break;
					default:
						throw new ArgumentException();
				}
			}
		}

		/// <summary>
		/// Copies all six floats into a new box, so later changes to either box do not affect the
		/// other.
		/// </summary>
		public object Clone()
		{
			return new Box3F(X, Y, Z, Depth, Height, Length);
		}

		public override string ToString()
		{
			return "{" + GetType().FullName + "[" + X + ", " + Y + ", " + Z + ", " + Depth + ", " + Height + ", " + Length + "]}";
		}
		#endregion

		#region Nested types

		public enum RectangleType
		{
			X_Y, X_Z, Y_X, Y_Z, Z_X, Z_Y
		}
		#endregion
	}
}
