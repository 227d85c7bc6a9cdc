using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	public partial class TBDEDataSet
	{
		internal TDataSetUpdateObject FUpdateObject;

		/// <summary>
		/// The engine's delayed-update callback. For each cached change it either asks to have
		/// the change applied (no error yet: OnUpdateRecord or the update object may apply it) or
		/// reports the error of a failed apply (OnUpdateError decides). The old and new record
		/// buffers of the change are the ones the callback passes, so field values read inside
		/// the handlers are the cached ones.
		/// </summary>
		public CBRType CachedUpdateCallBack(IntPtr CBInfo)
		{
			CBRType result = CBRType.cbrUSEDEF;
			this.FUpdateCBBuf = (DELAYUPDCbDesc)Marshal.PtrToStructure(CBInfo, typeof(DELAYUPDCbDesc));
			TUpdateKind updateKind;
			switch (this.FUpdateCBBuf.eDelayUpdOpType)
			{
			case DelayUpdErrOpType.delayupdINSERT:
				updateKind = TUpdateKind.ukInsert;
				break;
			case DelayUpdErrOpType.delayupdDELETE:
				updateKind = TUpdateKind.ukDelete;
				break;
			default:
				updateKind = TUpdateKind.ukModify;
				break;
			}
			TUpdateAction updateAction = TUpdateAction.uaFail;
			this.FInUpdateCallback = true;
			try
			{
				if (this.FUpdateCBBuf.iErrCode == 0)
				{
					if (this.FOnUpdateRecord != null)
					{
						this.FOnUpdateRecord(this, updateKind, ref updateAction);
					}
					else if (this.FUpdateObject != null)
					{
						this.FUpdateObject.Apply(updateKind);
						updateAction = TUpdateAction.uaApplied;
					}
					else
					{
						return CBRType.cbrUSEDEF;
					}
				}
				else if (this.FOnUpdateError != null)
				{
					EDBEngineError error = new EDBEngineError(this.FUpdateCBBuf.iErrCode);
					this.FOnUpdateError(this, error, updateKind, ref updateAction);
				}
			}
			catch (Exception E)
			{
				EDatabaseError databaseError = E as EDatabaseError;
				if (databaseError != null && this.FOnUpdateError != null)
				{
					updateAction = TUpdateAction.uaFail;
					this.FOnUpdateError(this, databaseError, updateKind, ref updateAction);
				}
				else
				{
					DBTables.ApplicationHandleException(this);
					updateAction = TUpdateAction.uaAbort;
				}
			}
			finally
			{
				this.FInUpdateCallback = false;
			}
			switch (updateAction)
			{
			case TUpdateAction.uaAbort:
				result = CBRType.cbrABORT;
				break;
			case TUpdateAction.uaSkip:
			case TUpdateAction.uaApplied:
				result = CBRType.cbrSKIP;
				break;
			case TUpdateAction.uaRetry:
				result = CBRType.cbrRETRY;
				break;
			default:
				result = CBRType.cbrUSEDEF;
				break;
			}
			return result;
		}
	}
}
