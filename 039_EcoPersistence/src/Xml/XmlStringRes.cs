/*
 * Exposes the message and label texts used by the file and XML mappers as static members. Each
 * member fetches its text through the inherited GetString under a key equal to the member's own
 * name. Texts without placeholders are properties, and texts with placeholders are methods that
 * fill the fetched template with their arguments under the invariant culture. Nothing is cached
 * here, so every access performs a fresh lookup.
 */
namespace Eco.Persistence.Xml {

	using System;
	using System.Globalization;
	using System.Resources;
	using Eco.Globalization;

	public sealed class XmlStringRes : StringResources {
		
		/// <summary>
		/// Every member routes through here and passes this class's type together with the key to
		/// the inherited GetString.
		/// </summary>
		internal static string InternalGetString(string key) {
			return GetString(typeof(XmlStringRes), key);
		}
		
		/// <summary>
		/// Used as the designer description of the FileName property.
		/// </summary>
		public static string sPropertyFileName {
			get {
					return InternalGetString("sPropertyFileName");
			}
		}
		
		public static string sPropertyCacheData {
			get {
					return InternalGetString("sPropertyCacheData");
			}
		}
		
		public static string sWrongPMapperReturned {
			get {
					return InternalGetString("sWrongPMapperReturned");
			}
		}
		
		public static string sObjectNotFoundInFile {
			get {
					return InternalGetString("sObjectNotFoundInFile");
			}
		}
		
		public static string sPersistenceHandleIsActive {
			get {
					return InternalGetString("sPersistenceHandleIsActive");
			}
		}
		
		public static string sInconsistentUmlRtModel {
			get {
					return InternalGetString("sInconsistentUmlRtModel");
			}
		}
		
		public static string sFileIsInconsistent {
			get {
					return InternalGetString("sFileIsInconsistent");
			}
		}
		
		/// <summary>
		/// Thrown by the file mapper in single-user mode when the file's write time differs from
		/// the one it recorded.
		/// </summary>
		public static string sFileWrittenSinceLastAccess {
			get {
					return InternalGetString("sFileWrittenSinceLastAccess");
			}
		}
		
		public static string sPreconditionsNotAllowed {
			get {
					return InternalGetString("sPreconditionsNotAllowed");
			}
		}
		
		/// <summary>
		/// The invariant culture keeps the formatting of the argument independent of the current
		/// thread culture. The template may reference only {0}; a higher placeholder makes
		/// String.Format throw FormatException.
		/// </summary>
		public static string sUnsupportedCondition(object param0) {
			return String.Format(CultureInfo.InvariantCulture, InternalGetString("sUnsupportedCondition"), param0);
		}
		
		/// <summary>
		/// FileName takes its category text from a different resource class, not from this
		/// property.
		/// </summary>
		public static string sCategoryPersistence {
			get {
					return InternalGetString("sCategoryPersistence");
			}
		}
		
		public static string sPropertySyncHandler {
			get {
					return InternalGetString("sPropertySyncHandler");
			}
		}
		
		public static string sSyncNotActive {
			get {
					return InternalGetString("sSyncNotActive");
			}
		}
		
		/// <summary>
		/// Called with the file name and the parser's message when an XML file cannot be loaded.
		/// </summary>
		public static string sFailedToLoadXmlFile(object param0, object param1) {
			return String.Format(CultureInfo.InvariantCulture, InternalGetString("sFailedToLoadXmlFile"), param0, param1);
		}
		
		/// <summary>
		/// Raised when a counter key is neither an attribute nor the id or version key.
		/// </summary>
		public static string UnknownAutoincKey {
			get {
					return InternalGetString("UnknownAutoincKey");
			}
		}
		
		public static string sHelpSetFilename {
			get {
					return InternalGetString("sHelpSetFilename");
			}
		}
		
		public static string sSpecifyXmlFile {
			get {
					return InternalGetString("sSpecifyXmlFile");
			}
		}
		
		public static string sXmlFileFilter {
			get {
					return InternalGetString("sXmlFileFilter");
			}
		}
		
		public static string FilenameNotSet(object param0, object param1) {
			return String.Format(CultureInfo.InvariantCulture, InternalGetString("FilenameNotSet"), param0, param1);
		}
		
		/// <summary>
		/// The five arguments fill placeholders {0} through {4} in order, so callers must pass them
		/// in the order the template expects.
		/// </summary>
		public static string UnableToHandleAttribute(object param0, object param1, object param2, object param3, object param4) {
			return String.Format(CultureInfo.InvariantCulture, InternalGetString("UnableToHandleAttribute"), param0, param1, param2, param3, param4);
		}
		
		public static string InvalidAssociatedType(object param0, object param1, object param2, object param3) {
			return String.Format(CultureInfo.InvariantCulture, InternalGetString("InvalidAssociatedType"), param0, param1, param2, param3);
		}
		
		public static string UnknownAssociatedType(object param0, object param1, object param2) {
			return String.Format(CultureInfo.InvariantCulture, InternalGetString("UnknownAssociatedType"), param0, param1, param2);
		}
		
		public static string UnknownAttribute(object param0, object param1) {
			return String.Format(CultureInfo.InvariantCulture, InternalGetString("UnknownAttribute"), param0, param1);
		}
		
		public static string UnknownLink(object param0, object param1) {
			return String.Format(CultureInfo.InvariantCulture, InternalGetString("UnknownLink"), param0, param1);
		}
		
		public static string ObjectWithNoId(object param0) {
			return String.Format(CultureInfo.InvariantCulture, InternalGetString("ObjectWithNoId"), param0);
		}
		
		public static string UnknownClass(object param0) {
			return String.Format(CultureInfo.InvariantCulture, InternalGetString("UnknownClass"), param0);
		}
		
		public static string XmlDocumentContainsNoDatablock {
			get {
					return InternalGetString("XmlDocumentContainsNoDatablock");
			}
		}
		
	}
}
