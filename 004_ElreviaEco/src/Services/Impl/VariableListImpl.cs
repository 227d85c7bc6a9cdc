/*
 * Holds a named list of external variables, each pairing a name, a static UML type and an element.
 * Entries are appended by the Add overloads and removed by name or index, and each change notifies
 * subscribers through one publisher. Given a UML type, a CLR type or a constant value, the element
 * comes from the supplied factory service; a passed element is wrapped as is. Name lookup and
 * removal scan from the end.
 */
using System;
using System.Collections;
using Eco.Subscription;
using Eco.UmlRt;
using Eco.ObjectRepresentation;

namespace Eco.Services.Impl
{
	public sealed class VariableListImpl : IModifiableVariableList, IExternalVariableList
	{
		private readonly IVariableFactoryService m_VariableFactoryService;
		/// <summary>
		/// Holds VariableImpl entries, and duplicate names are allowed because no Add checks for
		/// them.
		/// </summary>
		private ArrayList m_Variables = new ArrayList();
		private readonly Publisher m_Publisher = new Publisher();

		public VariableListImpl(IVariableFactoryService variableFactoryService)
		{
			if (variableFactoryService == null)
				throw(new ArgumentNullException());
			m_VariableFactoryService = variableFactoryService;
		}

		public int Count
		{
			get
			{
				return m_Variables.Count;
			}
		}

		public IExternalVariable this[int index]
		{
			get
			{
				return (IExternalVariable)m_Variables[index];
			}
		}

		IExternalVariable IExternalVariableList.this[string name]
		{
			get
			{
				// Scanning backward returns the most recently added entry when names repeat, or
				// null if none matches.
				int i = Count;
				while (i-- > 0)
				{
					if (this[i].Name == name)
						return this[i];
				}
				return null;
			}
		}

		public void Subscribe(ISubscriber subscriber)
		{
			m_Publisher.AddSubscription(subscriber);
		}

		void IModifiableVariableList.Remove(string name)
		{
			int i = Count;
			// The backward scan keeps earlier indexes valid while removing, so every entry with
			// the name goes, each removal sending its own notification.
			while (i-- > 0)
			{
				if (this[i].Name == name)
					RemoveAt(i);
			}
		}

		public void RemoveAt(int i)
		{
			m_Variables.RemoveAt(i);

			m_Publisher.Send(this, EventArgs.Empty);
		}

		void IModifiableVariableList.Add(string name, IElement element)
		{
			IClassifier type;
			// For an IVariable the static UML type is recorded; any other element contributes its
			// own UmlType.
			if (element is IVariable)
				type = ((IVariable)element).StaticUmlType;
			else
				type = element.UmlType;
			m_Variables.Add(new VariableImpl(name, type, element));
			m_Publisher.Send(this, EventArgs.Empty);
		}

		void IModifiableVariableList.Add(string name, IClassifier umlType)
		{
			m_Variables.Add(new VariableImpl(name, umlType, m_VariableFactoryService.CreateVariable(umlType)));
			m_Publisher.Send(this, EventArgs.Empty);
		}

		void IModifiableVariableList.Add(string name, Type t)
		{
			IElement element = m_VariableFactoryService.CreateVariable(t);
			m_Variables.Add(new VariableImpl(name, element.UmlType, element));
			m_Publisher.Send(this, EventArgs.Empty);
		}

		void IModifiableVariableList.AddConstant(string name, object value)
		{
			IElement element = m_VariableFactoryService.CreateConstant(value);
			m_Variables.Add(new VariableImpl(name, element.UmlType, element));
			m_Publisher.Send(this, EventArgs.Empty);
		}

		private sealed class VariableImpl : IExternalVariable
		{
			private readonly IClassifier m_StaticUmlType;
			private readonly string m_Name;
			private readonly IElement m_Element;
			public VariableImpl(string name, IClassifier staticUmlType, IElement element)
			{
				m_StaticUmlType = staticUmlType;
				m_Name = name;
				m_Element = element;
			}

			IClassifier IExternalVariable.StaticUmlType
			{
				get
				{
					return m_StaticUmlType;
				}
			}

			/// <summary>
			/// Single variables publish nothing; list changes are reported by the list's publisher.
			/// </summary>
			void IExternalVariable.Subscribe(ISubscriber subscriber)
			{
				// NOP
			}


			IElement IExternalVariable.Element
			{
				get
				{
					return m_Element;
				}
			}

			string IExternalVariable.Name
			{
				get
				{
					return m_Name;
				}
			}
		}
	}
}
