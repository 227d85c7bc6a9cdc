/*
 * Holds runtime state for one database, namely its IDatabase, a current time stamp and a name,
 * along with a set of object-introspection members. Each of those members forwards to the
 * TObjectHelper method of the same name. Instance members pass this, while the static ones pass
 * the DatabaseRTFactory given as Self, so they report on that object rather than on a TDatabaseRT.
 */
namespace Eco.Internal
{
    using System.Reflection;
    using Elrevia.Delphi;
    using Eco.Persistence.Connection;

    public partial class TDatabaseRT
    {
        public IDatabase Database;
        public int CurrentTimeStamp;
        public string Name;

        /// <summary>
        /// Forwards this instance to TObjectHelper.Free; the three public fields are not cleared
        /// here.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public DelphiClassType ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Static, so the result depends only on Self and not on any TDatabaseRT instance.
        /// </summary>
        public static string ClassName(DatabaseRTFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(DatabaseRTFactory Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        public static DelphiClassType ClassParent(DatabaseRTFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static System.Type ClassInfo(DatabaseRTFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(DatabaseRTFactory Self, DelphiClassType AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(DatabaseRTFactory Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static string MethodName(DatabaseRTFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
