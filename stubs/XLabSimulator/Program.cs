// Stand-in for the external X-ray simulator that XLab starts with `host port "project.xml"`
// (XLabProcessContol, setting XLabGUI/GUISettings/XLabPath). No physics: it reads the project,
// projects the phantom's shapes in parallel along z onto the detector (beam from the source at +z
// to the detector at -z; detector columns along x, rows along y, top row first), turning the
// phantom about the trajectory's axis (y unless RotDirX/RotDirZ is set) by StartAngle +
// i * ScanRange / ProjectionNumber degrees. A pixel is 60000 * exp(-0.5 * sum(density * path)),
// the paths in the project's length unit, sampled along the ray. Shapes of weight < 0 cut their
// composition; STL shapes are left out (with a warning).
//
// Output, all little-endian:
//   BaseDir/BaseName/raw/BaseName+BaseNameAffix+"_0000.raw" ... one per projection:
//     Int32 width, Int32 height, then width * height UInt16 pixels, row by row, top row first.
//   with PROJECT@DoReko="true" also BaseDir/BaseName/reko/BaseName.rek, the phantom's density
//   (x 1000) on a cube of n^3 voxels (n = the detector's columns, at most 128):
//     Int32 width, Int32 height, Int32 depth, then the UInt16 voxels slice by slice (z falling),
//     each slice row by row (y falling).
// Datagrams (ASCII, to host:port): "MESSAGE: ..." at the start and end, "PROGRESS: i/N" after each
// projection, "WARNING: ..." for left-out shapes. It paces itself at 50 ms a projection, so that
// the preview can follow and a run can be stopped. A project it cannot read gives "ERROR: ..." and
// exit code 1; wrong arguments give exit code 2.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace XLabSimulator
{
	internal static class Program
	{
		private const int c_iMillisecondsPerProjection = 50;
		private static UdpClient s_udp;
		private static string s_strHost;
		private static int s_iPort;

		private static int Main(string[] args)
		{
			if (args.Length != 3 || !int.TryParse(args[1], out s_iPort))
			{
				Console.Error.WriteLine("usage: XLabSimulator host port \"project.xml\"");
				return 2;
			}
			s_strHost = args[0];
			s_udp = new UdpClient();
			try
			{
				Project project;
				try
				{
					project = Project.Load(args[2]);
				}
				catch (Exception ex)
				{
					Send("ERROR: cannot read the project " + args[2] + ": " + ex.Message);
					return 1;
				}
				return Run(project);
			}
			finally
			{
				s_udp.Close();
			}
		}

		private static int Run(Project project)
		{
			foreach (string strWarning in project.Warnings)
				Send("WARNING: " + strWarning);
			string strRaw = Path.Combine(project.ResultDir, "raw");
			Directory.CreateDirectory(strRaw);
			Send(string.Format(CultureInfo.InvariantCulture, "MESSAGE: Simulation of {0}: {1} projections of {2} x {3} pixels",
				project.BaseName, project.Projections, project.PixelH, project.PixelV));
			Stopwatch watch = Stopwatch.StartNew();
			for (int i = 0; i < project.Projections; i++)
			{
				double dAngle = project.StartAngle + i * project.ScanRange / project.Projections;
				ushort[] pixels = project.Projection(dAngle);
				string strFile = Path.Combine(strRaw, string.Format("{0}{1}_{2:0000}.raw", project.BaseName, project.BaseNameAffix, i));
				using (BinaryWriter writer = new BinaryWriter(File.Create(strFile)))
				{
					writer.Write(project.PixelH);
					writer.Write(project.PixelV);
					foreach (ushort v in pixels)
						writer.Write(v);
				}
				Send(string.Format("PROGRESS: {0}/{1}", i + 1, project.Projections));
				int iWait = (i + 1) * c_iMillisecondsPerProjection - (int)watch.ElapsedMilliseconds;
				if (iWait > 0)
					Thread.Sleep(iWait);
			}
			Send("MESSAGE: Projections written to " + strRaw);
			if (project.DoReko)
			{
				string strReko = Path.Combine(project.ResultDir, "reko");
				Directory.CreateDirectory(strReko);
				string strFile = Path.Combine(strReko, project.BaseName + ".rek");
				project.WriteVolume(strFile);
				Send("MESSAGE: Reconstruction written to " + strFile);
			}
			return 0;
		}

		private static void Send(string strText)
		{
			byte[] abData = Encoding.ASCII.GetBytes(strText);
			try
			{
				s_udp.Send(abData, abData.Length, s_strHost, s_iPort);
			}
			catch (SocketException ex)
			{
				Console.Error.WriteLine(strText + " (not sent: " + ex.Message + ")");
			}
		}
	}

	/// <summary>A shape of a composition, in its own frame after translation and rotation.</summary>
	internal class Shape
	{
		public string Kind;
		public double X, Y, Z, RotX, RotY, RotZ;
		public double A, B, C;
		public bool Negative;

		public bool Contains(double px, double py, double pz)
		{
			double x = px - X, y = py - Y, z = pz - Z;
			// undo the rotations (x, then y, then z) in reverse order
			Rotate(ref x, ref y, -RotZ);
			Rotate(ref z, ref x, -RotY);
			Rotate(ref y, ref z, -RotX);
			switch (Kind)
			{
				case "Cube":
				case "Cuboid":
					return Math.Abs(x) <= A / 2 && Math.Abs(y) <= B / 2 && Math.Abs(z) <= C / 2;
				case "Sphere":
				case "Ellipsoid":
					return (x * x) / (A * A) + (y * y) / (B * B) + (z * z) / (C * C) <= 1;
				case "Cylinder":
				case "EllipticCylinder":
					return Math.Abs(z) <= C / 2 && (x * x) / (A * A) + (y * y) / (B * B) <= 1;
				case "Cone":
					// base of radius A at z = -C/2, tip at +C/2
					if (Math.Abs(z) > C / 2)
						return false;
					double r = A * (0.5 - z / C);
					return x * x + y * y <= r * r;
			}
			return false;
		}

		/// <summary>Radius of a sphere about the origin that holds the shape.</summary>
		public double Reach
		{
			get { return Math.Sqrt(X * X + Y * Y + Z * Z) + Math.Sqrt(A * A + B * B + C * C); }
		}

		private static void Rotate(ref double a, ref double b, double dDegrees)
		{
			if (dDegrees == 0)
				return;
			double r = dDegrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			double a2 = a * c - b * s;
			b = a * s + b * c;
			a = a2;
		}
	}

	internal class Project
	{
		public string BaseName, BaseNameAffix, ResultDir;
		public int PixelH, PixelV, Projections;
		public double PixelSizeH, PixelSizeV, StartAngle, ScanRange;
		public bool DoReko;
		public readonly List<string> Warnings = new List<string>();
		private int m_iAxis = 1;
		private readonly List<double> m_densities = new List<double>();
		private readonly List<List<Shape>> m_absorbers = new List<List<Shape>>();
		private double m_dReach;

		public static Project Load(string strFile)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(strFile);
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != "PROJECT")
				throw new InvalidDataException("no PROJECT element");
			Project p = new Project();
			p.BaseName = Required(root, "BaseName");
			p.BaseNameAffix = root.GetAttribute("BaseNameAffix");
			p.ResultDir = Path.Combine(root.GetAttribute("BaseDir"), p.BaseName);
			p.DoReko = root.GetAttribute("DoReko").ToLowerInvariant() == "true";
			XmlElement detector = FirstChild(root, "Detector");
			p.PixelH = (int)Number(detector, "PixelH", double.NaN);
			p.PixelV = (int)Number(detector, "PixelV", double.NaN);
			if (p.PixelH <= 0 || p.PixelV <= 0)
				throw new InvalidDataException("the detector has no pixels");
			p.PixelSizeH = Number(detector, "PixelSizeH", 0.1);
			p.PixelSizeV = Number(detector, "PixelSizeV", 0.1);
			XmlElement trajectory = FirstChild(root, "Trajectory");
			p.Projections = (int)Number(trajectory, "ProjectionNumber", 1);
			if (p.Projections <= 0)
				throw new InvalidDataException("the trajectory has no projections");
			p.StartAngle = Number(trajectory, "StartAngle", 0);
			p.ScanRange = Number(trajectory, "ScanRange", 360);
			if (Number(trajectory, "RotDirX", 0) != 0) p.m_iAxis = 0;
			if (Number(trajectory, "RotDirZ", 0) != 0) p.m_iAxis = 2;
			XmlNode phantom = root.SelectSingleNode("Phantom");
			if (phantom != null)
			{
				foreach (XmlNode absorber in phantom.ChildNodes)
					p.AddAbsorber(absorber as XmlElement);
			}
			return p;
		}

		private void AddAbsorber(XmlElement absorber)
		{
			if (absorber == null)
				return;
			XmlElement material = absorber.SelectSingleNode("Material") as XmlElement;
			if (material == null)
				return;
			List<Shape> shapes = new List<Shape>();
			foreach (XmlNode composition in absorber.SelectNodes("Composition"))
			{
				foreach (XmlNode node in composition.ChildNodes)
				{
					XmlElement e = node as XmlElement;
					if (e == null)
						continue;
					Shape s = new Shape();
					s.Kind = e.Name;
					s.X = Number(e, "TranslX", 0); s.Y = Number(e, "TranslY", 0); s.Z = Number(e, "TranslZ", 0);
					s.RotX = Number(e, "RotX", 0); s.RotY = Number(e, "RotY", 0); s.RotZ = Number(e, "RotZ", 0);
					s.Negative = Number(e, "Weight", 1) < 0;
					switch (e.Name)
					{
						case "Cube": s.A = s.B = s.C = Number(e, "SideLength", 1); break;
						case "Cuboid": s.A = Number(e, "SizeX", 1); s.B = Number(e, "SizeY", 1); s.C = Number(e, "SizeZ", 1); break;
						case "Sphere": s.A = s.B = s.C = Number(e, "Radius", 1); break;
						case "Ellipsoid": s.A = Number(e, "SizeX", 1); s.B = Number(e, "SizeY", 1); s.C = Number(e, "SizeZ", 1); break;
						case "Cylinder": s.A = s.B = Number(e, "Radius", 1); s.C = Number(e, "Height", 1); break;
						case "EllipticCylinder": s.A = Number(e, "SizeX", 1); s.B = Number(e, "SizeY", 1); s.C = Number(e, "Height", 1); break;
						case "Cone": s.A = s.B = Number(e, "Radius", 1); s.C = Number(e, "Height", 1); break;
						default:
							Warnings.Add("The shape " + e.Name + " is not projected by the simulator stand-in.");
							continue;
					}
					shapes.Add(s);
					m_dReach = Math.Max(m_dReach, s.Reach);
				}
			}
			m_densities.Add(Number(material, "Density", 1));
			m_absorbers.Add(shapes);
		}

		/// <summary>Density at a point of the phantom's frame.</summary>
		private double Density(double x, double y, double z)
		{
			double dDensity = 0;
			for (int a = 0; a < m_absorbers.Count; a++)
			{
				bool bIn = false, bCut = false;
				foreach (Shape s in m_absorbers[a])
				{
					if (s.Negative ? bCut : bIn)
						continue;
					if (s.Contains(x, y, z))
					{
						if (s.Negative) bCut = true; else bIn = true;
					}
				}
				if (bIn && !bCut)
					dDensity += m_densities[a];
			}
			return dDensity;
		}

		public ushort[] Projection(double dAngle)
		{
			ushort[] pixels = new ushort[PixelH * PixelV];
			const double c_dOpen = 60000;
			double r = dAngle * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			int iSteps = 96;
			double dStep = 2 * m_dReach / iSteps;
			for (int j = 0; j < PixelV; j++)
			{
				double v = (PixelV / 2.0 - j - 0.5) * PixelSizeV;
				for (int i = 0; i < PixelH; i++)
				{
					double u = (i + 0.5 - PixelH / 2.0) * PixelSizeH;
					double dSum = 0;
					if (Math.Abs(u) <= m_dReach && Math.Abs(v) <= m_dReach)
					{
						for (int k = 0; k < iSteps; k++)
						{
							double w = -m_dReach + (k + 0.5) * dStep;
							// the ray's point turned back into the phantom's frame
							double x = u, y = v, z = w;
							if (m_iAxis == 1) { x = u * c - w * s; z = u * s + w * c; }
							else if (m_iAxis == 0) { y = v * c - w * s; z = v * s + w * c; }
							else { x = u * c - v * s; y = u * s + v * c; }
							dSum += Density(x, y, z) * dStep;
						}
					}
					pixels[j * PixelH + i] = (ushort)(c_dOpen * Math.Exp(-0.5 * dSum));
				}
			}
			return pixels;
		}

		public void WriteVolume(string strFile)
		{
			int n = Math.Min(PixelH, 128);
			double dReach = m_dReach > 0 ? m_dReach : 1;
			using (BinaryWriter writer = new BinaryWriter(File.Create(strFile)))
			{
				writer.Write(n); writer.Write(n); writer.Write(n);
				for (int k = 0; k < n; k++)
					for (int j = 0; j < n; j++)
						for (int i = 0; i < n; i++)
						{
							double x = -dReach + (i + 0.5) * 2 * dReach / n;
							double y = dReach - (j + 0.5) * 2 * dReach / n;
							double z = dReach - (k + 0.5) * 2 * dReach / n;
							writer.Write((ushort)Math.Min(65535, Density(x, y, z) * 1000));
						}
			}
		}

		private static XmlElement FirstChild(XmlElement root, string strName)
		{
			XmlNode node = root.SelectSingleNode(strName);
			if (node != null)
				foreach (XmlNode child in node.ChildNodes)
					if (child is XmlElement)
						return (XmlElement)child;
			throw new InvalidDataException("no " + strName);
		}

		private static string Required(XmlElement e, string strName)
		{
			if (!e.HasAttribute(strName) || e.GetAttribute(strName).Trim() == "")
				throw new InvalidDataException("no " + strName);
			return e.GetAttribute(strName);
		}

		private static double Number(XmlElement e, string strName, double dDefault)
		{
			if (!e.HasAttribute(strName))
				return dDefault;
			double d;
			if (!double.TryParse(e.GetAttribute(strName), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				throw new InvalidDataException(strName + " is no number");
			return d;
		}
	}
}
