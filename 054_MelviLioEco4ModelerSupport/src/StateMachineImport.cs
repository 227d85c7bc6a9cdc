/*
 * Builds model-layer state machine objects for a class from an intermediate tree of regions,
 * vertices and transitions. Each node's constructor registers it with its parent, so creating the
 * nodes builds the tree. ImportedStateMachine.BuildStateMachine works in two passes. First it
 * creates the machine and then the regions and vertices recursively. Then it gathers every vertex
 * under its dotted full name and connects each transition's source and target by looking those
 * names up. Transitions therefore refer to vertices by full name, and those names must be unique
 * within the machine.
 */
using System;
using System.Collections;
using Eco.Internal.StateMachineTransport;
using Eco.ModelLayer;
using Eco.ObjectRepresentation;
using Eco.Services;

namespace MelviLio.Eco4Modeler.Support
{
	/// <summary>
	/// Base for nodes that can own nested regions. By default, building goes to each child region,
	/// and the collection hooks add nothing.
	/// </summary>
	internal abstract class ImportedRegionHolder
	{
		/// <summary>
		/// Returns the dotted prefix used to form the full names of vertices beneath this node.
		/// </summary>
		internal abstract string GetPath();
		internal readonly ArrayList Regions = new ArrayList();

		internal virtual void BuildStateMachine(EcoModelLayerSpace ecoSpace, Package package, Classifier classifier, StateMachine stateMachine, Region parentRegion, State parentState)
		{
			foreach (ImportedStateRegion region in this.Regions)
			{
				region.BuildStateMachine(ecoSpace, package, classifier, stateMachine, parentRegion, parentState);
			}
		}

		internal virtual void AddTransitions(ArrayList transitions)
		{
		}

		internal virtual void AddVertexes(ArrayList vertexes)
		{
		}
	}

	/// <summary>
	/// Gives regions their vertex and transition lists; vertex and transition constructors add
	/// themselves to these lists.
	/// </summary>
	internal abstract class ImportedStateDefinitionHolder : ImportedRegionHolder
	{
		internal readonly string StateAttributeName;
		internal readonly string Name;
		internal readonly ArrayList Transitions = new ArrayList();
		internal readonly ArrayList Vertexes = new ArrayList();

		internal ImportedStateDefinitionHolder(string name, string stateAttributeName)
		{
			this.Name = name;
			this.StateAttributeName = stateAttributeName;
		}

		/// <summary>
		/// Builds vertices first, then transitions, then nested regions. Transitions are not
		/// connected to their vertices here; that happens later in FixupTransitions.
		/// </summary>
		internal override void BuildStateMachine(EcoModelLayerSpace ecoSpace, Package package, Classifier classifier, StateMachine stateMachine, Region parentRegion, State parentState)
		{
			foreach (ImportedVertex vertex in Vertexes)
			{
				vertex.BuildStateMachine(ecoSpace, package, classifier, stateMachine, parentRegion, parentState);
			}

			foreach (ImportedTransition transition in this.Transitions)
			{
				transition.BuildStateMachine(ecoSpace, package, classifier, stateMachine, parentRegion, parentState);
			}
			base.BuildStateMachine(ecoSpace, package, classifier, stateMachine, parentRegion, parentState);
		}
	}

	internal sealed class ImportedStateMachine
	{
		internal readonly ImportedStateRegion RootRegion;
		
		internal ImportedStateMachine(string name, string stateAttributeName)
		{
			// The root region has a null parent, so it is not placed in any Regions list.
			RootRegion = new ImportedStateRegion(null, name, stateAttributeName);
		}

		public void BuildStateMachine(EcoModelLayerSpace ecoSpace, Package package, Class classifier)
		{
			StateMachine stateMachine = new StateMachine(ecoSpace);
			classifier.StateMachine.Add(stateMachine);
			stateMachine.Package_ = package;
			stateMachine.Name = classifier.Name;
			// The root region's state attribute name is applied as a rename from an empty old
			// name.
			stateMachine.StateAttributeRenamed("", RootRegion.StateAttributeName);
			RootRegion.BuildStateMachine(ecoSpace, package, classifier, stateMachine, null, null);
			// This must run after the build, because it reads the EcoVertex and EcoTransition
			// objects that the build creates.
			this.FixupTransitions();
		}

		private void FixupTransitions()
		{
			ArrayList allVertexes = new ArrayList();
			ArrayList allTransitions = new ArrayList();
			RootRegion.AddVertexes(allVertexes);
			RootRegion.AddTransitions(allTransitions);
			Hashtable vertexNameTable = new Hashtable();
			foreach (ImportedVertex vertex in allVertexes)
			{
				// A repeated full name throws before any transition is connected.
				if (vertexNameTable.ContainsKey(vertex.FullName))
					throw new InvalidOperationException(String.Format("Duplicate vertex name in statemachine {0}: {1} ", "", vertex.FullName));
				vertexNameTable.Add(vertex.FullName, vertex.EcoVertex);
			}
			foreach (ImportedTransition transition in allTransitions)
			{
				// Hashtable gives null for an unknown name, and the checks below turn that into an
				// exception. Transitions earlier in the loop stay connected.
				transition.EcoTransition.Source = (Vertex) vertexNameTable[transition.SourceVertexName];
				transition.EcoTransition.Target = (Vertex) vertexNameTable[transition.TargetVertexName];
				if (transition.EcoTransition.Source == null)
					throw new Exception("Transition source is null");
				if (transition.EcoTransition.Target == null)
					throw new Exception("Transition target is null");
			}
		}
	}

	internal sealed class ImportedStateRegion : ImportedStateDefinitionHolder
	{
		internal readonly ImportedRegionHolder Parent;
		internal ImportedStateRegion(ImportedRegionHolder parent, string name, string stateAttributeName) : base(name, stateAttributeName)
		{
			// Registering with the parent here is what places a region in the tree.
			this.Parent = parent;
			if (Parent != null)
				Parent.Regions.Add(this);
		}

		internal override void BuildStateMachine(EcoModelLayerSpace ecoSpace, Package package, Classifier classifier, StateMachine stateMachine, Region parentRegion, State parentState)
		{
			Region region = new Region(ecoSpace);
			// Only the top-level region is tied to the machine directly. Nested regions are linked
			// to their owning state through region.State.
			if (parentRegion == null)
				region.StateMachine = stateMachine;
			region.Name = Name;
			region.State = parentState;
			region.Package_ = package;
			if (this.StateAttributeName != null && StateAttributeName != "")
				region.StateAttributeRenamed("", StateAttributeName);
			// Children receive the new region as their parent region and no parent state.
			base.BuildStateMachine(ecoSpace, package, classifier, stateMachine, region, null);

		}

		/// <summary>
		/// Collects this region's transitions, then those in each vertex's nested regions, depth
		/// first.
		/// </summary>
		internal override void AddTransitions(ArrayList transitions)
		{
			foreach (ImportedTransition transition in Transitions)
				transitions.Add(transition);
			foreach (ImportedVertex vertex in Vertexes)
				vertex.AddTransitions(transitions);
			base.AddTransitions(transitions);
		}

		internal override void AddVertexes(ArrayList vertexes)
		{
			// Each vertex is added before the vertices of its nested regions.
			foreach (ImportedVertex vertex in Vertexes)
			{
				vertexes.Add(vertex);
				vertex.AddVertexes(vertexes);
			}
			base.AddVertexes(vertexes);
		}

		internal override string GetPath()
		{
			// Example: the root region with an empty name gives "", so a state Active in it is
			// named "Active". If Active has one region, that region adds nothing, so its child
			// Idle is "Active.Idle". If Active has regions a and b, their children become
			// "Active.a.Idle" and "Active.b.Idle", which keeps names in parallel regions apart.
			if (this.Parent == null)
				if (this.Name == "")
					return "";
				else
					return this.Name + ".";
			else if (Parent.Regions.Count == 1)
				return this.Parent.GetPath();
			else
			    return this.Parent.GetPath() + this.Name + ".";
		}
	}

	internal sealed class ImportedVertex : ImportedRegionHolder
	{
		internal readonly ImportedStateDefinitionHolder Parent;
		internal readonly VertexKind Kind;
		internal readonly string Entry;
		internal readonly string Exit;
		internal readonly string Representation;
		internal readonly string Name;
		/// <summary>
		/// Set during the build and read later by FixupTransitions to resolve names.
		/// </summary>
		internal Vertex EcoVertex;
		
		internal ImportedVertex(ImportedStateDefinitionHolder parent, string name, VertexKind kind, string entry, string exit, string representation)
		{
			Name = name;
			Parent = parent;
			this.Kind = kind;
			this.Entry = entry;
			this.Exit = exit;
			this.Representation = representation;
			// The vertex adds itself to its parent's list; a null parent throws here.
			Parent.Vertexes.Add(this);
		}

		internal override void AddTransitions(ArrayList transitions)
		{
			foreach (ImportedStateRegion region in Regions)
			{
				region.AddTransitions(transitions);
			}
			base.AddTransitions(transitions);
		}

		internal override void AddVertexes(ArrayList vertexes)
		{
			foreach (ImportedStateRegion region in Regions)
			{
				region.AddVertexes(vertexes);
			}
			base.AddVertexes(vertexes);
		}

		internal override void BuildStateMachine(EcoModelLayerSpace ecoSpace, Package package, Classifier classifier, StateMachine stateMachine, Region parentRegion, State parentState)
		{
			// Only the State kind gets an id, entry and exit activities, and built nested regions,
			// and the new state is passed as their parent state.
			switch (Kind)
			{
				case VertexKind.PseudoState:
				{
					PseudoState pseudoState = new PseudoState(ecoSpace);
					this.EcoVertex = pseudoState;
					parentRegion.Vertex.Add(pseudoState);
					pseudoState.Container = parentRegion;
					pseudoState.Name = this.Name;
					pseudoState.Package_ = parentRegion.Package_;
					break;
				}
				case VertexKind.State:
				{
					State state = new State(ecoSpace);
					this.EcoVertex = state;
					parentRegion.Vertex.Add(state);
					state.Container = parentRegion;
					// The id is the dotted full name, for example "Active.Idle".
					state.id = FullName;
					state.Name = this.Name;
					state.Package_ = parentRegion.Package_;
					// Empty or null text leaves the entry activity unset; the same applies to exit
					// below.
					if (!String.IsNullOrEmpty(Entry))
					{
						state.Entry = new Activity(ecoSpace);
						state.Entry.Body = Entry;
					}
					if (!String.IsNullOrEmpty(Exit))
					{
						state.Exit = new Activity(ecoSpace);
						state.Exit.Body = Exit;
					}
				    base.BuildStateMachine(ecoSpace, package, classifier, stateMachine, parentRegion, state);
				    break;
				}
				case VertexKind.FinalState:
				{
					FinalState finalState = new FinalState(ecoSpace);
					this.EcoVertex = finalState;
					parentRegion.Vertex.Add(finalState);
					finalState.Container = parentRegion;
					finalState.Name = this.Name;
					finalState.Package_ = parentRegion.Package_;
					break;
				}
				default:
				  throw new Exception("Unknown vertex kind " + Kind.ToString());
			}
		}

		internal override string GetPath()
		{
			return FullName + ".";
		}

		internal string FullName 
		{
			get { return this.Parent.GetPath() + this.Name; }
		}
	}

	internal sealed class ImportedTransition
	{
		internal readonly ImportedStateDefinitionHolder Parent;
		internal readonly string SourceVertexName;
		internal readonly string TargetVertexName;
		internal readonly string TriggerName;
		internal readonly string Guard;
		internal readonly string Effect;
		internal Transition EcoTransition;

		internal ImportedTransition(ImportedStateDefinitionHolder parent, string sourceStateName, string targetStateName, string triggerName, string guard, string effect)
		{
			this.Parent = parent;
			this.Parent.Transitions.Add(this);
			this.SourceVertexName = sourceStateName;
			this.TargetVertexName = targetStateName;
			this.TriggerName = triggerName;
			this.Guard = guard;
			this.Effect = effect;
		}

		internal void BuildStateMachine(EcoModelLayerSpace ecoSpace, Package package, Classifier classifier, StateMachine stateMachine, Region parentRegion, State parentState)
		{
			// The GUID's default text with hyphens removed leaves 32 hex digits after the prefix.
			string id = "transition_" + Guid.NewGuid().ToString().Replace("-", "");
			EcoTransition = new Transition(ecoSpace);
			// Source and target stay unset here; FixupTransitions fills them in once every vertex
			// exists.
			EcoTransition.Region = parentRegion;
			EcoTransition.id = id;
			EcoTransition.Guard = new Expression(Guard);
			EcoTransition.Effect = new Activity(ecoSpace);
			EcoTransition.Effect.Body = Effect;
			if (!String.IsNullOrEmpty(TriggerName))
			{
				Eco.ModelLayer.MethodTrigger methodTrigger = new MethodTrigger(ecoSpace);
				Class cls = (Class) classifier;
				IOclService service = EcoServiceHelper.GetOclService((object)ecoSpace);
			    // Finds methods whose name like-matches the trigger and whose owner like-matches
			    // the class name, both ignoring case. The first result becomes the trigger. With
			    // no result, the transition is left without a trigger.
			    string expressionTemplate = "Method.allInstances->select(name.sqlLikeCaseInsensitive('{0}'))->select(owner.name.sqlLikeCaseInsensitive('{1}'))";
				IElement result = service.Evaluate(String.Format(expressionTemplate, TriggerName, classifier.Name));
				if (result.GetAsCollection().Count > 0)
				{
					methodTrigger.Method = (BehavioralFeature) result.GetAsCollection()[0].AsObject;
					EcoTransition.Trigger = methodTrigger;
				}
			}
		}

	}
}
