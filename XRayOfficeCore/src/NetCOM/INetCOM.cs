/*
 * Pairs a settable untyped object with a settable ComObjectData value.
 */
namespace XRayOfficeCore.NetCOM
{
	public interface INetCOM
	{
		object COMObj{get;set;}

		ComObjectData ComObjectData{get;set;}
	}
}
