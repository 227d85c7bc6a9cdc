/*
 * Runs this handle's Expression against the root handle's current value through an IOclPsService
 * obtained from GetEcoService, and stores what the service returns as the handle's element. The
 * subscription-based derivation hook is disabled, so a new result appears only when Execute runs,
 * either when called directly or from InternalRefresh. Changing Expression marks the subscription
 * out of date and signals a static-context change. MaxAnswers and Offset are passed to the service
 * unchanged.
 */
using System;
using System.ComponentModel;
using Eco.UmlRt;
using Eco.Handles;
using Eco.Services;
using Eco.ObjectRepresentation;
using Eco.Subscription;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Eco.Vcl.Units;

namespace Eco.Vcl
{
	[ToolboxItem(false)]
	public partial class TCustomOclPsHandle : TRootedHandle, IHasEditableExpression
	{
		private string FExpression;
		/// <summary>
		/// Set to -1 by the constructor and forwarded as-is to the service's Execute.
		/// </summary>
		private int FMaxAnswers;
		private int FOffset;

		public IStaticContext StaticContext
		{
			get
			{
				return EffectiveRootStaticContext;
			}
		}
	
		public ExpressionKind ExpressionKind
		{
			get
			{
				return ExpressionKind.Collection;
			}
		}
	
		public IClassifier ExpectedType
		{
			get
			{
				// Returns the collection type of the first class in the type system, or null if
				// there is no root static context, no type system, or no classes.
				if (EffectiveRootStaticContext != null && EffectiveRootStaticContext.TypeSystem != null && EffectiveRootStaticContext.TypeSystem.AllClasses.Count > 0)
				{
					return ((IClassifier)EffectiveRootStaticContext.TypeSystem.AllClasses[0]).CollectionType;
				}
				else
				{
					return null;
				}
			}
		}

	
		/// <summary>
		/// Sealed and empty, so neither this class nor a subclass derives the element through
		/// subscriptions; only Execute replaces it.
		/// </summary>
		protected internal sealed override void DeriveAndSubscribe(ISubscriber ValueChangeSubscriber, ISubscriber ResubscribeSubscriber)
		{
			// do nothing
		}
	
		protected internal override void InternalRefresh()
		{
			// The base refresh runs first, and then the expression is evaluated again.
			base.InternalRefresh();
			Execute();
		}
	
		public TCustomOclPsHandle(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
			this.FMaxAnswers = -1;
			this.FExpression = "";
		}
	
		public string Expression
		{
			set
			{
				// Assigning the same string skips the subscription invalidation and the
				// static-context notification.
				if (value != this.FExpression)
				{
					this.FExpression = value;
					MarkSubscriptionOutOfDate();
					StaticContextChanged();
				}
			}

			get
			{
				return this.FExpression;
			}
		}
	
		[Browsable(false)]
		public int Offset
		{
			get
			{
				return this.FOffset;
			}

			set
			{
				this.FOffset = value;
			}
		}
	
		[Browsable(false)]
		public int MaxAnswers
		{
			get
			{
				return this.FMaxAnswers;
			}

			set
			{
				this.FMaxAnswers = value;
			}
		}
	
		public void Execute()
		{
			IElement TheContext = EffectiveRootValue();
			// The service is looked up again on every call rather than cached.
			IOclPsService TheService = GetEcoService(typeof(IOclPsService)) as IOclPsService;
			if (TheService == null)
			{
				// The error message depends on whether a root handle is connected at all.
				if (RootHandle == null)
				{
					throw new InvalidOperationException(HandlesConst.sOclPsHandleNotConnected);
				}
				else
				{
					throw new InvalidOperationException(HandlesConst.sOclPsHandleUnableToFindService);
				}
			}

			// The service result replaces InternalElement, and ElementChanged must follow so that
			// dependents see the new element.
			InternalElement = TheService.Execute(TheContext, EffectiveVariables(), Expression, MaxAnswers, Offset);
			ElementChanged();
		}
	}

} // Eco.Vcl
