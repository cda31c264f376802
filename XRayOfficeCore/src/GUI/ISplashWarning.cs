/*
 * Collects warning messages, one string per AddWarning call.
 */
namespace XRayOfficeCore.GUI
{
    public interface ISplashWarning
    {
        void AddWarning(string strMessage);
    }
}
