using System;
using Eco.ObjectRepresentation;

namespace Eco.Handles
{
	/// <summary>
	/// Asks for the value of an event-derived column of a rendered row: RootElement is the row's
	/// element, Name the column; the handler sets ResultElement (or Value).
	/// </summary>
	public sealed class DeriveEventArgs : EventArgs
	{
		private readonly IElement m_RootElement;
		private readonly string m_Name;
		private IElement m_ResultElement;
		private object m_Value;
		private bool m_ValueSet;

		public DeriveEventArgs(IElement rootElement, string name)
		{
			m_RootElement = rootElement;
			m_Name = name;
		}

		public IElement RootElement
		{
			get { return m_RootElement; }
		}

		public string Name
		{
			get { return m_Name; }
		}

		public IElement ResultElement
		{
			get { return m_ResultElement; }
			set { m_ResultElement = value; }
		}

		/// <summary>The plain value of the column; read from ResultElement when no value was set.</summary>
		public object Value
		{
			get
			{
				if (m_ValueSet)
					return m_Value;
				if (m_ResultElement != null)
					return m_ResultElement.AsObject;
				return null;
			}
			set
			{
				m_Value = value;
				m_ValueSet = true;
			}
		}
	}

	public delegate void DeriveEventHandler(object sender, DeriveEventArgs e);

	/// <summary>
	/// Tells that a value was written to an event-derived column of a rendered row: the handler
	/// stores Value into the model.
	/// </summary>
	public sealed class ReverseDeriveEventArgs : EventArgs
	{
		private readonly IElement m_RootElement;
		private readonly string m_Name;
		private readonly object m_Value;

		public ReverseDeriveEventArgs(IElement rootElement, string name, object value)
		{
			m_RootElement = rootElement;
			m_Name = name;
			m_Value = value;
		}

		public IElement RootElement
		{
			get { return m_RootElement; }
		}

		public string Name
		{
			get { return m_Name; }
		}

		public object Value
		{
			get { return m_Value; }
		}
	}

	public delegate void ReverseDeriveEventHandler(object sender, ReverseDeriveEventArgs e);
}
