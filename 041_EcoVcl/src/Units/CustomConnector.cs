/*
 * Converts field values into the form a column's .NET type expects, and decides whether a member's
 * declared visibility passes a visibility filter. The remaining types in the Units namespace are
 * empty sealed classes, followed by the handle interface and two byte-sized enums in Eco.Vcl.
 * CoerceDataType and IsMemberVisible are static, share no state and can be called in any order.
 */
using System;
using System.Text;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi;
using Eco.Handles;
using Eco.ObjectRepresentation;
using Eco.UmlRt;


namespace Eco.Vcl.Units
{
	public sealed class CustomConnector
	{
		#region Public static fields

		
		internal static readonly string BookmarkNullString = "<null>";
		#endregion
	}
        
    public sealed class OclVariables 
	{
               
    }

	public sealed class Columns 
	{
	}

	public sealed class ElementHandle
	{
		#region Internal methods
		/// <summary>
		/// Returns Data unchanged whenever the column already has Data's exact type. Otherwise it
		/// reshapes the value only for string, timestamp, date/time and FMTBcd fields, usually into
		/// text, and passes every other value through.
		/// </summary>
		internal static object CoerceDataType(object Data, TFieldType FieldType, Type ColType)
		{
			TBcd BcdValue;

			// A null value becomes the library's variant null rather than a .NET null, whatever
			// the field type.
			if (Data == null)
				return Variants.Null();
			// Following the enum's ordering, only ftString, the ftDate through ftDateTime range,
			// ftTimeStamp and ftFMTBcd go on to the switch; every other field type returns Data as
			// it is.
			if (object.Equals(Data.GetType(), ColType) || FieldType != TFieldType.ftString && (FieldType < TFieldType.ftDate || FieldType > TFieldType.ftDateTime && FieldType != TFieldType.ftTimeStamp && FieldType != TFieldType.ftFMTBcd))
				return Data;
			switch (FieldType)
			{
				case TFieldType.ftString :
                {
					// AnsiString columns take bytes in the system default code page; a non-string
					// value is converted to its text first.
					if (object.Equals(ColType, typeof(AnsiString)))
					{
						AnsiString NewData = new AnsiString();
						string Text = Variants.VarToStr(Data);
						// A null text gives an empty byte array, so no null is passed to GetBytes.
						NewData.Data = Text == null ? new byte[0] : Encoding.Default.GetBytes(Text);
						return NewData;
					}
					else
						return Variants.VarToStr(Data);
                }
                case TFieldType.ftTimeStamp :
                {
					// A TSQLTimeStamp column keeps the value as it is; any other column gets the
					// value's text form.
					if (object.Equals(ColType, typeof(TSQLTimeStamp)))
						return Data;
					else if (Data is TSQLTimeStamp)
					{
						TSQLTimeStamp TimeStamp = (TSQLTimeStamp) (Data);
						return TimeStamp.ToString("");
					}
					else
						return Variants.VarToStr(Data);
                }
                case TFieldType.ftDate :
                case TFieldType.ftTime :
                case TFieldType.ftDateTime :
                {
					// TDateTime values are explicitly converted to DateTime; anything else passes
					// through unconverted.
					if (Data is TDateTime)
					{
						TDateTime DateValue = (TDateTime) (Data);
						return (DateTime) DateValue;
					}
					else
						return Data;
                }
                case TFieldType.ftFMTBcd :
                {
					if (object.Equals(ColType, typeof(TBcd)))
						return Data;
					else if (Data is TBcd)
					{
						BcdValue = (TBcd) (Data);
						// Only the low six bits of SignSpecialPlaces are passed as the places
						// argument, so 0x42 (66) becomes 2.
						BcdValue = BcdValue.Normalize(BcdValue.Precision, (ushort) (BcdValue.SignSpecialPlaces & 63));
						return BcdValue.ToString();
					}
					else
						return Variants.VarToStr(Data);
                }
                default :
                {
					return Data;
                }
            }
        }

		/// <summary>
		/// vkPublic accepts only Public members, and vkProtected accepts Subclasses or Public
		/// members; any other filter value accepts every member.
		/// </summary>
		internal static bool IsMemberVisible(VisibilityKind visibility, MemberVisibility memberVis)
		{
			bool result = true;
			if (visibility == VisibilityKind.vkPublic && memberVis != MemberVisibility.Public)
				result = false;
			else if (visibility == VisibilityKind.vkProtected && memberVis != MemberVisibility.Subclasses && memberVis != MemberVisibility.Public)
				result = false;
			return result;
		}
		#endregion
	}

	public sealed class Dequeuer
	{
	}

    public sealed class Roothandle 
	{
	}

    public sealed class RootedHandle 
	{
	}

    public sealed class ReferenceHandle 
	{
	}

    public sealed class ExpressionHandle 
	{
	}

    public sealed class VariableHandle 
	{
	}

    public sealed class OclPsHandle 
	{
	}

    public sealed class OclOperations
	{
    }
}

namespace Eco.Vcl
{
	public interface IVclHandle : IElementHandle, Eco.ObjectRepresentation.ISubscribableElementProvider
	{
		[System.ComponentModel.Browsable(false)]
		IElement CurrentElement
		{
			get;
		}

		[TComponentName]
		[System.ComponentModel.Browsable(false)]
		string Name
		{
			[return : TComponentName]
			get;
		}

		void FreeNotification(System.ComponentModel.Component aComp);

		void SubscribeToCurrentElement(Subscription.ISubscriber subscriber);

		bool UsesVariables(TOclVariables Variables);
	}

	public enum TDeleteMode : byte 
	{
		dmRemove,
		dmDelete,
	}

	public enum TRootMode : byte
	{
		rmElement,
		rmCurrentElement,
	}
}
