/*
 * Defines named key-combination values, each of which registers itself by name in one shared table
 * so code can find a shortcut from its text name. A named instance is lower-cased into a key and
 * stored when it is constructed. lookup lower-cases the requested name the same way and returns
 * the stored instance, or null when none is registered. Both constructors are private, so
 * instances are created only inside this class. getName and ToString return the name with its case
 * kept.
 */
using System;
using java.util;
namespace com.elrevia.starteam.gui.model.action
{
    public class Shortcut
    {
        /// <summary>
        /// Shared by every instance and declared ahead of the shortcut fields. Static initializers
        /// run in text order, so a field initialized by a named constructor call placed above this
        /// line would find a null table and throw while registering. Putting a second instance
        /// under an existing key replaces the first, so lookup returns the instance constructed
        /// last.
        /// </summary>
        private static Hashtable m_all = new Hashtable();
        /// <summary>
        /// Holds the name exactly as passed in, with its case kept. It is null for instances made
        /// by the parameterless constructor.
        /// </summary>
        private String m_name = null;
        /// <summary>
        /// Outside code cannot create shortcuts because the constructors are private; it reaches
        /// them through these fields or through lookup. Shortcuts compare by reference, since the
        /// class does not override Equals.
        /// </summary>
        public static readonly Shortcut Alt0;
        public static readonly Shortcut Alt1;
        public static readonly Shortcut Alt2;
        public static readonly Shortcut Alt3;
        public static readonly Shortcut Alt4;
        public static readonly Shortcut Alt5;
        public static readonly Shortcut Alt6;
        public static readonly Shortcut Alt7;
        public static readonly Shortcut Alt8;
        public static readonly Shortcut Alt9;
        public static readonly Shortcut AltBksp;
        public static readonly Shortcut AltF1;
        public static readonly Shortcut AltF10;
        public static readonly Shortcut AltF11;
        public static readonly Shortcut AltF12;
        public static readonly Shortcut AltF2;
        public static readonly Shortcut AltF3;
        public static readonly Shortcut AltF4;
        public static readonly Shortcut AltF5;
        public static readonly Shortcut AltF6;
        public static readonly Shortcut AltF7;
        public static readonly Shortcut AltF8;
        public static readonly Shortcut AltF9;
        public static readonly Shortcut Ctrl0;
        public static readonly Shortcut Ctrl1;
        public static readonly Shortcut Ctrl2;
        public static readonly Shortcut Ctrl3;
        public static readonly Shortcut Ctrl4;
        public static readonly Shortcut Ctrl5;
        public static readonly Shortcut Ctrl6;
        public static readonly Shortcut Ctrl7;
        public static readonly Shortcut Ctrl8;
        public static readonly Shortcut Ctrl9;
        public static readonly Shortcut CtrlA;
        public static readonly Shortcut CtrlB;
        public static readonly Shortcut CtrlC;
        public static readonly Shortcut CtrlD;
        public static readonly Shortcut CtrlDel;
        public static readonly Shortcut CtrlE;
        public static readonly Shortcut CtrlF;
        public static readonly Shortcut CtrlF1;
        public static readonly Shortcut CtrlF10;
        public static readonly Shortcut CtrlF11;
        public static readonly Shortcut CtrlF12;
        public static readonly Shortcut CtrlF2;
        public static readonly Shortcut CtrlF3;
        public static readonly Shortcut CtrlF4;
        public static readonly Shortcut CtrlF5;
        public static readonly Shortcut CtrlF6;
        public static readonly Shortcut CtrlF7;
        public static readonly Shortcut CtrlF8;
        public static readonly Shortcut CtrlF9;
        public static readonly Shortcut CtrlG;
        public static readonly Shortcut CtrlH;
        public static readonly Shortcut CtrlI;
        public static readonly Shortcut CtrlIns;
        public static readonly Shortcut CtrlJ;
        public static readonly Shortcut CtrlK;
        public static readonly Shortcut CtrlL;
        public static readonly Shortcut CtrlM;
        public static readonly Shortcut CtrlN;
        public static readonly Shortcut CtrlO;
        public static readonly Shortcut CtrlP;
        public static readonly Shortcut CtrlQ;
        public static readonly Shortcut CtrlR;
        public static readonly Shortcut CtrlS;
        public static readonly Shortcut CtrlShift0;
        public static readonly Shortcut CtrlShift1;
        public static readonly Shortcut CtrlShift2;
        public static readonly Shortcut CtrlShift3;
        public static readonly Shortcut CtrlShift4;
        public static readonly Shortcut CtrlShift5;
        public static readonly Shortcut CtrlShift6;
        public static readonly Shortcut CtrlShift7;
        public static readonly Shortcut CtrlShift8;
        public static readonly Shortcut CtrlShift9;
        public static readonly Shortcut CtrlShiftA;
        public static readonly Shortcut CtrlShiftB;
        public static readonly Shortcut CtrlShiftC;
        public static readonly Shortcut CtrlShiftD;
        public static readonly Shortcut CtrlShiftE;
        public static readonly Shortcut CtrlShiftF;
        public static readonly Shortcut CtrlShiftF1;
        public static readonly Shortcut CtrlShiftF10;
        public static readonly Shortcut CtrlShiftF11;
        public static readonly Shortcut CtrlShiftF12;
        public static readonly Shortcut CtrlShiftF2;
        public static readonly Shortcut CtrlShiftF3;
        public static readonly Shortcut CtrlShiftF4;
        public static readonly Shortcut CtrlShiftF5;
        public static readonly Shortcut CtrlShiftF6;
        public static readonly Shortcut CtrlShiftF7;
        public static readonly Shortcut CtrlShiftF8;
        public static readonly Shortcut CtrlShiftF9;
        public static readonly Shortcut CtrlShiftG;
        public static readonly Shortcut CtrlShiftH;
        public static readonly Shortcut CtrlShiftI;
        public static readonly Shortcut CtrlShiftJ;
        public static readonly Shortcut CtrlShiftK;
        public static readonly Shortcut CtrlShiftL;
        public static readonly Shortcut CtrlShiftM;
        public static readonly Shortcut CtrlShiftN;
        public static readonly Shortcut CtrlShiftO;
        public static readonly Shortcut CtrlShiftP;
        public static readonly Shortcut CtrlShiftQ;
        public static readonly Shortcut CtrlShiftR;
        public static readonly Shortcut CtrlShiftS;
        public static readonly Shortcut CtrlShiftT;
        public static readonly Shortcut CtrlShiftU;
        public static readonly Shortcut CtrlShiftV;
        public static readonly Shortcut CtrlShiftW;
        public static readonly Shortcut CtrlShiftX;
        public static readonly Shortcut CtrlShiftY;
        public static readonly Shortcut CtrlShiftZ;
        public static readonly Shortcut CtrlT;
        public static readonly Shortcut CtrlU;
        public static readonly Shortcut CtrlV;
        public static readonly Shortcut CtrlW;
        public static readonly Shortcut CtrlX;
        public static readonly Shortcut CtrlY;
        public static readonly Shortcut CtrlZ;
        public static readonly Shortcut Del;
        public static readonly Shortcut F1;
        public static readonly Shortcut F10;
        public static readonly Shortcut F11;
        public static readonly Shortcut F12;
        public static readonly Shortcut F2;
        public static readonly Shortcut F3;
        public static readonly Shortcut F4;
        public static readonly Shortcut F5;
        public static readonly Shortcut F6;
        public static readonly Shortcut F7;
        public static readonly Shortcut F8;
        public static readonly Shortcut F9;
        public static readonly Shortcut Ins;
        public static readonly Shortcut None;
        public static readonly Shortcut ShiftDel;
        public static readonly Shortcut ShiftF1;
        public static readonly Shortcut ShiftF10;
        public static readonly Shortcut ShiftF11;
        public static readonly Shortcut ShiftF12;
        public static readonly Shortcut ShiftF2;
        public static readonly Shortcut ShiftF3;
        public static readonly Shortcut ShiftF4;
        public static readonly Shortcut ShiftF5;
        public static readonly Shortcut ShiftF6;
        public static readonly Shortcut ShiftF7;
        public static readonly Shortcut ShiftF8;
        public static readonly Shortcut ShiftF9;
        public static readonly Shortcut ShiftIns;
        /// <summary>
        /// Leaves the name null and does not register the instance. An object made only through
        /// this constructor can never be returned by lookup, and its ToString returns null.
        /// </summary>
        private Shortcut()
        {
            m_name = null;
        }
        /// <summary>
        /// Runs the parameterless constructor first, then stores the name and registers the
        /// instance under the lower-cased form; for example, CtrlShiftF1 is stored under
        /// ctrlshiftf1. A null name throws at ToLower after m_name has been set but before anything
        /// goes into the table.
        /// </summary>
        private Shortcut(String name) : this()
        {
            m_name = name;
            String key = name.ToLower();
            m_all.put(key, this);
        }
        /// <summary>
        /// Matching ignores case through lower-casing: CTRLS, CtrlS and ctrls all reach the key
        /// ctrls. A name that was never registered gets null from the table, and a null name throws
        /// at ToLower.
        /// </summary>
        public static Shortcut lookup(String name)
        {
            String key = name.ToLower();
            // The cast cannot fail on a found entry. Only the named constructor puts values into
            // the table, and it always puts a Shortcut.
            return (Shortcut)m_all.get(key);
        }
        /// <summary>
        /// Virtual, and ToString calls it, so overriding getName changes what ToString returns as
        /// well.
        /// </summary>
        public virtual String getName()
        {
            return m_name;
        }
        public override String ToString()
        {
            return getName();
        }
    }
}
