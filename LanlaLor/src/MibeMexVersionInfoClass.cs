/*
 * A creatable COM wrapper that exposes a native component's version data through the
 * IEZRTVersionInfo contract from GaldaLio. The version, file and DLL properties are read-only
 * extern getters that the runtime forwards to the native object, with BSTR results turned into
 * managed strings. Check takes four version parts and returns a bool, and DependencyList fills
 * seven caller-supplied arrays.
 */
namespace LanlaLor {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using GaldaLio;

    [ComImport()]
    [Guid("A2B0225C-702B-435A-B6E5-B53570F4C305")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MibeMexVersionInfoClass : IEZRTVersionInfo, MibeMexVersionInfo {
        
        /// <summary>
        /// The DispId sits on the property and InternalCall on the getter, because only the
        /// accessor is an extern method.
        /// </summary>
        [DispId(1)]
        public virtual extern string VersionString {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(2)]
        public virtual extern int Major {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        public virtual extern int Minor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(4)]
        public virtual extern int Revision {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(5)]
        public virtual extern int Build {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes the four parts in the same major, minor, revision, build order as the properties
        /// above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern bool Check(
                    [In] int lMajor, 
                    [In] int lMinor, 
                    [In] int lRevision, 
                    [In] int lBuild);
        
        [DispId(7)]
        public virtual extern string LastBuildDate {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(8)]
        public virtual extern string FileDescription {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(9)]
        public virtual extern string DllName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(10)]
        public virtual extern string DllPath {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Each of the seven arrays is passed by ref, so the native call can replace the caller's
        /// array, and each variable must be definitely assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void DependencyList(
                    [In] [Out] ref string[] ppbstrDllPathArray, 
                    [In] [Out] ref string[] ppbstrGUIDArray, 
                    [In] [Out] ref bool[] ppSuccess, 
                    [In] [Out] ref int[] pplongVerMajor, 
                    [In] [Out] ref int[] pplongVerMinor, 
                    [In] [Out] ref int[] pplongRevision, 
                    [In] [Out] ref int[] pplongVerBuild);
    }
}
