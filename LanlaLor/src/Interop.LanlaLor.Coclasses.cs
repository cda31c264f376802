/*
 * Declares the managed views of the viewer's COM types. Each coclass interface gathers one or more
 * interfaces under a ComImport Guid and names its class in CoClass. C# code can therefore write
 * new ImgView() and get an ImgViewClass instance, typed by the interface, with every inherited
 * member reachable. The overlay, plot-data and source interfaces are dispatch-only, so calls on
 * them are bound late through IDispatch by name. The _Event interfaces are ComVisible(false) and
 * serve only as bases.
 */
namespace LanlaLor
{
    using System.Runtime.InteropServices;

    // The types that tlbimp generates from the viewer's type library and that the interop files of
    // this folder name but do not hold. Coclass interfaces carry their class's Guid, as AOIPainter.cs
    // does. The event interfaces have no members: the ComImport classes declare no events, the event
    // providers implement add_/remove_ as plain methods, and nothing subscribes to an event.

    [ComImport, Guid("C3954248-20FD-4AEE-A857-38F643972090"), CoClass(typeof(AOIConvertClass))]
    public interface AOIConvert : IAOIConvertIC
    {
    }

    /// <summary>
    /// Through the CoClass attribute, new AOIOverlay() creates an AOIOverlayClass. The interface
    /// adds no members of its own to IAOIOverlay.
    /// </summary>
    [ComImport, Guid("B39E0AF1-77CC-440F-985B-EEB128CAB509"), CoClass(typeof(AOIOverlayClass))]
    public interface AOIOverlay : IAOIOverlay
    {
    }

    [ComImport, Guid("2A030CBC-31C5-424D-AD16-324DED2A4D16"), CoClass(typeof(ContamListClass))]
    public interface ContamList : IContamListIC
    {
    }

    [ComImport, Guid("5FF655FE-AFDD-472A-8396-653C11082166"), CoClass(typeof(CrossOverlayClass))]
    public interface CrossOverlay : ICrossOverlay
    {
    }

    [ComImport, Guid("3D927769-807C-4F1E-ADD1-E326A3C41186"), CoClass(typeof(EllipseOverlayClass))]
    public interface EllipseOverlay : IEllipseOverlay
    {
    }

    [ComImport, Guid("ACFFA6C7-73B5-42F6-95DF-0C02B60986CD"), CoClass(typeof(GlobalImageFeaturesClass))]
    public interface GlobalImageFeatures : IGlobalImageFeatures
    {
    }

    /// <summary>
    /// Besides IImgViewIC, ImgView inherits both ImgView event interfaces. Being empty, they add no
    /// members and only let an ImgView reference stand where either event type is expected.
    /// </summary>
    [ComImport, Guid("C18755D0-10A5-4F9C-B453-D50E116137CA"), CoClass(typeof(ImgViewClass))]
    public interface ImgView : IImgViewIC, IImgViewDispEvents_Event, IImgViewEvents_Event
    {
    }

    [ComImport, Guid("D32CFEC2-6D22-4AAD-A57C-35322B40AC43"), CoClass(typeof(IncrementalStatistixClass))]
    public interface IncrementalStatistix : IIncrementalStatistix
    {
    }

    [ComImport, Guid("4F3CD20B-9597-4FE7-8205-DDED69F9FEA6"), CoClass(typeof(LabelImageFeaturesClass))]
    public interface LabelImageFeatures : ILabelImageFeatures
    {
    }

    [ComImport, Guid("03CC6A27-053E-4FE2-99EB-7354F1DF8E98"), CoClass(typeof(LineOverlayClass))]
    public interface LineOverlay : ILineOverlay
    {
    }

    /// <summary>
    /// ObjFinder joins IObjFinderIC and IObjFinderIC2, so one reference reaches the members of
    /// both. The interop layer queries the object for the interface that declares each member
    /// called.
    /// </summary>
    [ComImport, Guid("15C4003F-EFF4-4A48-9E88-85ED429877DE"), CoClass(typeof(ObjFinderClass))]
    public interface ObjFinder : IObjFinderIC, IObjFinderIC2
    {
    }

    [ComImport, Guid("BDDDD62D-5C96-4466-97D4-EE4D922D1F4E"), CoClass(typeof(ObjectWinClass))]
    public interface ObjectWin : IObjectWinIC, IObjectWinDispEvents_Event, IObjectWinEvents_Event
    {
    }

    [ComImport, Guid("FA83D667-0C73-4C12-BB28-9781B3972148"), CoClass(typeof(OverlayContainerClass))]
    public interface OverlayContainer : IOverlayContainer
    {
    }

    [ComImport, Guid("D055309C-F318-4F02-B634-8D79CBD2C5B2"), CoClass(typeof(PixelStatisticsClass))]
    public interface PixelStatistics : IPixelStatistics
    {
    }

    [ComImport, Guid("4ABB6E65-C2A4-4792-91D7-02E464CBE66C"), CoClass(typeof(PlotViewClass))]
    public interface PlotView : IPlotViewIC, IPlotViewDispEvents_Event, IPlotViewEvents_Event
    {
    }

    [ComImport, Guid("FE0E3187-6E98-4997-B093-B026C8B09E42"), CoClass(typeof(PolygonOverlayClass))]
    public interface PolygonOverlay : IPolygonOverlay
    {
    }

    [ComImport, Guid("2492888E-A0CA-48BA-A386-C707D587F1E9"), CoClass(typeof(ProfileCreationClass))]
    public interface ProfileCreation : IProfileCreationIC
    {
    }

    [ComImport, Guid("9A61BAB3-DBFE-4376-B135-27D6A72A91AA"), CoClass(typeof(ProfileIOClass))]
    public interface ProfileIO : IProfileIOIC
    {
    }

    /// <summary>
    /// ProfileOperations is the one coclass interface joining three bases. A ProfileOperations
    /// reference therefore reaches the IProfileOperationsIC, ISplineInterpolation and IMqtLevFit
    /// members without a cast.
    /// </summary>
    [ComImport, Guid("7422180D-6755-4361-B387-80B470F4B394"), CoClass(typeof(ProfileOperationsClass))]
    public interface ProfileOperations : IProfileOperationsIC, ISplineInterpolation, IMqtLevFit
    {
    }

    [ComImport, Guid("F256E6D7-8C14-4413-8D7C-F39DB8D29FDA"), CoClass(typeof(RectOverlayClass))]
    public interface RectOverlay : IRectOverlay
    {
    }

    /// <summary>
    /// STLView inherits a single event interface, the one whose provider passes cookie 0 to
    /// Release.
    /// </summary>
    [ComImport, Guid("90EFDD9F-A37B-4440-89CF-F56FA5F34E42"), CoClass(typeof(STLViewClass))]
    public interface STLView : ISTLView, ISTLViewEvents_Event
    {
    }

    [ComImport, Guid("B546B791-47E3-4D99-884A-8173BA998456"), CoClass(typeof(TemplateMatcherClass))]
    public interface TemplateMatcher : ITemplateMatcher
    {
    }

    [ComImport, Guid("93F995AB-112C-4602-A6F2-98699A91F1DF"), CoClass(typeof(TestImageGeneratorClass))]
    public interface TestImageGenerator : ITestImageGenerator
    {
    }

    [ComImport, Guid("6F1DD762-97FE-488A-8526-646EC38CF062"), CoClass(typeof(TextOverlayClass))]
    public interface TextOverlay : ITextOverlay
    {
    }

    [ComImport, Guid("A8BBC042-B0BE-46AB-83B6-AC2A360A930B"), CoClass(typeof(XMLParserClass))]
    public interface XMLParser : IXMLParser
    {
    }

    // Overlay interfaces: the overlay classes declare only Clone, which comes from ICloneable.
    [ComImport, Guid("4E1B1F5C-2A5B-4C1E-9F0D-6C3B2A1D7E01"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IOverlay
    {
    }

    [ComImport, Guid("4E1B1F5C-2A5B-4C1E-9F0D-6C3B2A1D7E02"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISimpleOverlay
    {
    }

    [ComImport, Guid("4E1B1F5C-2A5B-4C1E-9F0D-6C3B2A1D7E03"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IRectOverlay
    {
    }

    [ComImport, Guid("4E1B1F5C-2A5B-4C1E-9F0D-6C3B2A1D7E04"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITextOverlay
    {
    }

    [ComImport, Guid("4E1B1F5C-2A5B-4C1E-9F0D-6C3B2A1D7E05"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAOIOverlay
    {
    }

    [ComImport, Guid("4E1B1F5C-2A5B-4C1E-9F0D-6C3B2A1D7E06"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ICrossOverlay
    {
    }

    [ComImport, Guid("4E1B1F5C-2A5B-4C1E-9F0D-6C3B2A1D7E07"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IEllipseOverlay
    {
    }

    [ComImport, Guid("4E1B1F5C-2A5B-4C1E-9F0D-6C3B2A1D7E08"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ILineOverlay
    {
    }

    /// <summary>Plot data handed to PlotView.AddPlot and SetPlot.</summary>
    [ComImport, Guid("4E1B1F5C-2A5B-4C1E-9F0D-6C3B2A1D7E09"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PlotData
    {
    }

    /// <summary>Source dispinterface of STLView; its sink and provider have no methods.</summary>
    [ComImport, Guid("4E1B1F5C-2A5B-4C1E-9F0D-6C3B2A1D7E0A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISTLViewEvents
    {
    }

    /// <summary>
    /// These are plain managed interfaces with no ComImport or Guid, so the runtime never queries a
    /// COM object for them. A coclass interface that inherits one gains only its type, not a COM
    /// interface.
    /// </summary>
    [ComVisible(false)] public interface IImgViewDispEvents_Event { }
    [ComVisible(false)] public interface IImgViewEvents_Event { }
    [ComVisible(false)] public interface IObjectWinDispEvents_Event { }
    [ComVisible(false)] public interface IObjectWinEvents_Event { }
    [ComVisible(false)] public interface IPlotViewDispEvents_Event { }
    [ComVisible(false)] public interface IPlotViewEvents_Event { }
    [ComVisible(false)] public interface IColorLUTToolDispEvents_Event { }
    [ComVisible(false)] public interface IColorLUTToolEvents_Event { }
    [ComVisible(false)] public interface IColorLUTToolInternalDataChangedEvent_Event { }
    [ComVisible(false)] public interface ISTLViewEvents_Event { }
}

namespace IMAGECOMLib
{
    using System.Runtime.InteropServices;

    /// <summary>An RGBA image of the IMAGECOM type library, the overlay that ImgView.AddAOIOverlay takes.</summary>
    [ComImport, Guid("4E1B1F5C-2A5B-4C1E-9F0D-6C3B2A1D7E0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface RgbaAOI
    {
    }
}
