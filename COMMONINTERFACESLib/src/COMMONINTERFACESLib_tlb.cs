/*
 * Declares managed views of COM interfaces and enums for filter and collimator hardware units,
 * their absorber materials, string-keyed data objects and a message box. The runtime binds each
 * [ComImport] interface to a native object by its Guid. Early-bound calls go through the object's
 * vtable in declaration order. Late-bound calls on the dual interfaces go through IDispatch by
 * DispId. Filter units hand out IFilterAbsorberMaterial objects by filter ID, and each material
 * holds IFilterAbsorber entries keyed by module and absorber ID. The *Def interfaces load a unit's
 * definition from a registry path, and the enums carry fixed numbers shared with the native side.
 */
namespace COMMONINTERFACESLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// IData derives from IUnknown only, with no IDispatch, so it can be reached only by vtable
    /// calls. Each method's slot is fixed by its place in this declaration, so reordering or
    /// inserting a member shifts every later slot and calls the wrong native function.
    /// </summary>
    [Guid("70962532-7328-4E7D-BA61-1C888F64F679")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IData
    {
        
        /// <summary>
        /// PreserveSig is not set, so the runtime checks the native HRESULT and throws a failure
        /// code as an exception. The managed return value stands for the [out, retval] parameter,
        /// and void means there is none. The string crosses as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setValue([In()] [MarshalAs(UnmanagedType.BStr)] string value);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getValue();
    }
    
    /// <summary>
    /// IComposite is another IUnknown-only interface, and its member order is equally binding. Its
    /// values are themselves IComposite, so one object can hold a tree of string-keyed nodes, with
    /// getKey(index) and getSize offering positional access beside the keyed getValue.
    /// </summary>
    [Guid("CD6C97FF-4EC4-450D-BC4A-F5B33B6CBBC6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport()]
    public interface IComposite
    {
        
        /// <summary>
        /// The value crosses as a COM interface pointer, so the callee receives a reference to the
        /// caller's object, not a copy of its contents.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setValue([In()] [MarshalAs(UnmanagedType.BStr)] string key, [In()] [MarshalAs(UnmanagedType.Interface)] IComposite value);
        
        /// <summary>
        /// A null interface pointer from the native side comes back as null, so a caller must check
        /// the result before using it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IComposite getValue([In()] [MarshalAs(UnmanagedType.BStr)] string key);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getKey([In()] long index);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        long getSize();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getType();
    }
    
    /// <summary>
    /// This interface has no InterfaceType attribute, so with ComImport it is treated as dual.
    /// Early-bound calls use vtable slots after the IDispatch methods, and late-bound callers use
    /// the DispIds, so both the order and the DispIds must match the native type. FNonExtensible
    /// means its IDispatch exposes only these members.
    /// </summary>
    [Guid("D684BD36-0CE2-46de-8CA4-940FC9CB260B")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IFilterAbsorber
    {
        /// <summary>
        /// The getter and setter share DispId 1, so COM sees them as the property-get and
        /// property-put of one property.
        /// </summary>
        [DispId(1)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A C# float is a 4-byte single, so the native property must use the same width.
        /// </summary>
        [DispId(2)]
        float Thickness
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// The explicit numbers are what crosses to native code, for example in
    /// ICollimatorUnitDef.CreateFromRegistry. NOT_SET is 0, so it is also
    /// default(HardwareLocation).
    /// </summary>
    public enum HardwareLocation
    {
        
        NOT_SET = 0,
        
        DETECTOR = 1,
        
        SOURCE = 2,
    }
    
    /// <summary>
    /// Dual and non-extensible like IFilterAbsorber, so vtable order and DispIds must both match
    /// the native type.
    /// </summary>
    [ComImport()]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("69E9E3E9-6CED-4a15-9A12-041EE182184C")]
    public interface IFilterAbsorberMaterial
    {
        /// <summary>
        /// ID and InsetCount can be read and written, while AbsorberInAllCount below is read-only.
        /// </summary>
        [DispId(1)]
        int ID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        int InsetCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        [DispId(3)]
        int AbsorberInAllCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        /// <summary>
        /// IndexerName gives this indexer the name AbsorberInOneCount. In C# it reads as
        /// material[insetNumber], while COM sees a read-only parameterized property at DispId 4.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("AbsorberInOneCount")]
        [DispId(4)]
        int this[[In()] int lInsetNumber]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        
        /// <summary>
        /// get_Absorber and set_Absorber share DispId 5, so a late-bound caller sees them as the
        /// get and put of one property indexed by module ID and then absorber ID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFilterAbsorber get_Absorber([In()] int lModuleID, [In()] int lAbsorberID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        void set_Absorber([In()] int lModuleID, [In()] int lAbsorberID, [In()] [MarshalAs(UnmanagedType.Interface)] IFilterAbsorber pVal);
        
        /// <summary>
        /// AddAbsorber has its own DispId 6 and takes only a module ID. The absorber is passed as
        /// an interface pointer, so the callee receives the caller's object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        void AddAbsorber([In()] int lModuleID, [MarshalAs(UnmanagedType.Interface)] IFilterAbsorber newVal);
        
        /// <summary>
        /// The native BSTR is converted to a managed string, and the marshaler frees the native
        /// copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAbsorberMaterialAsString();
    }
    
    /// <summary>
    /// These numbers are what UnitType on ICollimatorUnit and IFilterUnit reports. A native value
    /// with no matching name still converts to this type: 11 reads as (HardwareType)11 and fails
    /// any switch over the named cases.
    /// </summary>
    public enum HardwareType
    {
        
        HARDWARE_UNIT_NOT_SET = 0,
        
        FILTER_UNI_CIRCLE_UNIT = 1,
        
        FILTER_BI_CIRCLE_UNIT = 2,
        
        FILTER_ONE_REGISTER_UNIT = 3,
        
        FILTER_TWO_REGISTER_UNIT = 4,
        
        COLLIMATOR_SOURCE_1_AXIS = 5,
        
        COLLIMATOR_DETECTOR_1_AXIS = 6,
        
        COLLIMATOR_SOURCE_2_AXIS = 7,
        
        COLLIMATOR_DETECTOR_2_AXIS = 8,
        
        COLLIMATOR_SOURCE_4_AXIS = 9,
        
        COLLIMATOR_DETECTOR_4_AXIS = 10,
    }
    
    /// <summary>
    /// Dual collimator interface. Because PreserveSig is off, each int return is the native [out,
    /// retval] value, not an HRESULT, and failures are thrown as exceptions.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("BB4784F0-397C-4fa6-B793-1BE6F4D33D6B")]
    [ComImport()]
    public interface ICollimatorUnit
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        int GoToMINPos([In()] int lAxisID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        int GoToMAXPos([In()] int lAxisID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        int GoToPosX([In()] int lAxisID, [In()] int lPositionX);
        
        /// <summary>
        /// pManipulatorSystem is marshaled as an IDispatch pointer, so the object passed must
        /// support IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        int Init([In()] [MarshalAs(UnmanagedType.IDispatch)] object pManipulatorSystem);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        int DeInit();
        
        /// <summary>
        /// IsBusy hands back two values: plBusy through the out parameter and a separate int
        /// through the retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        int IsBusy(out int plBusy);
        
        /// <summary>
        /// This member has DispId 14 but sits before the DispId 10 to 13 members. Vtable slots
        /// follow declaration order, not DispId, so this position must stay as it is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(14)]
        int GetAxisSpecFromID([In()] int lAxisID);
        
        /// <summary>
        /// IndexerName gives this indexer the name Velocity, so C# writes unit[axisId] for the COM
        /// property with get and put at DispId 10.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Velocity")]
        [DispId(10)]
        int this[[In()] int lAxisID]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In()]
            set;
        }
        
        [DispId(11)]
        HardwareType UnitType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }
        
        [DispId(12)]
        int AxisCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
        }
        
        /// <summary>
        /// The current position is read per axis through a method, not through a property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(13)]
        int get_CurrentPosition([In()] int lAxisID);
    }
    
    /// <summary>
    /// CreateFromRegistry takes a registry path and a HardwareLocation, and returns its int result
    /// as the retval.
    /// </summary>
    [Guid("FAB49B57-4EA4-45FD-ABCF-C42A62C68534")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface ICollimatorUnitDef
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        int CreateFromRegistry([In()] [MarshalAs(UnmanagedType.BStr)] string strPath, [In()] HardwareLocation eHardwareLocation);
    }
    
    /// <summary>
    /// Dual filter-unit interface. StepTo and StepToAbsorber return void, so a failure there shows
    /// up only as a thrown exception.
    /// </summary>
    [Guid("B22F1E53-8C07-4da9-935D-45B2A36ADD79")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IFilterUnit
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        int StepNextForward();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        int StepNextBackward();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        void StepTo([In()] int lFilterID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        void StepToAbsorber([In()] [MarshalAs(UnmanagedType.Interface)] IFilterAbsorberMaterial pAbsorberMaterial);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        int Init([In()] [MarshalAs(UnmanagedType.IDispatch)] object pManipulatorSystem);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        int DeInit();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(7)]
        int IsBusy(out int plBusy);
        
        /// <summary>
        /// A read-only indexer named FilterAbsorber that returns the material for a filter ID as an
        /// interface pointer, or null if the native side returns none.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("FilterAbsorber")]
        [DispId(8)]
        IFilterAbsorberMaterial this[[In()] int lFilterID]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(9)]
        int AbsorberCount
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
        }
        
        /// <summary>
        /// get_Velocity and set_Velocity share DispId 10 like ICollimatorUnit's Velocity indexer.
        /// Here they are declared as two methods, so C# callers call them directly instead of using
        /// an indexer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10)]
        int get_Velocity([In()] int lAxisID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(10)]
        void set_Velocity([In()] int lAxisID, [In()] int pVal);
        
        [DispId(11)]
        HardwareType UnitType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }
    }
    
    /// <summary>
    /// This FilterAbsorber indexer is write-only, whereas IFilterUnit's indexer of the same name is
    /// read-only. The two interfaces use different DispIds for it: 3 here and 8 there.
    /// </summary>
    [Guid("A84B9F43-0445-4739-AEB7-C667BAF65267")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IFilterUnitDef
    {
        /// <summary>
        /// RemoveAbsorberAt removes by filter ID, while RemoveAbsorber takes the material object
        /// itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        void RemoveAbsorberAt([In()] int lFilterID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(2)]
        void RemoveAbsorber([In()] [MarshalAs(UnmanagedType.Interface)] IFilterAbsorberMaterial pAbsorberMaterial);
        
        [System.Runtime.CompilerServices.IndexerNameAttribute("FilterAbsorber")]
        [DispId(3)]
        IFilterAbsorberMaterial this[[In()] int lFilterID]
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(4)]
        int CreateFromRegistry([In()] [MarshalAs(UnmanagedType.BStr)] string strPath);
        
        /// <summary>
        /// UnitOffset and ModuleDelta are plain int get/put properties at DispIds 5 and 6.
        /// </summary>
        [DispId(5)]
        int UnitOffset
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In()]
            set;
        }
        
        [DispId(6)]
        int ModuleDelta
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In()]
            set;
        }
    }
    
    /// <summary>
    /// UNKNOWN_CHANGE is -1, so 0 is a real value. default(ChangeSpec) is KV_FEEDBACK_CHANGED, not
    /// UNKNOWN_CHANGE.
    /// </summary>
    public enum ChangeSpec
    {
        
        UNKNOWN_CHANGE = -1,
        
        KV_FEEDBACK_CHANGED = 0,
        
        UA_FEEDBACK_CHANGED = 1,
        
        POWER_CHANGED = 2,
        
        FOCUS_CHANGED = 3,
        
        EXPOSURE_CTRL_CHANGED = 4,
        
        ISOWATT_CTRL_CHANGED = 5,
        
        KV_TARGET_CHANGED = 6,
        
        UA_TARGET_CHANGED = 7,
        
        STATE_CHANGED = 8,
    }
    
    /// <summary>
    /// Unlike the other dual interfaces here, IMsgBox is not flagged FNonExtensible, so its
    /// IDispatch may expose members beyond Show at run time.
    /// </summary>
    [Guid("58AB030E-3801-402b-928A-2A79D587EE00")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface IMsgBox
    {
        /// <summary>
        /// The parameters object crosses as an interface pointer, and the MsgBoxResult comes back
        /// as the retval.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1)]
        MsgBoxResult Show([In()] [MarshalAs(UnmanagedType.Interface)] IMsgBoxParams Parameters);
    }
}
