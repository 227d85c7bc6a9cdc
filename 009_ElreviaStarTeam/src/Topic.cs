/*
 * Exposes a topic object from the com.quavavio.starteam library as a .NET class derived from Item.
 * Each instance holds one library Topic in m_impl and forwards every method and property to it, so
 * all reads and writes go straight through with no state kept on this side. Each member catches
 * java.lang.Throwable from the library and rethrows whatever Wrapper.Wrap returns for it. The
 * implicit operator and Wrap convert between wrapper and library object in the two directions, and
 * both map null to null.
 */
using System;
using Elrevia.StarTeam;
using Elrevia.StarTeam.Util.JSharp;
using com.quavavio.starteam;
namespace Elrevia.StarTeam
{
    ////
    //  Wrapper for class com.quavavio.starteam.Topic
    ////
    public class Topic : Elrevia.StarTeam.Item, ISecurableObject
    {
        /// <summary>
        /// Lets a wrapper stand wherever the library Topic is expected; a null wrapper converts to
        /// null instead of failing on arg.m_impl.
        /// </summary>
        public static implicit operator com.quavavio.starteam.Topic  (Topic arg)
        {
            return arg != null ? arg.m_impl : null;
        }

        /// <summary>
        /// A Topic-typed reference to the same object given to the base constructor, so members can
        /// call Topic-only library methods without casting.
        /// </summary>
        private com.quavavio.starteam.Topic m_impl = null;

        /// <summary>
        /// The base Item constructor gets the same reference first, so the base class and this
        /// class refer to one library object.
        /// </summary>
        public Topic(com.quavavio.starteam.Topic impl)
            : base(impl)
        {
            this.m_impl = impl;
        }

        /// <summary>
        /// Hides the base Wrap with a Topic-typed version; null input returns null, so a missing
        /// library result stays null rather than becoming an empty wrapper.
        /// </summary>
        public static new Topic Wrap(com.quavavio.starteam.Topic impl)
        {
            return impl != null ? new Topic(impl) : null;
        }

        /// <summary>
        /// Creates a new library Topic under the folder and wraps it through the constructor above;
        /// the folder's library form comes from a conversion that Folder supplies.
        /// </summary>
        public Topic(Elrevia.StarTeam.Folder parentFolder)
#line 68 "SDKWrap.jsl"
            : this(new com.quavavio.starteam.Topic((com.quavavio.starteam.Folder) parentFolder))
        {
        }

        /// <summary>
        /// Creates a new library Topic under another topic; a null parentTopic reaches the library
        /// constructor as null, because this class's operator converts null to null.
        /// </summary>
        public Topic(Elrevia.StarTeam.Topic parentTopic)
#line 72 "SDKWrap.jsl"
            : this(new com.quavavio.starteam.Topic((com.quavavio.starteam.Topic) parentTopic))
        {
        }

        /// <summary>
        /// Recipients are plain integer user IDs here, in AddRecipient and in the Recipients
        /// property; the change goes directly to the library object.
        /// </summary>
        public virtual void RemoveRecipient(int userID)
        {
            try {
                m_impl.removeRecipient(userID);
            }
            catch (java.lang.Throwable thisException) {
                // Catching java.lang.Throwable covers every library error; the same
                // catch-and-rethrow pattern is repeated in each member below.
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
            }
        }

        public virtual void AddRecipient(int userID)
        {
            try {
                m_impl.addRecipient(userID);
            }
            catch (java.lang.Throwable thisException) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
            }
        }

        /// <summary>
        /// Takes a status code, for example one from PossibleStatus, and returns the library's
        /// display text for it; GetPriorityDisplayName does the same for priority codes.
        /// </summary>
        public virtual System.String GetStatusDisplayName(int value)
        {
            try {
                return m_impl.getStatusDisplayName(value);
            }
            catch (java.lang.Throwable thisException) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
            }
        }

        public virtual System.String GetPriorityDisplayName(int value)
        {
            try {
                return m_impl.getPriorityDisplayName(value);
            }
            catch (java.lang.Throwable thisException) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
            }
        }
#line 106 "SDKWrap.jsl"
        /// <summary>
        /// Each get and set calls the library getter or setter; nothing is stored in the wrapper.
        /// </summary>
        public System.String Text {
            get {
                try {
                    return m_impl.getText();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
            set {
                try {
                    m_impl.setText(value);
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
#line 165 "SDKWrap.jsl"
        public int Number {
            get {
                try {
                    return m_impl.getNumber();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
#line 194 "SDKWrap.jsl"
        /// <summary>
        /// The library's array is returned as is; its codes can be passed to GetStatusDisplayName
        /// to obtain labels.
        /// </summary>
        public int[] PossibleStatus {
            get {
                try {
                    return m_impl.getPossibleStatus();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
#line 234 "SDKWrap.jsl"
        public int ChildrenCount {
            get {
                try {
                    return m_impl.getChildrenCount();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
#line 304 "SDKWrap.jsl"
        /// <summary>
        /// An int, not a bool, taken directly from getAmIRecipient.
        /// </summary>
        public int AmIRecipient {
            get {
                try {
                    return m_impl.getAmIRecipient();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
#line 355 "SDKWrap.jsl"
        /// <summary>
        /// The setter hands the code to setStatus without checking it against PossibleStatus on
        /// this side.
        /// </summary>
        public int Status {
            get {
                try {
                    return m_impl.getStatus();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
            set {
                try {
                    m_impl.setStatus(value);
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
#line 381 "SDKWrap.jsl"
        public int RecipientCount {
            get {
                try {
                    return m_impl.getRecipientCount();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
#line 410 "SDKWrap.jsl"
        public int[] PossiblePriority {
            get {
                try {
                    return m_impl.getPossiblePriority();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
#line 436 "SDKWrap.jsl"
        /// <summary>
        /// Holds the same kind of user IDs that AddRecipient and RemoveRecipient take;
        /// RecipientCount is a separate library call, not derived from this array.
        /// </summary>
        public int[] Recipients {
            get {
                try {
                    return m_impl.getRecipients();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
#line 463 "SDKWrap.jsl"
        public int Priority {
            get {
                try {
                    return m_impl.getPriority();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
            set {
                try {
                    m_impl.setPriority(value);
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
#line 489 "SDKWrap.jsl"
        /// <summary>
        /// Returns the library's int, not a Topic wrapper.
        /// </summary>
        public int ParentTopic {
            get {
                try {
                    return m_impl.getParentTopic();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
#line 540 "SDKWrap.jsl"
        public System.String Title {
            get {
                try {
                    return m_impl.getTitle();
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
            set {
                try {
                    m_impl.setTitle(value);
                }
                catch (java.lang.Throwable thisException) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(thisException);
                }
            }
        }
    }
}
