using System;
using java.util;
using com.quavavio.util;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.commands;
using com.ms.vjsharp.cor;

namespace com.quavavio.starteam
{
    /// <summary>
    /// <para>Defines a set of methods that apply to Label objects.</para>
    /// <para>Each Label instance has a link to a View that is used by its methods.</para>
    /// </summary>
    /// <seealso cref="com.quavavio.starteam.Label" />
    [JavaFlags(0x20)]
    internal partial class LabelMethods
    {
        [JavaFlags(0x0)]
        internal LabelMethods(View context)
        {
            m_view = context;
        }

        /// <summary>
        /// Returns a list of label objects for a given item.
        /// </summary>
        /// <param name="projectID">Project id of the item.</param>
        /// <param name="viewID">View id of the item.</param>
        /// <param name="itemID">The id of the item needing labels.</param>
        /// <param name="includeView">Include labels attached to the item in its home view.</param>
        /// <param name="includeRevision">Include labels attached to the item in its current revision.</param>
        /// <param name="includeDeleted">Include labels that have been deleted.</param>
        /// <returns>An array of Label objects attached to the specified item.</returns>
        public virtual Label[] getLabels(int projectID, int viewID, int itemID, bool includeView, 
            bool includeRevision, bool includeDeleted)
        {
            return getLabelArray(getLabelsData(projectID, viewID, itemID, includeView, includeRevision, includeDeleted));
        }

        /// <summary>
        /// Runs protocol to retrieve the data for the array of label objects for a given item.
        /// </summary>
        /// <param name="projectID">Project id of the item.</param>
        /// <param name="viewID">View id of the item.</param>
        /// <param name="itemID">The id of the item needing labels.</param>
        /// <param name="includeView">Include labels attached to the item in its home view.</param>
        /// <param name="includeRevision">Include labels attached to the item in its current revision.</param>
        /// <param name="includeDeleted">Include labels that have been deleted.</param>
        /// <returns>An array of Label_Data objects attached to the specified item.</returns>
        public virtual Label_Data[] getLabelsData(int projectID, int viewID, int itemID, bool includeView, 
            bool includeRevision, bool includeDeleted)
        {
            verifyServerSupport(53, "PROJ_CMD_LABEL_GET_INFO_EX", "getLabelsData");
            Vector labelVector = new Vector();

            LabelCommand cmd = new GetLabelsDataCommand(this, projectID, viewID, itemID, includeView, includeRevision, includeDeleted, labelVector);
            cmd.execute();

            // Check for deleted label objects
            if (includeDeleted)
            {
                // The deleted flag is worked out in a separate server query, done only when
                // deleted labels were asked for. Otherwise every Label_Data keeps whatever
                // readGuts set.
                markDeletedLabels(labelVector);
            }

            // copyInto fills an array sized to the vector, so the result length always equals the
            // number of labels read.
            Label_Data[] labelData = new Label_Data[labelVector.size()];
            labelVector.copyInto(labelData);

            return labelData;
        }

        private class GetLabelsDataCommand : LabelCommand
        {
            public GetLabelsDataCommand(LabelMethods enclosingInstance, int projectID, int viewID, int itemID, bool includeView, bool includeRevision, bool includeDeleted, Vector labelVector)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.projectID = projectID;
                this.viewID = viewID;
                this.itemID = itemID;
                this.includeView = includeView;
                this.includeRevision = includeRevision;
                this.includeDeleted = includeDeleted;
                this.labelVector = labelVector;
            }

            /// <summary>
            /// This is a read-only query, so retrying it always keeps server state the same. The
            /// edit commands instead defer to isRetrySupportedForEditCommand.
            /// </summary>
            protected internal override bool isRetrySupported()
            {
                return true;
            }

            protected internal override void push(Command cmd)
            {
                // -1 fills the ReportProto slot; the reply then states the protocol the server
                // actually used (read first in pop).
                cmd.writeInt(-1); // ReportProto
                cmd.writeInt(projectID);
                cmd.writeInt(viewID);
                cmd.writeInt(itemID);
                cmd.writeBoolean(includeView);
                cmd.writeBoolean(includeRevision);
                cmd.writeBoolean(includeDeleted);
            }

            protected internal override void pop(Command cmd)
            {
                // Cleared before reading, so if the command runs this step more than once (retries
                // are enabled), labels from an earlier try are not duplicated.
                labelVector.removeAllElements();

                // The reply opens with the protocol number the server used. It is passed to each
                // readGuts call so the per-label layout matches what the server wrote.
                int serverProtocol = cmd.readInt();
                // A count of zero leaves the vector empty, and the caller then returns an empty
                // array, not null.
                int labelCount = cmd.readInt();
                for (int i = 0; i < labelCount; i++)
                {
                    Label_Data temp = new Label_Data();
                    temp.readGuts(cmd, serverProtocol);

                    labelVector.addElement(temp);
                }
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_GET_INFO_EX;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_GET_INFO_EX";
            }

            private LabelMethods enclosingInstance;
            private int projectID;
            private int viewID;
            private int itemID;
            private bool includeView;
            private bool includeRevision;
            private bool includeDeleted;
            private Vector labelVector;
        }

        /// <summary>
        /// Attach the specified label to the given item in the current view. 
        /// <para>If the given objectID is -1, the latest revision of the item will be labeled.</para>
        /// </summary>
        /// <param name="labelID">The id of the label.</param>
        /// <param name="itemID">The id of the item being labeled.</param>
        /// <param name="objectID">The id of the specified revision of the item; -1 if the item has not yet been checked in.</param>
        /// <param name="revisionTime">The last modified time of the specified revision of the item in Coordinated Universal Time (UTC).</param>
        /// <param name="scope">The depth of label attachment, to folders only or recursively.</param>
        public virtual void attachLabel(int labelID, int itemID, int objectID, OLEDate revisionTime, int scope)
        {
            verifyServerSupport(53, "PROJ_CMD_LABEL_ATTACH_EX", "attachLabel");
            
            validateScope("attachLabel", scope);

            // revisionTime is null-checked here because push calls getDoubleValue on it; scope is
            // checked first, so a bad scope is reported before a null time.
            if (revisionTime == null)
            {
                Assert.nullArgument("OLEDate");
            }

            LabelCommand cmd = new AttachLabelCommand(this, labelID, itemID, objectID, revisionTime, scope);
            cmd.execute();
        }

        private class AttachLabelCommand : LabelCommand
        {
            public AttachLabelCommand(LabelMethods enclosingInstance, int labelID, int itemID, int objectID, OLEDate revisionTime, int scope)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.labelID = labelID;
                this.itemID = itemID;
                this.objectID = objectID;
                this.revisionTime = revisionTime;
                this.scope = scope;
            }

            protected internal override bool isRetrySupported()
            {
                return true;
            }

            protected internal override void push(Command cmd)
            {
                cmd.writeInt(labelID);
                cmd.writeInt(itemID);
                cmd.writeInt(objectID);
                // The time is sent as the OLEDate's double value, in the same form as
                // writeCreateLabelInfo's time.
                cmd.writeTime(revisionTime.getDoubleValue());
                cmd.writeInt(scope);
                // The trailing int array is always sent empty by this call.
                cmd.writeIntArray(new int[0]);
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_ATTACH_EX;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_ATTACH_EX";
            }

            private LabelMethods enclosingInstance;
            private int labelID;
            private int itemID;
            private int objectID;
            private OLEDate revisionTime;
            private int scope;
        }


        /// <summary>
        /// Detach a label from a object in the current view.
        /// </summary>
        /// <param name="labelID">The id of the label being detached.</param>
        /// <param name="itemID">The id of the item the label is attached to.</param>
        /// <param name="scope">The depth of label detachment, from folders only or recursively.</param>
        public virtual void detachLabel(int labelID, int itemID, int scope)
        {
            verifyServerSupport(53, "PROJ_CMD_LABEL_DETACH_EX", "detachLabel");

            validateScope("detachLabel", scope);

            LabelCommand cmd = new DetachLabelCommand(this, labelID, itemID, scope);
            cmd.execute();
        }

        private class DetachLabelCommand : LabelCommand
        {
            public DetachLabelCommand(LabelMethods enclosingInstance, int labelID, int itemID, int scope)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.labelID = labelID;
                this.itemID = itemID;
                this.scope = scope;
            }

            /// <summary>
            /// Detach changes server state, so retry follows the edit-command rule, not the
            /// always-true rule of the read queries.
            /// </summary>
            protected internal override bool isRetrySupported()
            {
                return isRetrySupportedForEditCommand();
            }

            protected internal override void push(Command cmd)
            {
                cmd.writeInt(labelID);
                cmd.writeInt(itemID);
                cmd.writeInt(scope);
                // As in attach, the trailing int array is always sent empty.
                cmd.writeIntArray(new int[0]);
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_DETACH_EX;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_DETACH_EX";
            }

            private LabelMethods enclosingInstance;
            private int labelID;
            private int itemID;
            private int scope;
        }


        /// <summary>
        /// Attach an View Label to zero or more items in the remote repository. 
        /// </summary>
        /// <param name="labelID">The id of the label to be attached.</param>
        /// <param name="itemIDs">Array of item ids to which the labels are attached.</param>
        /// <param name="config">ViewConfiguration containing the object versions to be labeled attached to the labelID.</param>
        /// <remarks>There must be an exact match between the itemIDs and the items in ViewConfiguration.</remarks>
        public virtual void attachToItems(int labelID, int[] itemIDs, ViewConfiguration config)
        {
            verifyServerSupport(53, "PROJ_CMD_LABEL_ATTACH_ITEMS", "attachToItems");

            // Only config is null-checked here; itemIDs is passed straight to writeIntArray.
            if (config == null)
            {
                Assert.nullArgument("ViewConfiguration");
            }

            LabelCommand cmd = new AttachToItemsCommand(this, labelID, itemIDs, config);
            cmd.execute();
        }

        private class AttachToItemsCommand : LabelCommand
        {
            public AttachToItemsCommand(LabelMethods enclosingInstance, int labelID, int[] itemIDs, ViewConfiguration config)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.labelID = labelID;
                this.itemIDs = itemIDs;
                this.config = config;
            }

            protected internal override bool isRetrySupported()
            {
                return true;
            }

            protected internal override void push(Command cmd)
            {
                cmd.writeInt(labelID);
                // The item ID list is written before the configuration. The documented rule is
                // that these two must match exactly; that is not checked on this side.
                cmd.writeIntArray(itemIDs);
                config.writeGuts(cmd);
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_ATTACH_ITEMS;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_ATTACH_ITEMS";
            }

            private LabelMethods enclosingInstance;
            private int labelID;
            private int[] itemIDs;
            private ViewConfiguration config;
        }


        /// <summary>
        /// Detach a View Label from zero or more items in the remote repository.
        /// </summary>
        /// <param name="labelID">The id of the label to be detached.</param>
        /// <param name="itemIDs">Array of item ids from which the labels are removed.</param>
        public virtual void detachFromItems(int labelID, int[] itemIDs)
        {
            verifyServerSupport(53, "PROJ_CMD_LABEL_DETACH_ITEMS", "detachFromItems");

            // itemIDs is null-checked because it is the only payload after the label ID.
            if (itemIDs == null)
            {
                Assert.nullArgument("int[]");
            }

            LabelCommand cmd = new DetachFromItemsCommand(this, labelID, itemIDs);
            cmd.execute();
        }

        private class DetachFromItemsCommand : LabelCommand
        {
            public DetachFromItemsCommand(LabelMethods enclosingInstance, int labelID, int[] itemIDs)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.labelID = labelID;
                this.itemIDs = itemIDs;
            }

            protected internal override bool isRetrySupported()
            {
                return isRetrySupportedForEditCommand();
            }

            protected internal override void push(Command cmd)
            {
                cmd.writeInt(labelID);
                cmd.writeIntArray(itemIDs);
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_DETACH_ITEMS;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_DETACH_ITEMS";
            }

            private LabelMethods enclosingInstance;
            private int labelID;
            private int[] itemIDs;
        }

        private class GetLabeledItemsCommand : LabelCommand
        {
            public GetLabeledItemsCommand(LabelMethods enclosingInstance, int labelID, int[] itemIDs, int[][] result)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.labelID = labelID;
                this.itemIDs = itemIDs;
                this.result = result;
            }

            protected internal override bool isRetrySupported()
            {
                return true;
            }

            protected internal override void push(Command cmd)
            {
                cmd.writeInt(labelID);
                cmd.writeIntArray(itemIDs);
            }

            protected internal override void pop(Command cmd)
            {
                // The reply array goes back through slot 0 of a one-element outer array, since the
                // result has to reach the caller from inside pop.
                result[0] = cmd.readIntArray();
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_GETITEMIDS;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_GETITEMIDS";
            }

            private LabelMethods enclosingInstance;
            private int labelID;
            private int[] itemIDs;
            private int[][] result;
        }

        /// <summary>
        /// Runs protocol to retrieve the data for the labels of a given item.
        /// </summary>
        /// <param name="itemID">The id of the item needing labels.</param>
        /// <param name="includeView">Include labels attached to the item in its home view.</param>
        /// <param name="includeRevision">Include labels attached to the item in its current revision.</param>
        /// <param name="includeDeleted">Include labels that have been deleted.</param>
        /// <returns>An array of Label_Data objects attached to the specified item.</returns>
        [JavaFlags(0x0)]
        internal virtual Label_Data[] getLabelsOldData(int itemID, bool includeView, bool includeRevision, bool includeDeleted)
        {
            // Same flow as getLabelsData, but with no server-revision check and no project or view
            // IDs in the request.
            Vector labelVector = new Vector();
            LabelCommand cmd = new GetLabelsOldDataCommand(this, itemID, includeView, includeRevision, includeDeleted, labelVector);
            cmd.execute();

            // Check for deleted label objects
            if (includeDeleted)
            {
                markDeletedLabels(labelVector);
            }

            Label_Data[] labelData = new Label_Data[labelVector.size()];
            labelVector.copyInto(labelData);
            return labelData;
        }

        private class GetLabelsOldDataCommand : LabelCommand
        {
            public GetLabelsOldDataCommand(LabelMethods enclosingInstance, int itemID, bool includeView, bool includeRevision, bool includeDeleted, Vector labelVector)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.itemID = itemID;
                this.includeView = includeView;
                this.includeRevision = includeRevision;
                this.includeDeleted = includeDeleted;
                this.labelVector = labelVector;
            }

            protected internal override bool isRetrySupported()
            {
                return true;
            }

            protected internal override void push(Command cmd)
            {
                cmd.writeInt(-1); // ReportProto
                cmd.writeInt(itemID);
                cmd.writeBoolean(includeView);
                cmd.writeBoolean(includeRevision);
                cmd.writeBoolean(includeDeleted);
            }

            protected internal override void pop(Command cmd)
            {
                // Cleared for the same reason as in the newer query: a re-run pop must not append
                // twice.
                labelVector.removeAllElements();

                int serverProtocol = cmd.readInt();
                int labelCount = cmd.readInt();
                for (int i = 0; i < labelCount; i++)
                {
                    Label_Data temp = new Label_Data();
                    temp.readGuts(cmd, serverProtocol);

                    labelVector.addElement(temp);
                }
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_GET_INFO;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_GET_INFO";
            }

            private LabelMethods enclosingInstance;
            private int itemID;
            private bool includeView;
            private bool includeRevision;
            private bool includeDeleted;
            private Vector labelVector;
        }


        /// <summary>
        /// Returns a list of label objects for a given item.
        /// </summary>
        /// <param name="itemID">The id of the item needing labels.</param>
        /// <param name="includeView">Include labels attached to the item in its home view.</param>
        /// <param name="includeRevision">Include labels attached to the item in its current revision.</param>
        /// <param name="includeDeleted">Include labels that have been deleted.</param>
        /// <returns>An array of Label objects attached to the specified item.</returns>
        public virtual Label[] getLabelsOld(int itemID, bool includeView, bool includeRevision, bool includeDeleted)
        {
            return getLabelArray(getLabelsOldData(itemID, includeView, includeRevision, includeDeleted));
        }

        /// <summary>
        /// Attach a label to the specified item id.
        /// <para>If the given objectID is -1, the latest revision of the item will be labeled.</para>
        /// </summary>
        /// <param name="labelID">The id of the label.</param>
        /// <param name="itemID">The id of the item being labeled.</param>
        /// <param name="objectID">The id of the specified revision of the item; -1 if the item has not yet been checked in.</param>
        /// <param name="revisionTime">The last modified time of the specified revision of the item in Coordinated Universal Time (UTC).</param>
        /// <param name="fullTree">Indication whether folder labels are to be included, ignored in generic view labeling.</param>
        public virtual void attachLabelOld(int labelID, int itemID, int objectID, OLEDate revisionTime, bool fullTree)
        {
            if (revisionTime == null)
            {
                Assert.nullArgument("OLEDate");
            }

            // The command writes itemID and then objectID in the slots that follow labelID.
            LabelCommand cmd = new AttachLabelOldCommand(this, labelID, itemID, objectID, revisionTime, fullTree);
            cmd.execute();
        }

        private class AttachLabelOldCommand : LabelCommand
        {
            public AttachLabelOldCommand(LabelMethods enclosingInstance, int labelID, int itemID, int objectID, OLEDate revisionTime, bool fullTree)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.labelID = labelID;
                this.itemID = itemID;
                this.objectID = objectID;
                this.revisionTime = revisionTime;
                this.fullTree = fullTree;
            }

            protected internal override bool isRetrySupported()
            {
                return true;
            }

            protected internal override void push(Command cmd)
            {
                cmd.writeInt(labelID);
                cmd.writeInt(itemID);
                // The revision ID follows the item ID.
                cmd.writeInt(objectID);
                cmd.writeTime(revisionTime.getDoubleValue());
                cmd.writeBoolean(fullTree);
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_ATTACH;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_ATTACH";
            }

            private LabelMethods enclosingInstance;
            private int labelID;
            private int itemID;
            private int objectID;
            private OLEDate revisionTime;
            private bool fullTree;
        }


        /// <summary>
        /// Attach a label to the current revision of a specified item.
        /// </summary>
        /// <param name="labelID">The id of the label.</param>
        /// <param name="itemID">The id of the item being labeled (the current revision).</param>
        /// <param name="objectID">The id of the specified revision of the item.</param>
        /// <param name="revisionTime">The last modified time of the specified revision of the item in Coordinated Universal Time (UTC).</param>
        public virtual void moveLabelOld(int labelID, int itemID, int objectID, OLEDate revisionTime)
        {
            if (revisionTime == null)
            {
                Assert.nullArgument("OLEDate");
            }

            // labelID is written last in this command's layout.
            LabelCommand cmd = new MoveLabelOldCommand(this, itemID, objectID, revisionTime, labelID);
            cmd.execute();
        }

        private class MoveLabelOldCommand : LabelCommand
        {
            public MoveLabelOldCommand(LabelMethods enclosingInstance, int itemID, int objectID, OLEDate revisionTime, int labelID)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.itemID = itemID;
                this.objectID = objectID;
                this.revisionTime = revisionTime;
                this.labelID = labelID;
            }

            protected internal override bool isRetrySupported()
            {
                return isRetrySupportedForEditCommand();
            }

            protected internal override void push(Command cmd)
            {
                // itemID and objectID fill the leading slots, then the time, then the label.
                cmd.writeInt(itemID);
                cmd.writeInt(objectID);
                cmd.writeTime(revisionTime.getDoubleValue());
                cmd.writeInt(labelID);
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_MOVE;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_MOVE";
            }

            private LabelMethods enclosingInstance;
            private int itemID;
            private int objectID;
            private OLEDate revisionTime;
            private int labelID;
        }


        /// <summary>
        /// Detach a label from an item in the current view.
        /// </summary>
        /// <param name="labelID">The id of the label being detached.</param>
        /// <param name="itemID">The id of the item the label is attached to.</param>
        /// <param name="fullTree">Indication whether folder labels are to be included, ignored in generic view labeling.</param>
        public virtual void detachLabelOld(int labelID, int itemID, bool fullTree)
        {
            // This older variant sends command 10209 with its own argument layout (item, label,
            // boolean), as attachLabelOld and moveLabelOld send their own older commands.
            LabelCommand cmd = new DetachLabelOldCommand(this, itemID, labelID, fullTree);
            cmd.execute();
        }

        private class DetachLabelOldCommand : LabelCommand
        {
            public DetachLabelOldCommand(LabelMethods enclosingInstance, int itemID, int labelID, bool fullTree)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.itemID = itemID;
                this.labelID = labelID;
                this.fullTree = fullTree;
            }

            protected internal override bool isRetrySupported()
            {
                return isRetrySupportedForEditCommand();
            }

            protected internal override void push(Command cmd)
            {
                cmd.writeInt(itemID);
                cmd.writeInt(labelID);
                cmd.writeBoolean(fullTree);
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_DETACH;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_DETACH";
            }

            private LabelMethods enclosingInstance;
            private int itemID;
            private int labelID;
            private bool fullTree;
        }


        /// <summary>
        /// Get the information about the given label.
        /// </summary>
        /// <param name="label">A Label object that contains a valid id.</param>
        public virtual void getLabelInfo(Label label)
        {
            LabelCommand cmd = new GetLabelInfoCommand(this, label);
            cmd.execute();
        }

        private class GetLabelInfoCommand : LabelCommand
        {
            public GetLabelInfoCommand(LabelMethods enclosingInstance, Label label)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.label = label;
            }

            /// <summary>
            /// A read-only query: retrying it keeps server state the same.
            /// </summary>
            protected internal override bool isRetrySupported()
            {
                return true;
            }

            protected internal override void push(Command cmd)
            {
                // -1 fills the ReportProto slot; the reply starts with the server's protocol
                // number, which is passed to readGuts.
                cmd.writeInt(-1);
                cmd.writeInt(label.getID());
            }

            protected internal override void pop(Command cmd)
            {
                int serverProtocol = cmd.readInt();
                // The reply is read straight into the given Label, which is changed in place;
                // nothing is returned.
                label.readGuts(cmd, serverProtocol);
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_GET_INFO;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_GET_INFO";
            }

            private LabelMethods enclosingInstance;
            private Label label;
        }


        /// <summary>
        /// Modify the given label
        /// </summary>
        /// <param name="label">A Label object holding the properties for the label .</param>
        public virtual void modifyLabel(Label label)
        {
            LabelCommand cmd = new ModifyLabelCommand(this, label);
            cmd.execute();
        }

        private class ModifyLabelCommand : LabelCommand
        {
            public ModifyLabelCommand(LabelMethods enclosingInstance, Label label)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.label = label;
            }

            protected internal override bool isRetrySupported()
            {
                return isRetrySupportedForEditCommand();
            }

            protected internal override void push(Command cmd)
            {
                // Field order is id, description, build flag, name. Name comes last, after the
                // description, which is not the order used when creating a label.
                cmd.writeInt(label.getID());
                cmd.writeString(label.getDescription());
                cmd.writeBoolean(label.isBuildLabel());
                cmd.writeString(label.getName());
            }

            protected internal override int getCommandID()
            {
                return 10203;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_MODIFY";
            }

            private LabelMethods enclosingInstance;
            private Label label;
        }


        /// <summary>
        /// Delete the label based on the label ID. 
        /// </summary>
        /// <param name="labelID">The id of the label to be deleted.</param>
        public virtual void deleteLabel(int labelID)
        {
            LabelCommand cmd = new DeleteLabelCommand(this, labelID);
            cmd.execute();
        }

        private class DeleteLabelCommand : LabelCommand
        {
            public DeleteLabelCommand(LabelMethods enclosingInstance, int labelID)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.labelID = labelID;
            }

            protected internal override bool isRetrySupported()
            {
                return isRetrySupportedForEditCommand();
            }

            protected internal override void push(Command cmd)
            {
                cmd.writeInt(labelID);
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_DELETE;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_DELETE";
            }

            private LabelMethods enclosingInstance;
            private int labelID;
        }


        /// <summary>
        /// Create a label with the given name and description.  The build flag indicates that labels are being 
        /// used to describe builds.  Default is True.  The time is Coordinated Universal Time (UTC). 
        /// If time is 0, then the current time is assumed.
        /// </summary>
        /// <param name="name">The name of the label.</param>
        /// <param name="desc">The label's description.</param>
        /// <param name="build">Indicates whether the label is for a build.</param>
        /// <param name="time">The creation time of the label (UTC). Note that 0 means time now.</param>
        /// <param name="isRevision">Specifies whether creation is of the type of RevisionLabels or ViewLabels.</param>
        /// <param name="frozen">Indicates whether it is impossible to move a label.</param>
        /// <param name="cloneID">0 (the clone id of the current view) or the clone id that the view label is based on.</param>
        /// <returns>The label id of the created label.</returns>
        public virtual int createLabel(int cloneID, string name, string desc, bool build, double time, 
            bool isRevision, bool frozen)
        {
            verifyServerSupport(53, "PROJ_CMD_LABEL_CREATE_EX", "createLabel");

            // A one-element array carries the new ID out of pop. It stays 0 if the command ends
            // without running pop.
            int[] labelID_OUT = new int[1];

            // Both strings are checked before sending because writeString is called on them in
            // writeCreateLabelInfo.
            if (name == null)
            {
                Assert.nullArgument("String", "name");
            }

            if (desc == null)
            {
                Assert.nullArgument("String", "desc");
            }

            LabelCommand cmd = new CreateLabelCommand(this, name, desc, build, time, isRevision, frozen, cloneID, labelID_OUT);
            cmd.execute();

            return labelID_OUT[0];
        }

        private class CreateLabelCommand : LabelCommand
        {
            public CreateLabelCommand(LabelMethods enclosingInstance, string name, string desc, bool build, double time, bool isRevision, bool frozen, int cloneID, int[] labelID_OUT)
                : base(enclosingInstance)
            {
                this.enclosingInstance = enclosingInstance;
                this.name = name;
                this.desc = desc;
                this.build = build;
                this.time = time;
                this.isRevision = isRevision;
                this.frozen = frozen;
                this.cloneID = cloneID;
                this.labelID_OUT = labelID_OUT;
            }

            protected internal override bool isRetrySupported()
            {
                return isRetrySupportedForEditCommand();
            }

            protected internal override void push(Command cmd)
            {
                enclosingInstance.writeCreateLabelInfo(cmd, name, desc, build, time, isRevision, frozen);
                // cloneID is written after the shared create fields; 0 stands for the current
                // view's clone.
                cmd.writeInt(cloneID);
            }

            protected internal override void pop(Command cmd)
            {
                labelID_OUT[0] = cmd.readInt();
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_CREATE_EX;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_CREATE_EX";
            }

            private LabelMethods enclosingInstance;
            private string name;
            private string desc;
            private bool build;
            private double time;
            private bool isRevision;
            private bool frozen;
            private int cloneID;
            private int[] labelID_OUT;
        }

        /// <summary>
        /// Create a label with the given name and description.  The build flag indicates that labels are being 
        /// used to describe builds.  Default is True.  The time is Coordinated Universal Time (UTC). 
        /// If time is 0, then the current time is assumed.
        /// </summary>
        /// <param name="name">The name of the label.</param>
        /// <param name="desc">The label's description.</param>
        /// <param name="build">Indicates whether the label is for a build.</param>
        /// <param name="time">The creation time of the label (UTC). Note that 0 means time now.</param>
        /// <param name="isRevision">Specifies whether creation is of the type of RevisionLabels or ViewLabels.</param>
        /// <returns>The label id of the created label.</returns>
        /// <remarks>This call is not appropriate for server releases 8.0 and later.  Use the createLabel()
        /// call with parameters (cloneID, name, desc, build, time, isRevision, frozen).</remarks>
        public virtual int createLabelOld(string name, string desc, bool build, double time, bool isRevision)
        {
            // Same out-parameter pattern as createLabel; this variant has no server-revision
            // check.
            int[] labelID = new int[1];

            if (name == null)
            {
                Assert.nullArgument("String", "name");
            }

            if (desc == null)
            {
                Assert.nullArgument("String", "desc");
            }

            LabelCommand cmd = new CreateLabelOldCommand(this, name, desc, build, time, isRevision, labelID);
            cmd.execute();

            return labelID[0];
        }

        private class CreateLabelOldCommand : LabelCommand
        {
            public CreateLabelOldCommand(LabelMethods enclosingInstance, string name, string desc, bool build, double time, bool isRevision, int[] labelID)
                : base(enclosingInstance)
            {
				this.enclosingInstance = enclosingInstance;
				this.name = name;
				this.desc = desc;
				this.build = build;
				this.time = time;
				this.isRevision = isRevision;
				this.labelID = labelID;
            }

            protected internal override bool isRetrySupported()
            {
                return isRetrySupportedForEditCommand();
            }

            protected internal override void push(Command cmd)
            {
                // frozen is always false here, and it is written only when the revision level is
                // 55 or higher.
                enclosingInstance.writeCreateLabelInfo(cmd, name, desc, build, time, isRevision, false);
            }

            protected internal override void pop(Command cmd)
            {
                labelID[0] = cmd.readInt();
            }

            protected internal override int getCommandID()
            {
                return ProjectCommands.PROJ_CMD_LABEL_CREATE;
            }

            protected internal override string getCommandName()
            {
                return "PROJ_CMD_LABEL_CREATE";
            }

            private LabelMethods enclosingInstance;
            private string name;
            private string desc;
            private bool build;
            private double time;
            private bool isRevision;
            private int[] labelID;
        }


        private void writeCreateLabelInfo(Command store, string name, string desc, bool build, 
            double time, bool isRevision, bool locked)
        {
            // The leading -1 goes in the ReportProto slot and comes before the label fields. It is
            // shared by the new and old create commands, so changing the field order changes both
            // wire formats.
            store.writeInt(-1);     // ReportProto
            store.writeString(name);
            store.writeString(desc);
            store.writeBoolean(build);
            store.writeTime(time);
            store.writeBoolean(isRevision);

            // The trailing flag is written only when the command's revision level is 55 or higher.
            // Below that the request ends after isRevision, so a caller's frozen value is dropped
            // without notice.
            if (store.getRevisionLevel() >= 55)
            {
                store.writeBoolean(locked);
            }
        }

        /// <summary>
        /// Make sure the server revision is new enough to handle the request. Throw an 
        /// assertion error if not.
        /// </summary>
        /// <param name="rev">the required server revision level</param>
        /// <param name="command">the command that was sent to the server</param>
        /// <param name="sMethodName">the method name where the exception was thrown</param>
        private void verifyServerSupport(int rev, string command, string sMethodName)
        {
            // Compares against the server's revision level. Every "_EX" and item-list command here
            // asks for at least 53; an older server makes the call fail before anything is sent.
            if (m_view.getServer().getRevisionLevel() < rev)
            {
                Assert.internalError("LabelMethods." + sMethodName + "(), rev=" + rev + ", command=" + command);
            }
        }

        private void validateScope(string sMethod, int scope)
        {
            // Only scopes 0, 1 and 2 are accepted. Any other value fails locally and is never
            // sent.
            if (scope != 2 && scope != 1 && scope != 0)
            {
                Assert.internalError("LabelMethods." + sMethod + "(), scope=" + scope);
            }
        }

        /// <summary>
        /// Returns an array of Label objects from a Collection of Label_Data
        /// </summary>
        /// <param name="label_Data">An array of Label_Data objects</param>
        /// <returns>An array of Label objects</returns>
        internal virtual Label[] getLabelArray(Label_Data[] label_Data)
        {
            // A null array throws here. Each Label is built on this instance's view, whichever
            // view the data came from.
            int size = label_Data.Length;
            Label[] label = new Label[size];

            for (int i = 0; i < size; i++)
            {
                label[i] = new Label(m_view, label_Data[i]);
            }

            return label;
        }

        /// <summary>
        /// Queries the server for the IDs of any deleted labels and marks the correct labels 
        /// in the given Collection as deleted.
        /// </summary>
        /// <param name="v">A Collection of Label_Data objects</param>
        [JavaFlags(4)]
        protected internal virtual void markDeletedLabels(Vector v)
        {
            // An empty vector returns before any server call, so no request is sent for zero
            // labels.
            int size = v.size();
            if (size == 0)
            {
                return;
            }

            // Grab all the object state IDs
            int[] objectStateIDs = new int[size];

            // We will loop through the vector a second time after we find out which
            // state IDs are deleted, so let's remember the Items in a hash table.
            Hashtable itemTable = new Hashtable();

            // Now invert the state IDs (put them in the hash as the key field)
            for (int i = 0; i < size; i++)
            {
                // All labels are first reset to not-deleted so that only IDs the server returns in
                // this call end up marked deleted; a flag left over from an earlier query would
                // otherwise survive.
                Label_Data label_Data = (Label_Data)v.elementAt(i);
                int id = label_Data.getID();

                // Long story, we mark all Label_Data objects as NOT deleted now
                // so that we don't have to worry about one being marked deleted
                // by the server and then overwritten by the next loop.
                label_Data.setDeleted(false);

                objectStateIDs[i] = id;
                // Keyed by boxed label ID. Two entries with the same ID keep only the last one in
                // the table, so only that one can be flagged deleted; the earlier one stays
                // not-deleted.
                itemTable.put(new java.lang.Integer(id), label_Data);
            }

            // Create command to get deleted IDs
            Server server = m_view.getServer();
            // One round trip checks every label ID at once, against the class ID the server
            // reports for its label type name.
            CmdGetDeletedObjectIDs cmd = new CmdGetDeletedObjectIDs(server, server.getClassID(server.getTypeNames().LABEL), objectStateIDs);
            cmd.execute();

            // Mark the appropriate objects deleted
            int[] deletedIDs = cmd.getDeletedIDs();
            for (int i = 0; i < deletedIDs.Length; i++)
            {
                // The server may return IDs that were not asked about. A lookup miss gives null
                // and is skipped, so only labels in the given vector are ever flagged.
                Label_Data label_Data = (Label_Data)itemTable.get(new java.lang.Integer(deletedIDs[i]));
                if (label_Data != null)
                {
                    label_Data.setDeleted(true);
                }
            }
        }

        [InnerAttribute, JavaFlags(0x422)]
        internal abstract partial class LabelCommand : CmdMacroProjectSpecificCommand
        {
            private LabelMethods m_labelMethods;

            [JavaFlags(0x404)]
            protected internal abstract int getCommandID();

            [JavaFlags(0x404)]
            protected internal abstract string getCommandName();

            /// <summary>
            /// Empty by default, so a command with no arguments or no reply needs to override only
            /// what it uses.
            /// </summary>
            [JavaFlags(0x4)]
            [JavaThrownExceptions("1;java/io/IOException;")]
            protected internal override void push(Command cmd)
            {
            }

            [JavaFlags(0x4)]
            [JavaThrownExceptions("1;java/io/IOException;")]
            protected internal override void pop(Command cmd)
            {
            }

            [JavaFlags(0x4)]
            internal override CommandRoute getCommandRoute()
            {
                // Every label command uses the same route. Only the command ID and name differ
                // between subclasses; the first two values are fixed for all of them.
                return new CommandRoute(Command.CMDFLAG_SECURE_PROJECT_COMMAND, 0, this.getCommandID(), this.getCommandName());
            }
        }
    }
}
