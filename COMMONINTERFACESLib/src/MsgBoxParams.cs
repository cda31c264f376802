/*
 * Declares a COM interface that carries message-box settings (buttons, default button, icon, a
 * resource id and string parameters), together with the enums those properties use and an enum for
 * the pressed button. The interface only holds values with getters and setters; nothing here shows
 * a box.
 */
namespace COMMONINTERFACESLib {
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System;
	
	
	[ComImport()]
	[Guid("941343A4-EA5E-44B9-938F-88415DF5D388")]
	[TypeLibType((short)4160)]
	public interface IMsgBoxParams {
		
		[DispId(1)]
		MsgBoxButtons Buttons {
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		
		[DispId(2)]
		MsgBoxDefaultButton DefaultButton {
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		
		[DispId(3)]
		MsgBoxIcon Icon {
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		
		/// <summary>
		/// Get and set both pass the whole array at once.
		/// </summary>
		[DispId(4)]
		string[] Parameters {
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		
		[DispId(5)]
		int ResourceId {
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}
	
	/// <summary>
	/// NoneRes is 0, so a default or uninitialized MsgBoxResult reads as NoneRes.
	/// </summary>
	public enum MsgBoxResult {
		
		NoneRes = 0,
		
		OKRes = 1,
		
		CancelRes = 2,
		
		AbortRes = 3,
		
		RetryRes = 4,
		
		IgnoreRes = 5,
		
		YesRes = 6,
		
		NoRes = 7,
	}
	
	
	public enum MsgBoxButtons {
		
		OK = 0,
		
		OKCancel = 1,
		
		AbortRetryIgnore = 2,
		
		YesNoCancel = 3,
		
		YesNo = 4,
		
		RetryCancel = 5,
	}
	
	
	/// <summary>
	/// Values sit in ranges apart from MsgBoxButtons (0 to 5) and MsgBoxDefaultButton (0, 256,
	/// 512), so one of each can be added and split again: YesNo 4 + Question 32 + Button2 256 =
	/// 292.
	/// </summary>
	public enum MsgBoxIcon {
		
		None = 0,
		
		Error = 16,
		
		Question = 32,
		
		Exclamation = 48,
		
		Information = 64,
	}
	
	public enum MsgBoxDefaultButton {
		
		Button1 = 0,
		
		Button2 = 256,
		
		Button3 = 512,
	}
}
