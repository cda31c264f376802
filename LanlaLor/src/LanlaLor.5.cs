/*
 * Declares managed bindings for the COM classes and enumerations of the LanlaLor library. The
 * classes cover statistics accumulators, label-image features, object finding, overlays and an
 * object window. Each ComImport class carries a CLSID in its Guid attribute, so constructing it
 * with new asks COM to create that object, and a class that is not registered raises a
 * COMException at that point. No method has a body: the runtime forwards each call to the matching
 * slot of the COM object, and a failing HRESULT reaches the caller as an exception rather than a
 * return code. The enumerations hold fixed integers, and OWCursor is the one a call in this file
 * takes.
 */
namespace LanlaLor {
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated for this type. Callers
    /// therefore work through IIncrementalStatistix or IncrementalStatistix, and both reach the
    /// same COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D32CFEC2-6D22-4AAD-A57C-35322B40AC43")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class IncrementalStatistixClass : IIncrementalStatistix, IncrementalStatistix {
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its only effect is on state inside the COM
        /// object. DispId 1 is how late-bound callers find this member through IDispatch, so the
        /// number must match the server and not be changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Reset();
        
        /// <summary>
        /// dInValue is sent by value and marked In only, so nothing flows back to the caller. Any
        /// effect of repeated calls lives in the COM object between calls, which makes the order
        /// and count of calls on one instance what matters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void AddValue([System.Runtime.InteropServices.InAttribute()] double dInValue);
    }
    
    /// <summary>
    /// An enum converts to and from int without any check. A code outside these members, for
    /// example 7 or 20, still casts to IsarV5DefectType and prints as the bare number, so a switch
    /// over these values needs a default branch.
    /// </summary>
    public enum IsarV5DefectType {
        
        /// <summary>
        /// Zero is the default value of any enum, so an unassigned IsarV5DefectType field reads as
        /// IV5_NO_DEFECT.
        /// </summary>
        IV5_NO_DEFECT = 0,
        
        IV5_DEFECT_SINGLEVOID = 1,
        
        IV5_DEFECT_PORENEST = 2,
        
        IV5_DEFECT_FORMAT = 3,
        
        IV5_DEFECT_SUBCORE = 4,
        
        IV5_DEFECT_BIGHOLE = 5,
        
        IV5_DEFECT_OXIDE = 6,
        
        IV5_DEFECT_CORE = 10,
        
        IV5_DEFECT_HALO = 11,
        
        IV5_DEFECT_EXCLUDED = 12,
        
        IV5_DEFECT_SEAMGRAD = 13,
        
        /// <summary>
        /// 50 and 51 form a block apart from 0 to 6 and 10 to 13. Enum.IsDefined returns false for
        /// values in the gaps, such as 8, 14 or 49, which gives a simple way to spot unknown codes.
        /// </summary>
        IV5_DEFECT_MTU_PORE = 50,
        
        IV5_DEFECT_MTU_INCLUSION = 51,
    }
    
    /// <summary>
    /// The AOI arguments of these methods are handed over as IDispatch pointers. The get_ accessors
    /// take only an index and no image, so what they return can only come from state the COM object
    /// already holds on this instance.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("4F3CD20B-9597-4FE7-8205-DDED69F9FEA6")]
    public class LabelImageFeaturesClass : ILabelImageFeatures, LabelImageFeatures {
        
        /// <summary>
        /// pdCenterX, pdCenterY and pdRadius are In/Out refs. C# requires them to be assigned
        /// before the call, their current values are sent to the server, and whatever the server
        /// writes replaces them on return. Example: with double cx = 0, cy = 0, r = 0 passed as ref
        /// cx, ref cy, ref r, the three variables hold the server's values afterwards. The label is
        /// chosen by a double, dLabel, not an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void MinimumCoveringCircle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pLabelAOI, [System.Runtime.InteropServices.InAttribute()] double dLabel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double pdCenterX, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double pdCenterY, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref double pdRadius);
        
        /// <summary>
        /// plStartX, plStartY and plClosed come back through In/Out int refs. pChainCode is passed
        /// In only as IDispatch, so the reference itself cannot be replaced. Any chain data can
        /// reach the caller only through the object the caller already holds. plClosed is an int,
        /// so test it against zero rather than against 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void ChainCode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pLabelAOI, [System.Runtime.InteropServices.InAttribute()] double dLabel, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int plStartX, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int plStartY, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int plClosed, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pChainCode);
        
        /// <summary>
        /// Takes the label AOI and the original AOI together. The returned int is the server's
        /// retval value, not the HRESULT; a failing HRESULT is thrown as an exception before any
        /// int is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Analyse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pLabelAOI, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pOrigAOI);
        
        /// <summary>
        /// The SpecialName attribute and the get_ prefix mark this as the accessor of an indexed
        /// property exposed as a plain method, with lIndex selecting the entry. If the server
        /// rejects an index with a failing HRESULT, the caller sees an exception, not a special
        /// value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern double get_CenterY([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Follows the same indexed-accessor pattern as get_CenterY. get_Mean, get_Deviation,
        /// get_MinGreyvalue and get_MaxGreyvalue return double, while the MinX, MinY, MaxX, MaxY
        /// and Pixels accessors return int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern double get_Mean([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern double get_Deviation([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// get_MinGreyvalue and get_MaxGreyvalue are separate COM calls. Reading both for many
        /// indices costs two round trips per index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern double get_MinGreyvalue([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern double get_MaxGreyvalue([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// The MinX, MinY, MaxX and MaxY accessors return whole numbers as int, unlike get_CenterY,
        /// which returns a double for the same index type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern int get_MinX([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern int get_MinY([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern int get_MaxX([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern int get_MaxY([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Returns int. Summing it over many indices in managed code can exceed int.MaxValue
        /// (2147483647), so accumulate into a long.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern int get_Pixels([System.Runtime.InteropServices.InAttribute()] int lIndex);
    }
    
    /// <summary>
    /// Only Clone is declared on this class. The implemented interfaces ILineOverlay and
    /// LineOverlay are served by the same underlying COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("03CC6A27-053E-4FE2-99EB-7354F1DF8E98")]
    public class LineOverlayClass : ILineOverlay, LineOverlay, ICloneable {
        
        /// <summary>
        /// The copy comes back through an out parameter marshalled as IUnknown rather than as a
        /// return value, so the caller receives a plain object. Casting it to an interface performs
        /// a COM QueryInterface, and that cast throws InvalidCastException if the copy lacks the
        /// interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppClone);
    }
    
    /// <summary>
    /// Values 0 to 4 are contiguous. A cast such as (LineStyle)5 is still accepted at run time,
    /// even though no member has that value.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9EA74C0E-3015-41E0-9EAF-141B1C129858")]
    public enum LineStyle {
        
        LS_SOLID = 0,
        
        LS_DASH = 1,
        
        LS_DOT = 2,
        
        LS_DASHDOT = 3,
        
        LS_DASHDOTDOT = 4,
    }
    
    /// <summary>
    /// Holds cursor identifiers that SetCursor passes on as raw integers. The values fall in two
    /// ranges, 218 to 231 and 32512 to 32648, with 32647 unused. Renumbering a member changes the
    /// number the server receives.
    /// </summary>
    public enum OWCursor {
        
        /// <summary>
        /// OWC_NONE is zero and therefore the default of an unassigned OWCursor.
        /// </summary>
        OWC_NONE = 0,
        
        OWC_FILL = 218,
        
        OWC_PEN = 219,
        
        OWC_DRAW_COLOR = 220,
        
        OWC_MOVE_COLOR = 221,
        
        OWC_ERASE_COLOR = 222,
        
        OWC_UNFILL = 223,
        
        OWC_ERASE = 224,
        
        OWC_DRAGMOVE = 225,
        
        OWC_4WAY = 226,
        
        OWC_POLYGONTRACKER = 227,
        
        OWC_LUTMODIFICATION = 228,
        
        OWC_CURSORMOVEYTOPOS = 229,
        
        OWC_CURSORMOVETOP = 230,
        
        OWC_CURSORMOVEBOTTOM = 231,
        
        OWC_ARROW = 32512,
        
        OWC_IBEAM = 32513,
        
        OWC_WAIT = 32514,
        
        OWC_CROSS = 32515,
        
        OWC_UPARROW = 32516,
        
        OWC_SIZE = 32640,
        
        OWC_ICON = 32641,
        
        OWC_SIZENWSE = 32642,
        
        OWC_SIZENESW = 32643,
        
        OWC_SIZEWE = 32644,
        
        OWC_SIZENS = 32645,
        
        OWC_SIZEALL = 32646,
        
        OWC_NO = 32648,
    }
    
    /// <summary>
    /// Implements two finder interfaces side by side. FindCompleteObjects, GetNextObject, Reset and
    /// the XY variants are public and callable on a class reference. The configuration properties
    /// and a second Reset are explicit IObjFinderIC2 implementations, so they are reachable only
    /// after a cast to IObjFinderIC2.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("15C4003F-EFF4-4A48-9E88-85ED429877DE")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ObjFinderClass : IObjFinderIC, ObjFinder, IObjFinderIC2 {
        
        /// <summary>
        /// Takes the input AOI as IDispatch and returns an int. GetNextObject and GetNextObjectXY
        /// take no AOI, so anything they yield can only come from state held by this COM instance,
        /// and they must be called on the same object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int FindCompleteObjects([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object InAoi);
        
        /// <summary>
        /// offsetEnd is a pure out value, so the caller need not initialise it. The method has no
        /// input, so successive calls can differ only through the COM object's internal state. A
        /// null return is marshalled as a null reference, so check the result before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetNextObject(out int offsetEnd);
        
        /// <summary>
        /// This public Reset and the explicit IObjFinderIC2.Reset below are separate declarations.
        /// A call through an ObjFinderClass reference reaches this one, while a call through an
        /// IObjFinderIC2 reference reaches the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void Reset();
        
        /// <summary>
        /// Has the same input and return shape as FindCompleteObjects, but carries no DispId
        /// attribute of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int FindCompleteObjectsXY([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object InAoi);
        
        /// <summary>
        /// Both offsetEnd and offsetRight are pure out ints. They are overwritten on return
        /// whatever the caller had set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object GetNextObjectXY(out int offsetEnd, out int offsetRight);

        /// <summary>
        /// Only a getter is declared, so assigning HasCompleteObject does not compile, even through
        /// an IObjFinderIC2 cast.
        /// </summary>
        extern int LanlaLor.IObjFinderIC2.HasCompleteObject {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Settable only through the interface, for example ((IObjFinderIC2)finder).MaxLines = 100.
        /// The setter's value is marshalled In only.
        /// </summary>
        extern int LanlaLor.IObjFinderIC2.MaxLines {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param : System.Runtime.InteropServices.InAttribute()]
            set;
        }

        extern int LanlaLor.IObjFinderIC2.ObjMinWidth {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param : System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// ObjMinWidth and ObjMinHeight are independent properties, and each get or set is a
        /// separate COM call.
        /// </summary>
        extern int LanlaLor.IObjFinderIC2.ObjMinHeight {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param : System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The threshold is an int, so fractional values cannot be expressed through this property.
        /// </summary>
        extern int LanlaLor.IObjFinderIC2.ObjectThreshold {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param : System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// xLeft and xRight keep the lower-case spelling the interface declares. C# member lookup
        /// is case-sensitive, so XLeft would not resolve.
        /// </summary>
        extern int LanlaLor.IObjFinderIC2.xLeft {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param : System.Runtime.InteropServices.InAttribute()]
            set;
        }

        extern int LanlaLor.IObjFinderIC2.xRight {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param : System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Reached only through an IObjFinderIC2 reference. An ObjFinderClass reference calls the
        /// public Reset instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void LanlaLor.IObjFinderIC2.Reset();
    }
    
    /// <summary>
    /// ComSourceInterfaces lists IObjectWinDispEvents and IObjectWinEvents, separated by NUL
    /// characters and ended by a double NUL, as the attribute's string format requires.
    /// Implementing the matching _Event interfaces lets managed code subscribe with +=, and the
    /// runtime then connects to the COM object's connection point.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("BDDDD62D-5C96-4466-97D4-EE4D922D1F4E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("LanlaLor.IObjectWinDispEvents\0LanlaLor.IObjectWinEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ObjectWinClass : IObjectWinIC, ObjectWin, IObjectWinDispEvents_Event, IObjectWinEvents_Event {
        
        /// <summary>
        /// All five arguments are plain ints passed by value, so nothing returns through this call.
        /// The fourth parameter is named dy_. GetClientRect is the call here that reads values
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void SetWindowPos([System.Runtime.InteropServices.InAttribute()] int x_, [System.Runtime.InteropServices.InAttribute()] int y_, [System.Runtime.InteropServices.InAttribute()] int cx_, [System.Runtime.InteropServices.InAttribute()] int dy_, [System.Runtime.InteropServices.InAttribute()] int ulFlag_);
        
        /// <summary>
        /// The parent window handle is passed as a 32-bit int. The caption is marshalled as a BSTR,
        /// and a null string becomes a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void Create([System.Runtime.InteropServices.InAttribute()] int hParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string caption);
        
        /// <summary>
        /// pUnk_ is marshalled as IUnknown. DisConnect takes no argument, so it can act only on
        /// whatever connection this instance already holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void Connect2ViewProvider([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pUnk_);
        
        /// <summary>
        /// lRemove_ and lAdd_ are both plain ints, so the compiler cannot catch the two being
        /// swapped at a call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void ModifyStyle([System.Runtime.InteropServices.InAttribute()] int lRemove_, [System.Runtime.InteropServices.InAttribute()] int lAdd_, [System.Runtime.InteropServices.InAttribute()] int lFlags_);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void SelectStockStyle([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsStyle_);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void SetScrollSize([System.Runtime.InteropServices.InAttribute()] int iSizeX_, [System.Runtime.InteropServices.InAttribute()] int SizeY_);
        
        /// <summary>
        /// pX_ and pY_ are In/Out refs, so both variables must be assigned before the call even
        /// though the server's values replace them. SetScrollPos takes the same pair by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void GetScrollPos([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int pX_, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int pY_);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void DisConnect();
        
        /// <summary>
        /// cx_ is a short. An int above 32767 must be cast and then wraps: for example,
        /// (short)40000 becomes -25536.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void AddPartInStatusBar([System.Runtime.InteropServices.InAttribute()] short cx_);
        
        /// <summary>
        /// Takes the text as a BSTR and the part index as an int. The index is not checked on the
        /// managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void SetStatusText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string str_, [System.Runtime.InteropServices.InAttribute()] int iPart_);
        
        /// <summary>
        /// bDelAll_ is an int flag rather than a bool, so pass 0 or a non-zero value explicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void DelPartInStatusBar([System.Runtime.InteropServices.InAttribute()] int bDelAll_);
        
        /// <summary>
        /// uMsg, wParam and lParam are all 32-bit ints. A value wider than 32 bits cannot pass
        /// through this call without truncation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void SendMessage([System.Runtime.InteropServices.InAttribute()] int uMsg, [System.Runtime.InteropServices.InAttribute()] int wParam, [System.Runtime.InteropServices.InAttribute()] int lParam);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void Activate([System.Runtime.InteropServices.InAttribute()] int bActive);
        
        /// <summary>
        /// bChecked_ and bEnabled_ are ints, not bools. EnableMenuItem and SetCheckMenuItem take an
        /// ID_ of the same int type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void InsertMenuItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name_, [System.Runtime.InteropServices.InAttribute()] int ID_, [System.Runtime.InteropServices.InAttribute()] int bChecked_, [System.Runtime.InteropServices.InAttribute()] int bEnabled_);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void EnableMenuItem([System.Runtime.InteropServices.InAttribute()] int ID_, [System.Runtime.InteropServices.InAttribute()] int bEnable_);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern void SetCheckMenuItem([System.Runtime.InteropServices.InAttribute()] int ID_, [System.Runtime.InteropServices.InAttribute()] int bChecked_);
        
        /// <summary>
        /// nCmdShow is passed to the server unchanged as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern void ShowWindow([System.Runtime.InteropServices.InAttribute()] int nCmdShow);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern void SetScrollPos([System.Runtime.InteropServices.InAttribute()] int pX_, [System.Runtime.InteropServices.InAttribute()] int pY_);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern void DestroyMenu();
        
        /// <summary>
        /// Returns an int rather than a bool, so test for non-zero instead of comparing with 1.
        /// IsVScrollVisible and IsWindowVisible follow the same rule.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern int IsHScrollVisible();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern int IsVScrollVisible();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern void SetWindowText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCaption);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern int IsWindowVisible();
        
        /// <summary>
        /// The OWCursor value is marshalled as its underlying int. A value cast from an arbitrary
        /// int is passed through without any check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern void SetCursor([System.Runtime.InteropServices.InAttribute()] OWCursor lCursorID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern void SetCapture();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern void ReleaseCapture();
        
        /// <summary>
        /// Takes no arguments, so any area it uses must come from state held by the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern void ClipCursor();
        
        /// <summary>
        /// The status bar window handle is passed as a 32-bit int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern void SetStatusBar([System.Runtime.InteropServices.InAttribute()] int lStatusBarHWND);
        
        /// <summary>
        /// Unlike InsertMenuItem, these int arguments carry no In attribute. For by-value ints this
        /// makes no difference to marshalling. lPos is the extra fifth argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern void InsertMenuItemAtPos([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name_, int ID_, int bChecked_, int bEnabled_, int lPos);
        
        /// <summary>
        /// The returned BSTR is converted to a managed string, and the marshaller frees the native
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetStockStyle();
        
        /// <summary>
        /// The four plain ref ints are copied in both directions by default. The marshalling
        /// therefore matches the explicit In/Out refs in GetScrollPos, and the variables must be
        /// assigned before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern void GetClientRect(ref int plLeft, ref int plTop, ref int plRight, ref int plBottom);
    }
    
    /// <summary>
    /// The large DispIds on these members come from the type library. Late-bound callers look
    /// members up by these exact numbers, so they must stay unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("FA83D667-0C73-4C12-BB28-9781B3972148")]
    public class OverlayContainerClass : IOverlayContainer, OverlayContainer, ICloneable {
        
        /// <summary>
        /// pOverlay is marshalled as its COM interface. An imported overlay passes its own pointer,
        /// and a managed IOverlay implementation is wrapped for COM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IOverlay pOverlay);
        
        /// <summary>
        /// By default, a bool returned from a COM call is marshalled as VARIANT_BOOL, where any
        /// non-zero value reads as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        public virtual extern bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IOverlay pOverlay);
        
        /// <summary>
        /// Removes by position and returns nothing. Only the server's HRESULT signals a problem,
        /// and it arrives as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] int lIndex);
        
        /// <summary>
        /// Removes by reference and returns a bool, unlike Remove, which reports nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        public virtual extern bool RemoveByRef([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IOverlay pOverlay);
        
        /// <summary>
        /// Takes no arguments, so the whole effect is on the container's contents held by the COM
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// Returns the copy through an out IUnknown, as in LineOverlayClass, so cast the result to
        /// the interface you need.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clone([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppClone);
    }
    
    /// <summary>
    /// Values 0 to 8 are contiguous. The default 0 is OT_OVERLAY.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D6BCA52F-6478-4776-BE92-1CAA9D77B0B7")]
    public enum OverlayType {
        
        OT_OVERLAY = 0,
        
        OT_AOIOVERLAY = 1,
        
        OT_SIMPLEOVERLAY = 2,
        
        OT_TEXTOVERLAY = 3,
        
        OT_CROSSOVERLAY = 4,
        
        OT_ELLIPSEOVERLAY = 5,
        
        OT_LINEOVERLAY = 6,
        
        OT_POLYGONOVERLAY = 7,
        
        OT_RECTOVERLAY = 8,
    }
    
    /// <summary>
    /// Both PVLineStyle and LineStyle use 0 and 1 under different names. C# has no implicit
    /// conversion between enums, and an explicit cast keeps the number, not the name.
    /// </summary>
    public enum PVLineStyle {
        
        PV_LINE = 0,
        
        PV_CROSS = 1,
        
        PV_DOTS = 2,
    }
    
    /// <summary>
    /// Declares only Reset and AddAOI. Both return nothing, so any result stays in the COM object
    /// until it is read through other members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("D055309C-F318-4F02-B634-8D79CBD2C5B2")]
    public class PixelStatisticsClass : IPixelStatistics, PixelStatistics {
        
        /// <summary>
        /// Takes no arguments and acts only on the state held by this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void Reset();
        
        /// <summary>
        /// The AOI is handed over as an IDispatch pointer and marked In only, so the server cannot
        /// replace the caller's reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void AddAOI([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInDispAOI);
    }
}
