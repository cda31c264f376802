/*
 * Collects error messages, one string per AddError call.
 */
namespace XRayOfficeCore.GUI
{
    public interface ISplashError
    {
        void AddError(string strMessage);
    }
}
