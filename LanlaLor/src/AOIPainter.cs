/*
 * Declares the COM interface whose construction the CoClass attribute redirects to
 * AOIPainterClass.
 */
namespace LanlaLor {
    using System.Runtime.InteropServices;

    [ComImport()]
    [Guid("1B8E39BF-9793-4389-9ACD-D2763978BD5B")]
    [CoClass(typeof(AOIPainterClass))]
    public interface AOIPainter : IAOIPainter {
    }
}
