/*
 * Declares managed views of COM interfaces for inspection tasks and X-ray source control, so .NET
 * code can drive COM objects through typed calls. Each interface is ComImport with a fixed Guid:
 * casting a COM wrapper to one makes the runtime query the COM object for that Guid, and each
 * member call is forwarded to the COM object instead of running managed code. Strings cross as
 * BSTRs, and task and data objects cross as IDispatch pointers. ITaskProvider takes tasks in, and
 * ITaskProviderEvents with its matching delegates declares the notifications that report on them.
 */
namespace COMMONINTERFACESLib {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	
#region ITaskInfo Interface

	/// <summary>
	/// Both properties have only getters, so managed code can read a task's identity but cannot
	/// change it through this interface.
	/// </summary>
	[ComImport()]
	[Guid("2559F329-7C77-483F-B4E5-B97FF140E915")]
	[TypeLibType((short)4160)]
	public interface ITaskInfo {
		
		/// <summary>
		/// Late-bound callers invoke members by these DispId numbers, so they must match the COM
		/// type library; renumbering one breaks dispatch calls even though managed calls still
		/// compile.
		/// </summary>
		[DispId(1)]
		string TaskID {
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		[DispId(2)]
		string OperatorProgID {
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
#endregion

#region ITaskProvider Interface

	/// <summary>
	/// Every method takes the task as an IDispatch object, so whatever is passed must be usable
	/// through IDispatch on the COM side.
	/// </summary>
	[ComImport()]
	[Guid("6BC00683-DCB5-4743-A761-6908D8789035")]
	[TypeLibType((short)4160)]
	public interface ITaskProvider {
		
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void VerifyTask([In] [MarshalAs(UnmanagedType.IDispatch)] object pInspectionTask);
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PrepareTask([In] [MarshalAs(UnmanagedType.IDispatch)] object pInspectionTask);
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AbortTask([In] [MarshalAs(UnmanagedType.IDispatch)] object pInspectionTask);
		
		/// <summary>
		/// Only DoTask takes a second argument, the inspection data, and it is marshaled as
		/// IDispatch like the task.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DoTask([In] [MarshalAs(UnmanagedType.IDispatch)] object pInspectionTask, [In] [MarshalAs(UnmanagedType.IDispatch)] object pInspectionData);
		
		/// <summary>
		/// Returns a task and its result data together through two out parameters, so one call
		/// yields both objects.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResultData([MarshalAs(UnmanagedType.IDispatch)] out object ppInspectionTask, [MarshalAs(UnmanagedType.IDispatch)] out object ppResultData);
	}
	#endregion

#region ITaskProviderEvents Interface

	/// <summary>
	/// Success arrives as an int rather than a bool, so receivers must interpret the number
	/// themselves.
	/// </summary>
	[ComImport()]
	[Guid("BC3D7880-07BE-49F4-87F2-00D299968633")]
	[TypeLibType((short)4160)]
	public interface ITaskProviderEvents {
		
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PreparationDone([In] [MarshalAs(UnmanagedType.IDispatch)] object spInspectionTask, [In] int Success);
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void TaskDone([In] [MarshalAs(UnmanagedType.IDispatch)] object spInspectionTask, [In] int Success);
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void NewResultData([In] [MarshalAs(UnmanagedType.IDispatch)] object spInspectionTask, [In] [MarshalAs(UnmanagedType.IDispatch)] object spNewResultData);
	}
	
	/// <summary>
	/// ComVisible(false) keeps these delegate types out of COM's view; each one's parameters mirror
	/// one ITaskProviderEvents method exactly, so a handler of the matching delegate fits that
	/// notification.
	/// </summary>
	[ComVisible(false)]
	public delegate void ITaskProviderEvents_NewResultDataEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object spInspectionTask, [In] [MarshalAs(UnmanagedType.IDispatch)] object spNewResultData);
	
	[ComVisible(false)]
	public delegate void ITaskProviderEvents_PreparationDoneEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object spInspectionTask, [In] int Success);
	
	[ComVisible(false)]
	public delegate void ITaskProviderEvents_TaskDoneEventHandler([In] [MarshalAs(UnmanagedType.IDispatch)] object spInspectionTask, [In] int Success);
#endregion

#region IXRayCtrl Interface

	/// <summary>
	/// State flags such as IsReady, IsXRayOn and IsXRayOk come back as short, not bool, so callers
	/// compare the raw value themselves.
	/// </summary>
	[ComImport()]
	[Guid("C824FC45-ACE1-4F20-A6A1-10C128020D98")]
	[TypeLibType((short)4160)]
	public interface IXRayCtrl {

		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeInitialize();
		
		/// <summary>
		/// The tube name is passed as a BSTR.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InitializeXRay([In] [MarshalAs(UnmanagedType.BStr)] string TubeName);
		
		[DispId(4)]
		short IsInitializing {
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		[DispId(5)]
		short IsReady {
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		
		/// <summary>
		/// Takes its limits as int, while the set points and per-focus limits below are double, so
		/// a fractional value passed here must be rounded or truncated by the caller first.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WarmUpXRay([In] int lMaxKV, [In] int lMaxUA, [In] int tSec);
		
		[DispId(7)]
		int RemainingWarmUpTime {
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		[DispId(8)]
		short IsWarmUpRunning {
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StopWarmUp();
		
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void XRayOn();
		
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void XRayOff();
		
		[DispId(12)]
		short IsXRayOn {
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		[DispId(13)]
		short IsXRayOk {
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// C# allows only one indexer per parameter signature, so KVMin is the indexer, read as
		/// ctrl[focusIndex], and the other per-focus limits with the same int parameter are
		/// declared as plain get_ methods marked SpecialName that callers invoke directly.
		/// </summary>
		[DispId(14)]
		[System.Runtime.CompilerServices.IndexerName("KVMin")]
		double this[[In] int focusIndex] {
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Takes the same focusIndex as the KVMin indexer, so ctrl[1] and get_KVMax(1) read the two
		/// bounds for focus index 1.
		/// </summary>
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_KVMax([In] int focusIndex);
		
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_UAMin([In] int focusIndex);
		
		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_UAMax([In] int focusIndex);
		
		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_PMin([In] int focusIndex);

		
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		double get_PMax([In] int focusIndex);

		
		/// <summary>
		/// Readable and writable, and separate from KVAct below, which has only a getter; writing
		/// KVSet does not change what this interface reports through KVAct.
		/// </summary>
		[DispId(20)]
		double KVSet {
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		
		[DispId(21)]
		double UASet {
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(21)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		
		[DispId(22)]
		double KVAct {
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		[DispId(23)]
		double UAAct {
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}


		
		[DispId(24)]
		double PAct {
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// Error state is exposed through methods rather than properties, so each check is an
		/// explicit call to the COM object.
		/// </summary>
		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		short IsError();
		
		[DispId(26)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearError();
		
		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetErrorText();
		
		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		short IsInterlockOK();
		
		[DispId(29)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		short IsCoolingOK();
		
		[DispId(30)]
		double OperatingHours {
			[DispId(30)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		[DispId(31)]
		string XRayName {
			[DispId(31)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		/// <summary>
		/// The only read-write int on this interface; Status below is read-only.
		/// </summary>
		[DispId(32)]
		int RemoteCtrl {
			[DispId(32)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(32)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		
		[DispId(33)]
		short IsInStandby {
			[DispId(33)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		[DispId(34)]
		int Status {
			[DispId(34)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
#endregion

#region IXRayExposureCtrl Interface

	/// <summary>
	/// ExposureTime is an int that can be read and written, and the timer is switched through
	/// EnableTimer with a short that IsTimerEnabled reports back in the same type.
	/// </summary>
	[ComImport()]
	[Guid("7A8E76C1-5711-11D3-B6C8-0000D11AEB9F")]
	[TypeLibType((short)4160)]
	public interface IXRayExposureCtrl {
		
		[DispId(1)]
		int ExposureTime {
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnableTimer([In] short newVal);
		
		[DispId(3)]
		short IsTimerEnabled {
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
#endregion

#region IXRayFocusCoilCtrl Interface

	/// <summary>
	/// CoilCurrent is the only member: a double with both a getter and a setter.
	/// </summary>
	[ComImport()]
	[Guid("9D9186BF-DAAC-4CE9-A8CB-6B59E66561B9")]
	[TypeLibType((short)4160)]
	public interface IXRayFocusCoilCtrl {
		
		[DispId(1)]
		double CoilCurrent {
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		#endregion
	}

#region IXRayFocusCtrl Interface

	/// <summary>
	/// NumberOfFoci and ActSpotSize are read-only, while ActFocus can also be set.
	/// </summary>
	[ComImport()]
	[Guid("9B009CDD-DF06-432D-BB8D-DF27063BF8A2")]
	[TypeLibType((short)4160)]
	public interface IXRayFocusCtrl {
		
		[DispId(1)]
		int NumberOfFoci {
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		[DispId(2)]
		int ActFocus {
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		
		[DispId(3)]
		int ActSpotSize {
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
#endregion

#region IXRayHWDef Interface

	/// <summary>
	/// Every member here only sets values, the write-side counterpart of IXRayCtrl's per-focus
	/// getters. SizeOfFocus is the indexer, assigned as def[focusIndex] = size. The limit setters
	/// take the focus index first and the value p1 second, so set_KVMax(0, 160.0) passes 160.0 for
	/// focus index 0. DispIds here run 1 to 8 and are independent of IXRayCtrl's numbering for the
	/// same-named limits.
	/// </summary>
	[ComImport()]
	[Guid("D7E8B15F-371B-4396-AB35-DEA95F8CE488")]
	[TypeLibType((short)4160)]
	public interface IXRayHWDef {
		
		[DispId(1)]
		int NumberOfFoci {
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		
		[DispId(2)]
		[System.Runtime.CompilerServices.IndexerName("SizeOfFocus")]
		double this[[In] int focusIndex] {
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_KVMin([In] int focusIndex, [In] double p1);
		
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_KVMax([In] int focusIndex, [In] double p1);
		
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_UAMin([In] int focusIndex, [In] double p1);
		
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_UAMax([In] int focusIndex, [In] double p1);
		
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_PMin([In] int focusIndex, [In] double p1);
		
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void set_PMax([In] int focusIndex, [In] double p1);
	}
#endregion

#region IXRayIsoWattCtrl Interface

	/// <summary>
	/// IsoWattOn and IsoWattOff are separate calls, and IsIsoWattOn reports the state as a short.
	/// </summary>
	[ComImport()]
	[Guid("EE3A8A0E-2975-4DB9-85D7-D940D4DCA836")]
	[TypeLibType((short)4160)]
	public interface IXRayIsoWattCtrl {
		
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsoWattOn();
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsoWattOff();

		
		[DispId(3)]
		short IsIsoWattOn {
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
#endregion

#region IXRayShadowTargetCtrl Interface

	/// <summary>
	/// IsBeamPrepared is a property but IsBeamOn is a method, so the two checks are written
	/// differently by callers.
	/// </summary>
	[ComImport()]
	[Guid("7A8E76B9-5711-11D3-B6C8-0000D11AEB9F")]
	[TypeLibType((short)4160)]
	public interface IXRayShadowTargetCtrl {
		
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PrepareBeam();

		
		[DispId(2)]
		short IsBeamPrepared {
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void BeamOn();
		
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void BeamOff();
		
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		short IsBeamOn();
	}
#endregion

#region IXRayShutterCtrl Interface

	/// <summary>
	/// All three members are methods, so reading whether the shutter is open is a call that returns
	/// a short.
	/// </summary>
	[ComImport()]
	[Guid("7A8E76BF-5711-11D3-B6C8-0000D11AEB9F")]
	[TypeLibType((short)4160)]
	public interface IXRayShutterCtrl {

		
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OpenShutter();
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CloseShutter();
		
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		short IsShutterOpen();
	}
#endregion
}
