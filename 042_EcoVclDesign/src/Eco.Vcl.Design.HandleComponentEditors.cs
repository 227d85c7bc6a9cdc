/*
 * Restricts which handles can be picked as the root handle of the selected rooted handles.
 * GetValues saves the caller's callback in OrgGetProc and lets the base editor enumerate component
 * names through MyGetProc. MyGetProc looks each name up in the designer and forwards it only when
 * AllMayBeSetTo accepts that component for every selected handle. OrgGetProc must be set before
 * the base enumeration starts, since MyGetProc reads it for each name.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Delphi;
using Eco.Handles;

namespace Eco.Vcl.Design {
    [TUnitName("Eco.Vcl.Design.HandleComponentEditors")]
    public class TBoldRootedHandleRootHandlePropertyEditor : TComponentProperty {

        internal TGetStrProc fOrgProc;
        internal void MyGetProc([In] string s) {
            // A name is passed on only if every selected handle accepts the named component as its
            // root.
            if (AllMayBeSetTo(((IDesigner60)Designer).GetComponent(s))) {
                OrgGetProc(s);
            }
        }

        protected internal bool AllMayBeSetTo(MarshalByRefObject NewValue) {
            int limit;
            bool allMayBeSet = true;

            // Combines ComponentMayBeSetTo over all PropCount selected components with a logical
            // AND; with none selected, the result stays true.
            limit = PropCount - 1;
            int index = 0;
            if (limit >= index) {
                limit++;
                do {
                    // Once one component rejects the value, short-circuiting skips the remaining
                    // checks and the result stays false.
                    allMayBeSet = ((allMayBeSet && ComponentMayBeSetTo((MarshalByRefObject)GetComponent(index), NewValue)) ? 1 : 0) != 0;
                    index++;
                } while (index != limit);
            }
            return allMayBeSet;
        }

        protected internal bool ComponentMayBeSetTo(MarshalByRefObject Component, MarshalByRefObject NewValue) {
            Global.Assert(Component is TRootedHandle, "Failed cast", "C:\\dev\\e4vs\\source\\Public.CLR\\Handles\\Vcl\\Design\\Eco.Vcl.Design.HandleComponentEditors.pas", 146);

            bool mayBeSet;
            // A handle cannot be its own root, and it cannot take a rooted handle that is already
            // root-linked to it, since that would close a loop.
            if ((object.Equals(NewValue, Component)) || ((NewValue is TRootedHandle) && ((NewValue as TRootedHandle).IsRootLinkedTo((TRootedHandle)Component)))) {
                mayBeSet = false;
            } else {
                mayBeSet = true;
            }
            return mayBeSet;
        }

        protected internal TGetStrProc OrgGetProc {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get { return fOrgProc; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set {  fOrgProc = value; }
        }

        public override void GetValues(TGetStrProc Proc) {
            OrgGetProc = Proc;
            base.GetValues(new TGetStrProc(MyGetProc));
        }
        static TBoldRootedHandleRootHandlePropertyEditor() {
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Vcl.Design.Units.HandleComponentEditors).TypeHandle);
        }
        public TBoldRootedHandleRootHandlePropertyEditor([In] IDesigner ADesigner, int APropCount)
            : base(ADesigner, APropCount) {
        }
    }
}
