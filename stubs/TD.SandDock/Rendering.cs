// Stand-in for the commercial TD.SandDock docking library, which cannot be had. The stand-in draws
// with the system colours only, so a renderer is merely accepted and kept.
namespace TD.SandDock.Rendering
{
	/// <summary>
	/// Base type of the renderers that SandDockManager.Renderer takes.
	/// </summary>
	public abstract class RendererBase
	{
	}

	public class Office2003Renderer : RendererBase
	{
	}
}
