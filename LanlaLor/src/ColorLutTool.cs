/*
 * Declares the LUT tool interface together with its three event interfaces, and maps construction
 * onto ColorLutToolClass.
 */
namespace LanlaLor {
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("AFB3D292-DFF5-4CA8-B072-4284D041542D")]
    [CoClass(typeof(ColorLutToolClass))]
    public interface ColorLutTool : IColorLUTToolIC, IColorLUTToolDispEvents_Event, IColorLUTToolEvents_Event, IColorLUTToolInternalDataChangedEvent_Event {
    }
}
