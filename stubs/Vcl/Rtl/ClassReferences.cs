// Stand-in for the `Elrevia.Vcl` runtime: the class references (metaclasses) of TCollectionItem, TOwnedCollection and TMemoryStream under the names the parts use, and the collection attribute members.
using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public partial class TCollectionItem
	{
		/// <summary>The class reference of TCollectionItem; descendants' references derive from it.</summary>
		[CLSCompliant(false)]
		public class __n60825413b35711fca7359582 : DelphiClassFactoryBase
		{
			public static readonly __n60825413b35711fca7359582 __nb235c1e93c71e7796b98d39c = new __n60825413b35711fca7359582(typeof(TCollectionItem));

			public __n60825413b35711fca7359582()
			{
				FInstanceTypeHandle = typeof(TCollectionItem).TypeHandle;
			}

			private __n60825413b35711fca7359582(Type AType)
			{
				FInstanceTypeHandle = AType.TypeHandle;
			}

			/// <summary>The virtual constructor: a new item of this class in Collection.</summary>
			public virtual object __n44d8890f883820620ec58307(TCollection Collection)
			{
				return Activator.CreateInstance(InstanceType, Collection);
			}
		}
	}

	public partial class TCollection
	{
		/// <summary>How many attributes (columns) an item shows in a collection editor.</summary>
		protected internal virtual int GetAttrCount() { return 0; }

		/// <summary>The caption of attribute Index.</summary>
		protected internal virtual string GetAttr(int Index) { return Index == 0 ? "Name" : ""; }

		/// <summary>The text of attribute Index of item ItemIndex.</summary>
		protected internal virtual string GetItemAttr(int Index, int ItemIndex)
		{
			return Index == 0 ? get_Items(ItemIndex).DisplayName : "";
		}
	}

	public partial class TOwnedCollection
	{
		/// <summary>The class reference of TOwnedCollection; descendants' references derive from it.</summary>
		[CLSCompliant(false)]
		public class __n8a68af197ef94bce945cea73 : DelphiClassFactoryBase
		{
			public static readonly __n8a68af197ef94bce945cea73 __nb235c1e93c71e7796b98d39c = new __n8a68af197ef94bce945cea73(typeof(TOwnedCollection));

			public __n8a68af197ef94bce945cea73()
			{
				FInstanceTypeHandle = typeof(TOwnedCollection).TypeHandle;
			}

			private __n8a68af197ef94bce945cea73(Type AType)
			{
				FInstanceTypeHandle = AType.TypeHandle;
			}

			/// <summary>The virtual constructor: a new collection of ItemClass items owned by AOwner.</summary>
			public virtual object __n44d8890f883820620ec58307(MarshalByRefObject AOwner, TCollectionItem.__n60825413b35711fca7359582 ItemClass)
			{
				return Activator.CreateInstance(InstanceType, AOwner, ItemClass);
			}
		}
	}

	public partial class TMemoryStream
	{
		/// <summary>The class reference of TMemoryStream; descendants' references derive from it.</summary>
		[CLSCompliant(false)]
		public class __nd9c8bd3e9fba7ae587f1e256 : DelphiClassFactoryBase
		{
			public static readonly __nd9c8bd3e9fba7ae587f1e256 __nb235c1e93c71e7796b98d39c = new __nd9c8bd3e9fba7ae587f1e256(typeof(TMemoryStream));

			public __nd9c8bd3e9fba7ae587f1e256()
			{
				FInstanceTypeHandle = typeof(TMemoryStream).TypeHandle;
			}

			private __nd9c8bd3e9fba7ae587f1e256(Type AType)
			{
				FInstanceTypeHandle = AType.TypeHandle;
			}
		}
	}

	public partial class EOleException
	{
		/// <summary>The HRESULT the error carries.</summary>
		public int ErrorCode
		{
			get { return HResult; }
		}
	}

	public static partial class TComponentHelper
	{
		/// <summary>The component's owner.</summary>
		public static Component get_Owner(Component Self)
		{
			return GetOwner(Self) as Component;
		}
	}
}
