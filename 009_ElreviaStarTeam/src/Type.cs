/*
 * Exposes a library Type, with its properties, filters, queries and access-control lists, as a
 * .NET class implementing ISecurableContainer. Every member forwards to the library object in
 * m_impl. Results are turned into wrapper types through each class's Wrap, so a null library
 * result becomes a null wrapper. Library exceptions are rethrown through Wrapper.Wrap. Three
 * private event-source classes route listener registration to the library Type: query and filter
 * sources both go through addFilterQueryListener, and type sources go through addTypeListener. The
 * New...EventSource factory methods bind each source to this instance.
 */
using System;
using Elrevia.StarTeam;
using Elrevia.StarTeam.Util.JSharp;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util;
namespace Elrevia.StarTeam
{
    ////
    //  Wrapper for class com.quavavio.starteam.Type
    ////
#line 108 "SDKWrap.jsl"
    public class Type : Elrevia.StarTeam.ISecurableContainer
    {
#line 108 "SDKWrap.jsl"
        /// <summary>
        /// Turns a wrapper back into the library Type; a null wrapper gives null, so conversions
        /// such as the one in IsEqualTo do not fail on null.
        /// </summary>
        public static implicit operator com.quavavio.starteam.Type  (Type arg)
#line 108 "SDKWrap.jsl"
        {
#line 108 "SDKWrap.jsl"
            return arg != null ? arg.m_impl : null;
        }

#line 108 "SDKWrap.jsl"
        /// <summary>
        /// The single library object that every member below reads and writes; the wrapper keeps no
        /// other state.
        /// </summary>
        private com.quavavio.starteam.Type m_impl = null;

#line 138 "SDKWrap.jsl"
        /// <summary>
        /// Stores impl as given, null included; Wrap is the route that maps null to null.
        /// </summary>
        public Type(com.quavavio.starteam.Type impl)
#line 138 "SDKWrap.jsl"
        {
#line 140 "SDKWrap.jsl"
            this.m_impl = impl;
        }

#line 142 "SDKWrap.jsl"
        /// <summary>
        /// Null input returns null, so the library's absent results stay null for callers.
        /// </summary>
        public static Type Wrap(com.quavavio.starteam.Type impl)
#line 142 "SDKWrap.jsl"
        {
#line 142 "SDKWrap.jsl"
            return impl != null ? new Type(impl) : null;
        }

#line 146 "SDKWrap.jsl"
        /// <summary>
        /// Casts the library object to System.ICloneable, clones it, and passes the clone to the
        /// general Wrapper.Wrap. The result is therefore typed only as object, unlike Copy, which
        /// returns a Type.
        /// </summary>
        public virtual System.Object Clone()
#line 146 "SDKWrap.jsl"
        {
#line 146 "SDKWrap.jsl"
            try {
#line 150 "SDKWrap.jsl"
                return Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(((System.ICloneable)m_impl).Clone());
            }
            catch (java.lang.Throwable jsex) {
#line 154 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 159 "SDKWrap.jsl"
        /// <summary>
        /// This overload adds a typeName to the check; the overload below passes only the
        /// permission value to the library.
        /// </summary>
        public virtual bool HasPermission(int permissions, System.String typeName)
#line 159 "SDKWrap.jsl"
        {
#line 159 "SDKWrap.jsl"
            try {
#line 163 "SDKWrap.jsl"
                return m_impl.hasPermission(permissions, System.Convert.ToString(typeName));
            }
            catch (java.lang.Throwable jsex) {
#line 167 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 172 "SDKWrap.jsl"
        /// <summary>
        /// The ACL wrapper becomes the library's AclEntry[] through a conversion that ACL supplies;
        /// GetContainerLevelACL reads back the list stored under the same typeName.
        /// </summary>
        public virtual void SetContainerLevelACL(ACL acl, System.String typeName)
#line 172 "SDKWrap.jsl"
        {
#line 172 "SDKWrap.jsl"
            try {
#line 176 "SDKWrap.jsl"
                m_impl.setContainerLevelACL((com.quavavio.starteam.AclEntry[]) acl, System.Convert.ToString(typeName));
            }
            catch (java.lang.Throwable jsex) {
#line 180 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 185 "SDKWrap.jsl"
        public virtual ACL GetContainerLevelACL(System.String typeName)
#line 185 "SDKWrap.jsl"
        {
#line 185 "SDKWrap.jsl"
            try {
#line 189 "SDKWrap.jsl"
                return ACL.Wrap(m_impl.getContainerLevelACL(System.Convert.ToString(typeName)));
            }
            catch (java.lang.Throwable jsex) {
#line 193 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 198 "SDKWrap.jsl"
        public virtual bool HasPermission(int permissions)
#line 198 "SDKWrap.jsl"
        {
#line 198 "SDKWrap.jsl"
            try {
#line 202 "SDKWrap.jsl"
                return m_impl.hasPermission(permissions);
            }
            catch (java.lang.Throwable jsex) {
#line 206 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 211 "SDKWrap.jsl"
        /// <summary>
        /// Query lookup comes in pairs: HasQueryForID or HasQueryForName can be asked first, and
        /// the Get methods wrap the result with Query.Wrap, so a null from the library stays null.
        /// </summary>
        public virtual Query GetQueryForID(int ID)
#line 211 "SDKWrap.jsl"
        {
#line 211 "SDKWrap.jsl"
            try {
#line 215 "SDKWrap.jsl"
                return Query.Wrap(m_impl.getQueryForID(ID));
            }
            catch (java.lang.Throwable jsex) {
#line 219 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 224 "SDKWrap.jsl"
        public virtual bool HasQueryForID(int ID)
#line 224 "SDKWrap.jsl"
        {
#line 224 "SDKWrap.jsl"
            try {
#line 228 "SDKWrap.jsl"
                return m_impl.hasQueryForID(ID);
            }
            catch (java.lang.Throwable jsex) {
#line 232 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 237 "SDKWrap.jsl"
        public virtual Query GetQueryForName(System.String name)
#line 237 "SDKWrap.jsl"
        {
#line 237 "SDKWrap.jsl"
            try {
#line 241 "SDKWrap.jsl"
                return Query.Wrap(m_impl.getQueryForName(System.Convert.ToString(name)));
            }
            catch (java.lang.Throwable jsex) {
#line 245 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 250 "SDKWrap.jsl"
        public virtual bool HasQueryForName(System.String name)
#line 250 "SDKWrap.jsl"
        {
#line 250 "SDKWrap.jsl"
            try {
#line 254 "SDKWrap.jsl"
                return m_impl.hasQueryForName(System.Convert.ToString(name));
            }
            catch (java.lang.Throwable jsex) {
#line 258 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 263 "SDKWrap.jsl"
        /// <summary>
        /// Filter lookups repeat the query pattern above, with results wrapped through Filter.Wrap.
        /// </summary>
        public virtual Filter GetFilterForID(int ID)
#line 263 "SDKWrap.jsl"
        {
#line 263 "SDKWrap.jsl"
            try {
#line 267 "SDKWrap.jsl"
                return Filter.Wrap(m_impl.getFilterForID(ID));
            }
            catch (java.lang.Throwable jsex) {
#line 271 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 276 "SDKWrap.jsl"
        public virtual bool HasFilterForID(int ID)
#line 276 "SDKWrap.jsl"
        {
#line 276 "SDKWrap.jsl"
            try {
#line 280 "SDKWrap.jsl"
                return m_impl.hasFilterForID(ID);
            }
            catch (java.lang.Throwable jsex) {
#line 284 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 289 "SDKWrap.jsl"
        public virtual Filter GetFilterForName(System.String name)
#line 289 "SDKWrap.jsl"
        {
#line 289 "SDKWrap.jsl"
            try {
#line 293 "SDKWrap.jsl"
                return Filter.Wrap(m_impl.getFilterForName(System.Convert.ToString(name)));
            }
            catch (java.lang.Throwable jsex) {
#line 297 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 302 "SDKWrap.jsl"
        public virtual bool HasFilterForName(System.String name)
#line 302 "SDKWrap.jsl"
        {
#line 302 "SDKWrap.jsl"
            try {
#line 306 "SDKWrap.jsl"
                return m_impl.hasFilterForName(System.Convert.ToString(name));
            }
            catch (java.lang.Throwable jsex) {
#line 310 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 315 "SDKWrap.jsl"
        /// <summary>
        /// Refresh, DiscardFiltersAndQueries and IsRefreshFiltersAndQueriesRequired all act on the
        /// library's filter and query state. This wrapper caches nothing, so Filters and Queries
        /// read after them show whatever the library then holds.
        /// </summary>
        public virtual void RefreshFiltersAndQueries()
#line 315 "SDKWrap.jsl"
        {
#line 315 "SDKWrap.jsl"
            try {
#line 319 "SDKWrap.jsl"
                m_impl.refreshFiltersAndQueries();
            }
            catch (java.lang.Throwable jsex) {
#line 323 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 328 "SDKWrap.jsl"
        /// <summary>
        /// The string array goes to the library as is, with no per-element conversion, and the
        /// returned collection is wrapped by PropertyCollection.Wrap.
        /// </summary>
        public virtual PropertyCollection PropertiesForNames(System.String[] propertyNames)
#line 328 "SDKWrap.jsl"
        {
#line 328 "SDKWrap.jsl"
            try {
#line 332 "SDKWrap.jsl"
                return PropertyCollection.Wrap(m_impl.propertiesForNames(propertyNames));
            }
            catch (java.lang.Throwable jsex) {
#line 336 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 341 "SDKWrap.jsl"
        /// <summary>
        /// Property lookup by numeric ID; the result of PidForIndex can be checked here and then
        /// fetched with PropertyForPID.
        /// </summary>
        public virtual bool HasPropertyForPID(int propertyID)
#line 341 "SDKWrap.jsl"
        {
#line 341 "SDKWrap.jsl"
            try {
#line 345 "SDKWrap.jsl"
                return m_impl.hasPropertyForPID(propertyID);
            }
            catch (java.lang.Throwable jsex) {
#line 349 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 354 "SDKWrap.jsl"
        public virtual Property PropertyForPID(int propertyID)
#line 354 "SDKWrap.jsl"
        {
#line 354 "SDKWrap.jsl"
            try {
#line 358 "SDKWrap.jsl"
                return Property.Wrap(m_impl.propertyForPID(propertyID));
            }
            catch (java.lang.Throwable jsex) {
#line 362 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 367 "SDKWrap.jsl"
        /// <summary>
        /// Name-based property lookup, in the same has-then-get pattern as the ID-based pair above.
        /// </summary>
        public virtual bool HasPropertyForName(System.String propertyName)
#line 367 "SDKWrap.jsl"
        {
#line 367 "SDKWrap.jsl"
            try {
#line 371 "SDKWrap.jsl"
                return m_impl.hasPropertyForName(System.Convert.ToString(propertyName));
            }
            catch (java.lang.Throwable jsex) {
#line 375 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 380 "SDKWrap.jsl"
        public virtual Property PropertyForName(System.String propertyName)
#line 380 "SDKWrap.jsl"
        {
#line 380 "SDKWrap.jsl"
            try {
#line 384 "SDKWrap.jsl"
                return Property.Wrap(m_impl.propertyForName(System.Convert.ToString(propertyName)));
            }
            catch (java.lang.Throwable jsex) {
#line 388 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 393 "SDKWrap.jsl"
        /// <summary>
        /// The comparison is done by the library. This class overrides neither Equals nor
        /// GetHashCode, so Equals on two Type wrappers compares references even when IsEqualTo
        /// returns true.
        /// </summary>
        public virtual bool IsEqualTo(Type type)
#line 393 "SDKWrap.jsl"
        {
#line 393 "SDKWrap.jsl"
            try {
#line 397 "SDKWrap.jsl"
                return m_impl.isEqualTo((com.quavavio.starteam.Type) type);
            }
            catch (java.lang.Throwable jsex) {
#line 401 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 406 "SDKWrap.jsl"
        /// <summary>
        /// Returns a typed Type wrapper around the library's copy(), whereas Clone returns an
        /// untyped object from ICloneable.
        /// </summary>
        public virtual Type Copy()
#line 406 "SDKWrap.jsl"
        {
#line 406 "SDKWrap.jsl"
            try {
#line 410 "SDKWrap.jsl"
                return Type.Wrap(m_impl.copy());
            }
            catch (java.lang.Throwable jsex) {
#line 414 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

        /// <summary>
        /// Forwards directly to the library; see the refresh notes above.
        /// </summary>
        public virtual void DiscardFiltersAndQueries()
#line 417 "SDKWrap.jsl"
        {
#line 417 "SDKWrap.jsl"
            try {
#line 421 "SDKWrap.jsl"
                m_impl.discardFiltersAndQueries();
            }
            catch (java.lang.Throwable jsex) {
#line 425 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }

#line 430 "SDKWrap.jsl"
        /// <summary>
        /// Passes the index to the library and returns its property ID, which PropertyForPID or
        /// HasPropertyForPID can then take.
        /// </summary>
        public virtual int PidForIndex(int i)
#line 430 "SDKWrap.jsl"
        {
#line 430 "SDKWrap.jsl"
            try {
#line 434 "SDKWrap.jsl"
                return m_impl.pidForIndex(i);
            }
            catch (java.lang.Throwable jsex) {
#line 438 "SDKWrap.jsl"
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 443 "SDKWrap.jsl"
        /// <summary>
        /// The getter wraps the library's list with ACL.Wrap, and the setter converts the ACL back
        /// to AclEntry[]; ComponentACL and QueryACL below follow the same pattern.
        /// </summary>
        public ACL FilterACL {
#line 443 "SDKWrap.jsl"
            get {
#line 443 "SDKWrap.jsl"
                try {
#line 447 "SDKWrap.jsl"
                    return ACL.Wrap(m_impl.getFilterACL());
                }
                catch (java.lang.Throwable jsex) {
#line 451 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
#line 458 "SDKWrap.jsl"
            set {
#line 458 "SDKWrap.jsl"
                try {
#line 462 "SDKWrap.jsl"
                    m_impl.setFilterACL((com.quavavio.starteam.AclEntry[]) value);
                }
                catch (java.lang.Throwable jsex) {
#line 466 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 471 "SDKWrap.jsl"
        /// <summary>
        /// Read from the library on each access, not counted from Properties.
        /// </summary>
        public int PropertyCount {
#line 471 "SDKWrap.jsl"
            get {
#line 471 "SDKWrap.jsl"
                try {
#line 475 "SDKWrap.jsl"
                    return m_impl.getPropertyCount();
                }
                catch (java.lang.Throwable jsex) {
#line 479 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 485 "SDKWrap.jsl"
        /// <summary>
        /// Two separate library names for the type; Name below is a third, each read with its own
        /// call.
        /// </summary>
        public System.String DisplayName {
#line 485 "SDKWrap.jsl"
            get {
#line 485 "SDKWrap.jsl"
                try {
#line 487 "SDKWrap.jsl"
                    return m_impl.getDisplayName();
                }
                catch (java.lang.Throwable jsex) {
#line 493 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 497 "SDKWrap.jsl"
        public System.String DBTableName {
#line 497 "SDKWrap.jsl"
            get {
#line 497 "SDKWrap.jsl"
                try {
#line 499 "SDKWrap.jsl"
                    return m_impl.getDBTableName();
                }
                catch (java.lang.Throwable jsex) {
#line 505 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 508 "SDKWrap.jsl"
        public ACL ComponentACL {
#line 508 "SDKWrap.jsl"
            get {
#line 508 "SDKWrap.jsl"
                try {
#line 512 "SDKWrap.jsl"
                    return ACL.Wrap(m_impl.getComponentACL());
                }
                catch (java.lang.Throwable jsex) {
#line 516 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
#line 523 "SDKWrap.jsl"
            set {
#line 523 "SDKWrap.jsl"
                try {
#line 525 "SDKWrap.jsl"
                    m_impl.setComponentACL((com.quavavio.starteam.AclEntry[]) value);
                }
                catch (java.lang.Throwable jsex) {
#line 531 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 535 "SDKWrap.jsl"
        /// <summary>
        /// A fresh QueryCollection wrapper is built on every read around whatever the library
        /// returns.
        /// </summary>
        public QueryCollection Queries {
#line 535 "SDKWrap.jsl"
            get {
#line 535 "SDKWrap.jsl"
                try {
#line 539 "SDKWrap.jsl"
                    return QueryCollection.Wrap(m_impl.getQueries());
                }
                catch (java.lang.Throwable jsex) {
#line 543 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 547 "SDKWrap.jsl"
        /// <summary>
        /// Builds a new ISecurableContainerAdapter around the library's parent container on every
        /// read, instead of calling a Wrap method, so each access yields a separate adapter object.
        /// </summary>
        public ISecurableContainer ParentContainer {
#line 547 "SDKWrap.jsl"
            get {
#line 547 "SDKWrap.jsl"
                try {
#line 551 "SDKWrap.jsl"
                    return new ISecurableContainerAdapter(m_impl.getParentContainer());
                }
                catch (java.lang.Throwable jsex) {
#line 555 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 559 "SDKWrap.jsl"
        /// <summary>
        /// Fully qualified so that the call reaches the Server class's static Wrap, whose name this
        /// property shares; Catalog below does the same.
        /// </summary>
        public Server Server {
#line 559 "SDKWrap.jsl"
            get {
#line 559 "SDKWrap.jsl"
                try {
#line 563 "SDKWrap.jsl"
                    return Elrevia.StarTeam.Server.Wrap(m_impl.getServer());
                }
                catch (java.lang.Throwable jsex) {
#line 567 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 569 "SDKWrap.jsl"
        public int ClassID {
#line 569 "SDKWrap.jsl"
            get {
#line 569 "SDKWrap.jsl"
                try {
#line 573 "SDKWrap.jsl"
                    return m_impl.getClassID();
                }
                catch (java.lang.Throwable jsex) {
#line 577 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 583 "SDKWrap.jsl"
        /// <summary>
        /// Read from the library on every access.
        /// </summary>
        public bool IsMPXSupported {
#line 583 "SDKWrap.jsl"
            get {
#line 583 "SDKWrap.jsl"
                try {
#line 585 "SDKWrap.jsl"
                    return m_impl.isMPXSupported();
                }
                catch (java.lang.Throwable jsex) {
#line 591 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 594 "SDKWrap.jsl"
        public PropertyCollection Properties {
#line 594 "SDKWrap.jsl"
            get {
#line 594 "SDKWrap.jsl"
                try {
#line 598 "SDKWrap.jsl"
                    return PropertyCollection.Wrap(m_impl.getProperties());
                }
                catch (java.lang.Throwable jsex) {
#line 602 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 606 "SDKWrap.jsl"
        /// <summary>
        /// The library GUID is wrapped through Util.GUID.Wrap.
        /// </summary>
        public Elrevia.StarTeam.Util.GUID ComponentGUID {
#line 606 "SDKWrap.jsl"
            get {
#line 606 "SDKWrap.jsl"
                try {
#line 610 "SDKWrap.jsl"
                    return Elrevia.StarTeam.Util.GUID.Wrap(m_impl.getComponentGUID());
                }
                catch (java.lang.Throwable jsex) {
#line 614 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 618 "SDKWrap.jsl"
        public ACL QueryACL {
#line 618 "SDKWrap.jsl"
            get {
#line 618 "SDKWrap.jsl"
                try {
#line 622 "SDKWrap.jsl"
                    return ACL.Wrap(m_impl.getQueryACL());
                }
                catch (java.lang.Throwable jsex) {
#line 626 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
#line 633 "SDKWrap.jsl"
            set {
#line 633 "SDKWrap.jsl"
                try {
#line 635 "SDKWrap.jsl"
                    m_impl.setQueryACL((com.quavavio.starteam.AclEntry[]) value);
                }
                catch (java.lang.Throwable jsex) {
#line 641 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 645 "SDKWrap.jsl"
        /// <summary>
        /// Reports the library's flag for whether RefreshFiltersAndQueries is needed; the wrapper
        /// does not act on it.
        /// </summary>
        public bool IsRefreshFiltersAndQueriesRequired {
#line 645 "SDKWrap.jsl"
            get {
#line 645 "SDKWrap.jsl"
                try {
#line 649 "SDKWrap.jsl"
                    return m_impl.isRefreshFiltersAndQueriesRequired();
                }
                catch (java.lang.Throwable jsex) {
#line 653 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 657 "SDKWrap.jsl"
        public System.String Name {
#line 657 "SDKWrap.jsl"
            get {
#line 657 "SDKWrap.jsl"
                try {
#line 661 "SDKWrap.jsl"
                    return m_impl.getName();
                }
                catch (java.lang.Throwable jsex) {
#line 665 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 671 "SDKWrap.jsl"
        /// <summary>
        /// IsItemType and IsComponentType are separate library queries; neither is derived from the
        /// other here.
        /// </summary>
        public bool IsItemType {
#line 671 "SDKWrap.jsl"
            get {
#line 671 "SDKWrap.jsl"
                try {
#line 673 "SDKWrap.jsl"
                    return m_impl.isItemType();
                }
                catch (java.lang.Throwable jsex) {
#line 679 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 682 "SDKWrap.jsl"
        public Catalog Catalog {
#line 682 "SDKWrap.jsl"
            get {
#line 682 "SDKWrap.jsl"
                try {
#line 686 "SDKWrap.jsl"
                    return Elrevia.StarTeam.Catalog.Wrap(m_impl.getCatalog());
                }
                catch (java.lang.Throwable jsex) {
#line 690 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 694 "SDKWrap.jsl"
        /// <summary>
        /// Same text as a ToDebugString call, offered as a property.
        /// </summary>
        public System.String DebugString {
#line 694 "SDKWrap.jsl"
            get {
#line 694 "SDKWrap.jsl"
                try {
#line 698 "SDKWrap.jsl"
                    return m_impl.toDebugString();
                }
                catch (java.lang.Throwable jsex) {
#line 702 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 708 "SDKWrap.jsl"
        public bool IsComponentType {
#line 708 "SDKWrap.jsl"
            get {
#line 708 "SDKWrap.jsl"
                try {
#line 710 "SDKWrap.jsl"
                    return m_impl.isComponentType();
                }
                catch (java.lang.Throwable jsex) {
#line 716 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 719 "SDKWrap.jsl"
        public FilterCollection Filters {
#line 719 "SDKWrap.jsl"
            get {
#line 719 "SDKWrap.jsl"
                try {
#line 723 "SDKWrap.jsl"
                    return FilterCollection.Wrap(m_impl.getFilters());
                }
                catch (java.lang.Throwable jsex) {
#line 727 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }

#line 751 "SDKWrap.jsl"
        /// <summary>
        /// Adapts a QueryEventSource to this Type. Listener calls read the owning wrapper back from
        /// Parent, convert it to the library Type, and cast the QueryListener to
        /// IFilterQueryListener, so query listeners register through the same library method as
        /// filter listeners.
        /// </summary>
        private class MyQueryEventSource : QueryEventSource
#line 751 "SDKWrap.jsl"
        {
#line 753 "SDKWrap.jsl"
            /// <summary>
            /// The Type handed to the base constructor is what the listener methods read back
            /// through Parent and cast to Type.
            /// </summary>
            internal MyQueryEventSource(Type parent)
#line 753 "SDKWrap.jsl"
                : base(parent)
            {
            }

#line 758 "SDKWrap.jsl"
            /// <summary>
            /// Registration happens on the library object each time; the source itself keeps no
            /// listener list.
            /// </summary>
            internal override void addListener(com.quavavio.starteam.QueryListener L)
#line 758 "SDKWrap.jsl"
            {
#line 758 "SDKWrap.jsl"
                try {
#line 762 "SDKWrap.jsl"
                    ((com.quavavio.starteam.Type) ((Elrevia.StarTeam.Type) Parent)).addFilterQueryListener((com.quavavio.starteam.IFilterQueryListener) L);
                }
                catch (java.lang.Throwable jsex) {
#line 766 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }

#line 772 "SDKWrap.jsl"
            /// <summary>
            /// Undoes addListener through removeFilterQueryListener, with the same conversions.
            /// </summary>
            internal override void removeListener(com.quavavio.starteam.QueryListener L)
#line 772 "SDKWrap.jsl"
            {
#line 772 "SDKWrap.jsl"
                try {
#line 776 "SDKWrap.jsl"
                    ((com.quavavio.starteam.Type) ((Elrevia.StarTeam.Type) Parent)).removeFilterQueryListener((com.quavavio.starteam.IFilterQueryListener) L);
                }
                catch (java.lang.Throwable jsex) {
#line 780 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }

#line 791 "SDKWrap.jsl"
        /// <summary>
        /// Identical library calls to MyQueryEventSource; the only difference is that it accepts
        /// FilterListener, which is also cast to IFilterQueryListener.
        /// </summary>
        private class MyFilterEventSource : FilterEventSource
#line 791 "SDKWrap.jsl"
        {
#line 793 "SDKWrap.jsl"
            internal MyFilterEventSource(Type parent)
#line 793 "SDKWrap.jsl"
                : base(parent)
            {
            }

#line 798 "SDKWrap.jsl"
            internal override void addListener(com.quavavio.starteam.FilterListener L)
#line 798 "SDKWrap.jsl"
            {
#line 798 "SDKWrap.jsl"
                try {
#line 802 "SDKWrap.jsl"
                    ((com.quavavio.starteam.Type) ((Elrevia.StarTeam.Type) Parent)).addFilterQueryListener((com.quavavio.starteam.IFilterQueryListener) L);
                }
                catch (java.lang.Throwable jsex) {
#line 806 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }

#line 812 "SDKWrap.jsl"
            internal override void removeListener(com.quavavio.starteam.FilterListener L)
#line 812 "SDKWrap.jsl"
            {
#line 812 "SDKWrap.jsl"
                try {
#line 816 "SDKWrap.jsl"
                    ((com.quavavio.starteam.Type) ((Elrevia.StarTeam.Type) Parent)).removeFilterQueryListener((com.quavavio.starteam.IFilterQueryListener) L);
                }
                catch (java.lang.Throwable jsex) {
#line 820 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }

#line 831 "SDKWrap.jsl"
        /// <summary>
        /// Unlike the two sources above, this one passes the TypeListener to addTypeListener and
        /// removeTypeListener without a cast.
        /// </summary>
        private class MyTypeEventSource : TypeEventSource
#line 831 "SDKWrap.jsl"
        {
#line 833 "SDKWrap.jsl"
            internal MyTypeEventSource(Type parent)
#line 833 "SDKWrap.jsl"
                : base(parent)
            {
            }

#line 838 "SDKWrap.jsl"
            internal override void addListener(com.quavavio.starteam.TypeListener L)
#line 838 "SDKWrap.jsl"
            {
#line 838 "SDKWrap.jsl"
                try {
#line 842 "SDKWrap.jsl"
                    ((com.quavavio.starteam.Type) ((Elrevia.StarTeam.Type) Parent)).addTypeListener(L);
                }
                catch (java.lang.Throwable jsex) {
#line 846 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }

#line 852 "SDKWrap.jsl"
            internal override void removeListener(com.quavavio.starteam.TypeListener L)
#line 852 "SDKWrap.jsl"
            {
#line 852 "SDKWrap.jsl"
                try {
#line 856 "SDKWrap.jsl"
                    ((com.quavavio.starteam.Type) ((Elrevia.StarTeam.Type) Parent)).removeTypeListener(L);
                }
                catch (java.lang.Throwable jsex) {
#line 860 "SDKWrap.jsl"
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }

#line 872 "SDKWrap.jsl"
        /// <summary>
        /// Each call builds a separate source bound to this wrapper, but every source registers on
        /// the one shared library object.
        /// </summary>
        public QueryEventSource NewQueryEventSource()
#line 872 "SDKWrap.jsl"
        {
#line 872 "SDKWrap.jsl"
            return new MyQueryEventSource(this);
        }

#line 875 "SDKWrap.jsl"
        /// <summary>
        /// Same as NewQueryEventSource, for filter listeners.
        /// </summary>
        public FilterEventSource NewFilterEventSource()
#line 875 "SDKWrap.jsl"
        {
#line 875 "SDKWrap.jsl"
            return new MyFilterEventSource(this);
        }

#line 878 "SDKWrap.jsl"
        /// <summary>
        /// Same as NewQueryEventSource, for type listeners.
        /// </summary>
        public TypeEventSource NewTypeEventSource()
#line 878 "SDKWrap.jsl"
        {
#line 878 "SDKWrap.jsl"
            return new MyTypeEventSource(this);
        }
    }
}
