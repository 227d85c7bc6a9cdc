using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	/// <summary>
	/// A connection component around an ADO connection object, which is created on first use.
	/// Connecting opens it with the connection string; the transaction level is counted here.
	/// </summary>
	public partial class TADOConnection
	{
		internal _Connection FConnectionObject;

		internal string FConnectionString = "";

		internal int FTransactionLevel;

		public TADOConnection(Component AOwner) : base(AOwner)
		{
		}

		[Browsable(false)]
		public _Connection ConnectionObject
		{
			get
			{
				// Created on first read of this property, so even a read with no connection made
				// creates the COM object.
				if (FConnectionObject == null)
				{
					FConnectionObject = (_Connection)Elrevia.Vcl.Units.ADODB.CreateADOObject(ComObj.ProgIDToClassID("ADODB.Connection"));
				}
				return FConnectionObject;
			}
		}

		public string ConnectionString
		{
			get { return FConnectionString; }
			set
			{
				// Changing the string on a live connection closes it; the new string applies at
				// the next connect.
				if (Connected)
				{
					Close();
				}
				FConnectionString = value ?? "";
			}
		}

		[Browsable(false)]
		public bool InTransaction
		{
			get { return FTransactionLevel > 0; }
		}

		protected internal override bool GetConnected()
		{
			// Does not touch ConnectionObject, so asking whether connected never creates the
			// object.
			return FConnectionObject != null && (FConnectionObject.State & ADOInt.adStateOpen) != 0;
		}

		protected internal override void DoConnect()
		{
			ConnectionObject.Open(FConnectionString, "", "", -1);
		}

		protected internal override void DoDisconnect()
		{
			if (FConnectionObject != null)
			{
				FConnectionObject.Close();
			}
			FTransactionLevel = 0;
		}

		public int BeginTrans()
		{
			CheckActive();
			// The level comes from the provider's BeginTrans return, not a local increment.
			FTransactionLevel = ConnectionObject.BeginTrans();
			return FTransactionLevel;
		}

		public void CommitTrans()
		{
			ConnectionObject.CommitTrans();
			// Decremented only after CommitTrans returns, and floored at zero.
			FTransactionLevel = Math.Max(0, FTransactionLevel - 1);
		}

		public void RollbackTrans()
		{
			ConnectionObject.RollbackTrans();
			FTransactionLevel = Math.Max(0, FTransactionLevel - 1);
		}

		private void CheckActive()
		{
			if (!Connected)
			{
				Open();
			}
		}
	}
}
