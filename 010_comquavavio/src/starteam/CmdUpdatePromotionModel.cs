/*
 * Sends a promotion model and all of its states to the server as property entries. push looks up
 * each property's numeric ID by name on the resource's own type. It then writes a count followed
 * by entries, each made of a property ID, a tag int (1 before int values, 4 before string values)
 * and the value. The model's entries come first, then one block per state; pop reads nothing.
 */
namespace com.quavavio.starteam
{
    using Command = com.quavavio.starteam.vts.comm.Command;
    using CommandMacro = com.quavavio.starteam.vts.comm.CommandMacro;
    using CommandRoute = com.quavavio.starteam.vts.comm.CommandRoute;
    using IOException = System.IO.IOException;
    
    
    internal partial class CmdUpdatePromotionModel : CommandMacro
    {
        private PromotionModel m_model;
        
        private static CommandRoute m_route;
        
        public CmdUpdatePromotionModel(PromotionModel model)
        {
            this.initDefaults();
            this.m_model = model;
        }
        
        protected internal override bool isRetrySupported()
        {
            return true;
        }
        
        protected internal override void push(Command cmd)
        {
            // The model's type supplies both the server, for the shared property-name table, and
            // the IDs of the model's own properties.
            CmdUpdatePromotionModel cmdUpdatePromotionModel = this;Type tPMODEL = ((SimpleTypedResource)(this.m_model)).getType();
            PropertyNames pnames = tPMODEL.getServer().getPropertyNames();
            // This is the model entry count: three entries follow (object ID, name and
            // description), so changing the set written below means changing this number.
            cmd.writeInt(3);
            cmd.writeInt(cmdUpdatePromotionModel.getPID(tPMODEL, pnames.OBJECT_ID));
            cmd.writeInt(1);
            cmd.writeInt(this.m_model.getObjectID());
            cmd.writeInt(cmdUpdatePromotionModel.getPID(tPMODEL, pnames.PROMOTIONMODEL_NAME));
            cmd.writeInt(4);
            cmd.writeString(this.m_model.getName());
            cmd.writeInt(cmdUpdatePromotionModel.getPID(tPMODEL, pnames.PROMOTIONMODEL_DESCRIPTION));
            cmd.writeInt(4);
            cmd.writeString(this.m_model.getDescription());
            PromotionState[] states = this.m_model.getPromotionStates();
            int statecount = states.Length;
            // States are written after the model's three entries. With two states, the stream
            // holds 3, three model entries, 2, and then two blocks that each start with 4 and hold
            // four entries.
            cmd.writeInt(statecount);
            for (int nState = 0; (nState < statecount); nState++)
            {
                // This is the per-state entry count: four entries follow (object ID, name,
                // description and label ID).
                cmd.writeInt(4);
                PromotionState info = states[nState];
                Type tPSTATE = ((SimpleTypedResource)(info)).getType();
                cmd.writeInt(cmdUpdatePromotionModel.getPID(tPSTATE, pnames.OBJECT_ID));
                cmd.writeInt(1);
                cmd.writeInt(info.getObjectID());
                cmd.writeInt(cmdUpdatePromotionModel.getPID(tPSTATE, pnames.PROMOTIONSTATE_NAME));
                cmd.writeInt(4);
                cmd.writeString(info.getName());
                cmd.writeInt(cmdUpdatePromotionModel.getPID(tPSTATE, pnames.PROMOTIONSTATE_DESCRIPTION));
                cmd.writeInt(4);
                cmd.writeString(info.getDescription());
                cmd.writeInt(cmdUpdatePromotionModel.getPID(tPSTATE, pnames.PROMOTIONSTATE_LABEL_ID));
                cmd.writeInt(1);
                cmd.writeInt(info.getLabelID());
            }
        }
        
        /// <summary>
        /// Resolves a property name to its ID on the given type; the model and each state look up
        /// their IDs separately on their own types.
        /// </summary>
        private int getPID(Type t, string name)
        {
            return t.propertyForName(name).getID();
        }
        
        protected internal override void pop(Command cmd)
        {
        }
        
        internal override CommandRoute getCommandRoute()
        {
            return m_route;
        }
        
        private void initDefaults()
        {
            this.m_model = null;
        }
    }
}
