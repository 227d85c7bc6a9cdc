/*
 * Defines OCL operations as TBoldOclSymbol subclasses. In Init, each one passes its name, argument
 * types, deduce method, result type and further settings to InternalInit. In Evaluate, it computes
 * its value from the already evaluated argument nodes in Params.Nodes and writes the outcome into
 * Params.Result. Arguments are read through XString, XList, XInteger, XDateTime or XTimeSpan, or
 * by unboxing the element directly, and results are built with the Help.MakeNew helpers or set as
 * owned or referenced elements. Version, extent and external id lookups go through services
 * reached from Help.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Eco.ObjectRepresentation;
using Eco.Cache;
using Eco.UmlRt;
using Eco.Persistence;
using Eco.Internal.Units;
using Elrevia.Delphi;

namespace Eco.Internal {
	class DateTimeFormatSymbol : TBoldOclSymbol {
		protected override void Init() {
			// Registers formatDateTime with a DateTime and a format string as arguments and a
			// fixed string result type, so no type deduction is done.
			this.InternalInit("formatDateTime", new TOclType[] { this.Help.DateTimeType, this.Help.StringType }, TBoldOclDeduceMethod.tbodNo, this.Help.StringType, true, 124, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			DateTime dateTime;
			string format;
			// The first argument is unboxed straight from its element's AsObject rather than read
			// through XDateTime, so it relies on the element boxing a DateTime.
			dateTime = TBoxedDateTime.UnBox(Params.Nodes[0].Element.AsObject);
			format = this.XString(Params.Nodes[1]);
			string text;
			// Formats with the current culture; for example the format "HH:mm" on a value at half
			// past two in the afternoon gives "14:30". An invalid format string raises
			// FormatException out of Evaluate.
			text = dateTime.ToString(format);
			this.Help.MakeNewString(Params.Result, text);
		}
		/// <summary>
		/// Forces the BoldOclSymbolImplementations unit's class constructor to run before this
		/// class is first used; every symbol class in this file repeats this static constructor.
		/// </summary>
		static DateTimeFormatSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public DateTimeFormatSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class StrToDateTimeSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("strToDateTime", new TOclType[] { this.Help.StringType }, TBoldOclDeduceMethod.tbodNo, this.Help.DateTimeType, true, 124, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			string text;
			DateTime dateTime;
			text = this.XString(Params.Nodes[0]);
			// Convert.ToDateTime parses using the current culture and throws FormatException for
			// text it cannot read, so malformed input ends the evaluation with an exception.
			dateTime = Convert.ToDateTime(text);
			this.Help.MakeNewDateTime(Params.Result, dateTime);
		}
		static StrToDateTimeSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public StrToDateTimeSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class StrToDateSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("strToDate", new TOclType[] { this.Help.StringType }, TBoldOclDeduceMethod.tbodNo, this.Help.DateTimeType, true, 124, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			string text;
			DateTime dateTime;
			text = this.XString(Params.Nodes[0]);
			// Parses with the same Convert.ToDateTime call as strToDateTime.
			dateTime = Convert.ToDateTime(text);
			this.Help.MakeNewDateTime(Params.Result, dateTime);
		}
		static StrToDateSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public StrToDateSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class StrToTimeSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("strToTime", new TOclType[] { this.Help.StringType }, TBoldOclDeduceMethod.tbodNo, this.Help.TimeSpanType, true, 124, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			string text;
			TimeSpan timeSpan;
			text = this.XString(Params.Nodes[0]);
			// TimeSpan.Parse expects the [-][d.]hh:mm[:ss[.fraction]] form; for example "1:30"
			// yields 1 hour 30 minutes and "2.04:00" yields 2 days 4 hours. Other text throws
			// FormatException, and out-of-range parts throw OverflowException.
			timeSpan = TimeSpan.Parse(text);
			this.Help.MakeNewTimeSpan(Params.Result, timeSpan);
		}
		static StrToTimeSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public StrToTimeSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class ObjectAtTimeSymbol : TBoldOclSymbol {
		protected override void Init() {
			// No fixed result type is passed (null); the result type is left to the tbodCopyArg1
			// deduce method.
			this.InternalInit("atTime", new TOclType[] { this.Help.ObjectType, this.Help.IntegerType }, TBoldOclDeduceMethod.tbodCopyArg1, null, true, 182, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			int time;
			// Node 1 holds the version number as a boxed integer; node 0 is the object to look up.
			time = TBoxedInteger.UnBox(Params.Nodes[1].Element.AsObject);
			// The element that VersionService.GetVersion returns for that time and object is set
			// on the result by reference, not owned by it.
			Params.Result.SetReferenceElement(this.Help.VersionService.GetVersion(time, Params.Nodes[0].Element));
		}
		static ObjectAtTimeSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public ObjectAtTimeSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class ObjectTimeStampSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("objectTimeStamp", new TOclType[] { this.Help.ObjectType }, TBoldOclDeduceMethod.tbodNo, this.Help.IntegerType, true, 182, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// The object's version number from the version service becomes an integer result.
			this.Help.MakeNewInteger(Params.Result, this.Help.VersionService.ElementVersion(Params.Nodes[0].Element));
		}
		static ObjectTimeStampSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public ObjectTimeStampSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class AllInstancesAtTimeSymbol : TBoldOclSymbol {
		protected override void Init() {
			// Takes a type and a version number; the result type is again left to a deduce method,
			// here TbodObjectlist.
			this.InternalInit("allInstancesAtTime", new TOclType[] { this.Help.TypeType, this.Help.IntegerType }, TBoldOclDeduceMethod.TbodObjectlist, null, true, 183, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			int time;
			IClass umlClass;
			time = TBoxedInteger.UnBox(Params.Nodes[1].Element.AsObject);
			// Only class classifiers are accepted; any other classifier kind raises
			// boertAllInstancesAtTimeOnlyOnClasses before the extent service is even checked.
			if (Params.Nodes[0].ClassifierValue.ClassifierType == ClassifierType.ctClass) {
				umlClass = (IClass)Params.Nodes[0].ClassifierValue;
				if ((object)this.Help.ExtentService != null) {
					// Takes the current extent of the class from ExtentService and asks the
					// version service for that list at the given time; without an extent service
					// the symbol raises boertCantGetAllInstances instead.
					Params.Result.SetReferenceElement(this.Help.VersionService.GetVersion(time, ((IElement)this.Help.ExtentService.AllInstances(umlClass))));
				}
				else {
					throw new EBoldOclRunTimeError(Eco.Internal.Units.BoldOclError.boertCantGetAllInstances);
				}
			}
			else {
				throw new EBoldOclRunTimeError(Eco.Internal.Units.BoldOclError.boertAllInstancesAtTimeOnlyOnClasses);
			}
		}
		static AllInstancesAtTimeSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public AllInstancesAtTimeSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class ExistingObjectSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("existing", new TOclType[] { this.Help.ObjectType }, TBoldOclDeduceMethod.tbodNo, this.Help.BooleanType, true, 184, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// The element must be an IObject; the result is true exactly when it is not marked
			// Deleted.
			this.Help.MakeNewBoolean(Params.Result, !((IObject)Params.Nodes[0].Element).Deleted);
		}
		static ExistingObjectSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public ExistingObjectSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class FilterOnTypeSymbol : TBoldOclSymbol {
		protected override void Init() {
			// The result type is derived by tbodListFromArg2 rather than given here.
			this.InternalInit("filterOnType", new TOclType[] { this.Help.ListType, this.Help.TypeType }, TBoldOclDeduceMethod.tbodListFromArg2, null, true, 185, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			IElementCollection source;
			IElementCollection filtered;
			int limit;
			int index;
			source = this.XList(Params.Nodes[0]);
			// A new collection of the result's OCL type gathers the matches.
			filtered = (IElementCollection)this.Help.CreateNewVariable(Params.Result.OCLType);
			index = 0;
			// Counting loop over indexes 0 to Count-1. The limit starts at Count-1, and the body
			// is skipped when that is negative (an empty list). Otherwise the limit becomes Count
			// and the do-while stops once the index reaches it. For a list of 3, the limit goes
			// from 2 to 3 and indexes 0, 1 and 2 are visited.
			limit = source.Count - 1;
			if (limit >= index) {
				limit = limit + 1;
				do {
					// Tests each element's own classifier, not the list's declared element type,
					// against the requested classifier; matches keep their source order.
					if (source[index].UmlType.EcoClassifier.IsA(Params.Nodes[1].ClassifierValue)) {
						filtered.Add(source[index]);
					}
					index = index + 1;
				} while (index != limit);
			}
			// The new list is handed to the result as owned, unlike the referenced elements set by
			// atTime and allInstancesAtTime.
			Params.Result.SetOwnedElement(filtered);
		}
		static FilterOnTypeSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public FilterOnTypeSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class TimeStampToTimeSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("timeStampToTime", new TOclType[] { this.Help.IntegerType }, TBoldOclDeduceMethod.tbodNo, this.Help.DateTimeType, true, 187, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			int timeStamp;
			timeStamp = this.XInteger(Params.Nodes[0]);
			DateTime dateTime;
			// The version service maps the version number to a clock time.
			dateTime = this.Help.VersionService.TimeForVersion(timeStamp);
			this.Help.MakeNewDateTime(Params.Result, dateTime);
		}
		static TimeStampToTimeSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public TimeStampToTimeSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class TimeToTimeStampSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("timeToTimeStamp", new TOclType[] { this.Help.DateTimeType }, TBoldOclDeduceMethod.tbodNo, this.Help.IntegerType, true, 188, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			DateTime dateTime;
			int timeStamp;
			dateTime = this.XDateTime(Params.Nodes[0]);
			// Reverse mapping: the version service gives the version number for the given clock
			// time.
			timeStamp = this.Help.VersionService.VersionAtTime(dateTime);
			this.Help.MakeNewInteger(Params.Result, timeStamp);
		}
		static TimeToTimeStampSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public TimeToTimeStampSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class SqlLikeSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("sqlLike", new TOclType[] { this.Help.StringType, this.Help.StringType }, TBoldOclDeduceMethod.tbodNo, this.Help.BooleanType, true, 175, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			Regex regex;
			// The second argument is the LIKE pattern, converted to a regular expression by
			// ToLikeRegex, and the first is the text tested. The Regex is built anew on every
			// evaluation.
			regex = new Regex(Eco.Internal.Units.BoldOclSymbolImplementations.ToLikeRegex(this.XString(Params.Nodes[1])));
			this.Help.MakeNewBoolean(Params.Result, regex.IsMatch(this.XString(Params.Nodes[0])));
		}
		static SqlLikeSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public SqlLikeSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class SqlLikeCaseInsensitiveSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("sqlLikeCaseInsensitive", new TOclType[] { this.Help.StringType, this.Help.StringType }, TBoldOclDeduceMethod.tbodNo, this.Help.BooleanType, true, 176, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			Regex regex;
			// Same as sqlLike, except that the regex is built with IgnoreCase.
			regex = new Regex(Eco.Internal.Units.BoldOclSymbolImplementations.ToLikeRegex(this.XString(Params.Nodes[1])), RegexOptions.IgnoreCase);
			this.Help.MakeNewBoolean(Params.Result, regex.IsMatch(this.XString(Params.Nodes[0])));
		}
		static SqlLikeCaseInsensitiveSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public SqlLikeCaseInsensitiveSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class RegExpMatchSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("regExpMatch", new TOclType[] { this.Help.StringType, this.Help.StringType }, TBoldOclDeduceMethod.tbodNo, this.Help.BooleanType, true, 177, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			Regex regex;
			// The pattern is used as given. IsMatch succeeds on a match anywhere in the text
			// unless the pattern anchors itself with ^ or $, and an invalid pattern makes the
			// Regex constructor throw ArgumentException.
			regex = new Regex(this.XString(Params.Nodes[1]));
			this.Help.MakeNewBoolean(Params.Result, regex.IsMatch(this.XString(Params.Nodes[0])));
		}
		static RegExpMatchSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public RegExpMatchSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class SumTimeSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("sumTime", new TOclType[] { this.Help.TimeSpanListType }, TBoldOclDeduceMethod.tbodNo, this.Help.TimeSpanType, true, 189, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			TimeSpan sum;
			IElementCollection source;
			int limit;
			int index;
			// Starts at zero, so a null or empty list yields TimeSpan.Zero.
			sum = TimeSpan.Zero;
			source = this.XList(Params.Nodes[0]);
			if ((object)source != null) {
				index = 0;
				limit = source.Count - 1;
				if (limit >= index) {
					limit = limit + 1;
					do {
						// Same counting loop as filterOnType; for elements of 1 hour and 30
						// minutes the sum is 1:30:00. TimeSpan.Add throws OverflowException if the
						// total leaves the TimeSpan range.
						sum = sum.Add(this.XTimeSpan(source[index]));
						index = index + 1;
					} while (index != limit);
				}
			}
			this.Help.MakeNewTimeSpan(Params.Result, sum);
		}
		static SumTimeSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public SumTimeSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class InDateRangeSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("inDateRange", new TOclType[] { this.Help.DateTimeType, this.Help.DateTimeType, this.Help.DateTimeType }, TBoldOclDeduceMethod.tbodNo, this.Help.BooleanType, true, 178, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			DateTime value;
			DateTime lower;
			DateTime upper;
			value = this.XDateTime(Params.Nodes[0]);
			lower = this.XDateTime(Params.Nodes[1]);
			upper = this.XDateTime(Params.Nodes[2]);
			// Both bounds are inclusive, so a value equal to lower or upper counts as in range. If
			// lower is after upper, no value can pass and the result is false.
			this.Help.MakeNewBoolean(Params.Result, value >= lower && value <= upper);
		}
		static InDateRangeSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public InDateRangeSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class InTimeRangeSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("inTimeRange", new TOclType[] { this.Help.TimeSpanType, this.Help.TimeSpanType, this.Help.TimeSpanType }, TBoldOclDeduceMethod.tbodNo, this.Help.BooleanType, true, 179, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			TimeSpan value;
			TimeSpan lower;
			TimeSpan upper;
			value = this.XTimeSpan(Params.Nodes[0]);
			lower = this.XTimeSpan(Params.Nodes[1]);
			upper = this.XTimeSpan(Params.Nodes[2]);
			// Same inclusive comparison for TimeSpans: with bounds 1:00 and 2:00, both 1:00 and
			// 2:00 are in range and 2:00:01 is not.
			this.Help.MakeNewBoolean(Params.Result, value >= lower && value <= upper);
		}
		static InTimeRangeSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public InTimeRangeSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
	class ExternalIdSymbol : TBoldOclSymbol {
		protected override void Init() {
			this.InternalInit("externalId", new TOclType[] { this.Help.ObjectType }, TBoldOclDeduceMethod.tbodNo, this.Help.StringType, true, 190, false);
		}
		public override void Evaluate(TBoldOclSymbolParameters Params) {
			// The element is cast to IObject, and ExternalIdService supplies its id string.
			this.Help.MakeNewString(Params.Result, this.Help.ExternalIdService.IdForObject((IObject)Params.Nodes[0].Element));
		}
		static ExternalIdSymbol() {
			RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclSymbolImplementations).TypeHandle);
		}
		public ExternalIdSymbol(TBoldOclSymbolHelp Help) : 
			base(Help) {
		}
	}
}
