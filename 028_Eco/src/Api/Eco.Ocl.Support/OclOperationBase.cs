using System;
using Eco.ObjectRepresentation;

namespace Eco.Ocl.Support
{
	/// <summary>One argument (or the result) of an OCL operation being evaluated.</summary>
	public interface IOclValue
	{
		IElement Element { get; }
	}

	/// <summary>The arguments of an OCL operation being evaluated, and the place for its result.</summary>
	public interface IOclOperationParameters
	{
		IOclValue[] Values { get; }
		IOclValue Result { get; }
	}

	/// <summary>
	/// What the OCL service gives the operations installed in it: the OCL types of the basic value
	/// types, reading arguments and making results.
	/// </summary>
	public interface IOclOperationSupport
	{
		IOclType RealType { get; }
		IOclType StringType { get; }
		string GetAsString(IOclValue value);
		double GetAsNumeric(IOclValue value);
		void MakeNewString(IOclValue result, string value);
	}

	/// <summary>
	/// The base of an OCL operation written in code. Init names the operation and declares its
	/// parameter and result types (InternalInit), Evaluate computes the result from the arguments.
	/// The OCL service installs the operation (Install), which gives it the Support to do so.
	/// </summary>
	public abstract class OclOperationBase
	{
		private IOclOperationSupport m_Support;
		private string m_Name;
		private IOclType[] m_ParameterTypes = new IOclType[0];
		private IOclType m_ResultType;
		private bool m_IsTypeOperation;
		private int m_RepeatParameters;

		protected abstract void Init();

		public abstract void Evaluate(IOclOperationParameters Params);

		/// <summary>Connects the operation to the OCL service that evaluates it and declares it.</summary>
		public void Install(IOclOperationSupport support)
		{
			if (support == null)
				throw new ArgumentNullException("support");
			m_Support = support;
			Init();
		}

		protected IOclOperationSupport Support
		{
			get
			{
				if (m_Support == null)
					throw new InvalidOperationException(GetType().Name);
				return m_Support;
			}
		}

		protected void InternalInit(string name, IOclType[] parameterTypes, IOclType resultType)
		{
			m_Name = name;
			m_ParameterTypes = parameterTypes == null ? new IOclType[0] : parameterTypes;
			m_ResultType = resultType;
		}

		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>The parameter types; a null entry is a type given in the expression.</summary>
		public IOclType[] ParameterTypes
		{
			get { return m_ParameterTypes; }
		}

		public IOclType ResultType
		{
			get { return m_ResultType; }
		}

		/// <summary>Whether the argument types are given in the expression.</summary>
		public bool IsTypeOperation
		{
			get { return m_IsTypeOperation; }
			protected set { m_IsTypeOperation = value; }
		}

		/// <summary>How many of the last declared parameters may repeat (0: none).</summary>
		public int RepeatParameters
		{
			get { return m_RepeatParameters; }
			protected set { m_RepeatParameters = value; }
		}
	}
}
