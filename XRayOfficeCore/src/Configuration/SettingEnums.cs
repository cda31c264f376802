/*
 * Int-backed enums, among them the editor a setting offers: none, a file browser or a folder
 * browser.
 */
using System.Windows.Forms;
using System.Drawing.Design;

namespace XRayOfficeCore.Configuration
{
    public enum TestEnum : int
    {
        hallo = 0,
        welt = 1,
        duda = 2
    }

    public enum SettingEditor : int
    {
        None = 0,
        FileBrowser = 1,
        FolderBrowser = 2
    }
}
