using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// An engine callback registration: the engine calls back through a delegate kept here with
	/// the buffer it fills, and the event is called with that buffer. With Chain, a callback that
	/// was registered before is called afterwards when the event leaves the default answer, and it
	/// is restored when this registration is freed.
	/// </summary>
	public class TBDECallback
	{
		private readonly object FOwner;
		private readonly IntPtr FHandle;
		private readonly CBType FCBType;
		private readonly IntPtr FCBBuf;
		private readonly TBDECallbackEvent FCallbackEvent;
		private readonly pfDBICallBack FCallbackDelegate;
		private int FOldCBData;
		private ushort FOldCBBufLen;
		private IntPtr FOldCBBuf;
		private pfDBICallBack FOldCBFunc;
		private bool FChained;
		private bool FRegistered;

		public TBDECallback(object AOwner, IntPtr Handle, CBType CBType, IntPtr CBBuf, int CBBufSize, TBDECallbackEvent CallbackEvent, bool Chain)
		{
			FOwner = AOwner;
			FHandle = Handle;
			FCBType = CBType;
			FCBBuf = CBBuf;
			FCallbackEvent = CallbackEvent;
			FCallbackDelegate = new pfDBICallBack(Invoke);
			if (Chain)
			{
				FChained = BDE.DbiGetCallBack(Handle, CBType, ref FOldCBData, ref FOldCBBufLen, ref FOldCBBuf, ref FOldCBFunc) == 0 && FOldCBFunc != null;
			}
			DBTables.Check(BDE.DbiRegisterCallBack(Handle, CBType, 0, (ushort)CBBufSize, CBBuf, FCallbackDelegate));
			FRegistered = true;
		}

		public object Owner
		{
			get { return FOwner; }
		}

		private CBRType Invoke(CBType ecbType, int iClientData, IntPtr CbInfo)
		{
			CBRType result = CBRType.cbrUSEDEF;
			try
			{
				result = FCallbackEvent(CbInfo);
			}
			catch (Exception)
			{
				DBTables.ApplicationHandleException(FOwner);
			}
			if (result == CBRType.cbrUSEDEF && FChained)
			{
				result = FOldCBFunc(ecbType, FOldCBData, CbInfo);
			}
			return result;
		}

		/// <summary>Unregisters the callback, putting a chained one back in its place.</summary>
		public void Free()
		{
			if (FRegistered)
			{
				FRegistered = false;
				if (FChained)
				{
					BDE.DbiRegisterCallBack(FHandle, FCBType, FOldCBData, FOldCBBufLen, FOldCBBuf, FOldCBFunc);
				}
				else
				{
					BDE.DbiRegisterCallBack(FHandle, FCBType, 0, 0, IntPtr.Zero, null);
				}
			}
		}
	}
}
