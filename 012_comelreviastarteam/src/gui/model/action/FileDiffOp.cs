/*
 * Diffs one file against its server revision, or two files against each other, choosing local or
 * server content according to whether each file is new. segregate keeps the whole selection in one
 * group and getValidItems passes it through unchanged. That means isEnabled and doBulkOperation
 * see the full selection and accept only one or two Files. The comparison itself is done by
 * FileDiffUtils.
 */
namespace com.elrevia.starteam.gui.model.action  {
    public  class FileDiffOp : BulkItemsOperation  {
        public FileDiffOp()    {
            // EOL conversion stays off for every checkout this operation makes, since nothing here
            // changes it.
            m_convertEOL = false;
        }

        public override string  getID()  {
            return "starteam.file.diff";
        }

        public override com.quavavio.starteam.Items  getValidItems(com.quavavio.starteam.Items list, ItemCollection skipped)  {
            return list;
        }

        /// <summary>
        /// A single File is enabled unless its status is 2 or 4 or reading the status throws. Two
        /// items need both to be Files, and any other count, or a null list, disables the
        /// operation.
        /// </summary>
        public override bool  isEnabled(com.quavavio.starteam.Items list)  {
            if (list == null)
                return false;
            int N = list.size();
            if (N == 1)  {
                com.quavavio.starteam.Item item = list.getAt(0);
                if (item is com.quavavio.starteam.File)  {
                    com.quavavio.starteam.File file = (com.quavavio.starteam.File)item;
                    try  {
                        switch (file.getStatus())  {
                            case 2:
                            case 4:
                                return false;
                            default:
								return true;
                        }
                    }
                    catch (java.io.IOException)  {
                        return false;
                    }
                }
                return false;
            }
            if (list.size() == 2)  {
                return list.getAt(0) is com.quavavio.starteam.File && list.getAt(1) is com.quavavio.starteam.File;
            }
            return false;
        }

        /// <summary>
        /// Repeats the isEnabled checks before acting. Returns true when a diff was started or a
        /// one-file diff was skipped by status, and false otherwise.
        /// </summary>
        public override bool  doBulkOperation(ItemContainer container, com.quavavio.starteam.Items validItems, ErrorHandler h)  {
            OperationListenerManager mgr = OperationListenerManager.getManager();
            switch (validItems.size())  {
                case 1:
                    com.quavavio.starteam.Item item2 = validItems.getAt(0);
                    if (item2 is com.quavavio.starteam.File)  {
                        com.quavavio.starteam.File newFile = (com.quavavio.starteam.File)item2;
                        try  {
                            // Status 2 or 4 skips the diff but still returns true; any other
                            // status compares the local copy at the file's full name with its
                            // server revision.
                            switch (newFile.getStatus())  {
                                case 2:
                                case 4:
                                    break;
                                default:
                                    FileDiffUtils.diffLocalRemote(container, h, new java.io.File(newFile.getFullName()), newFile, m_convertEOL);
                                    break;
                            }
                            return true;
                        }
                        catch (java.io.IOException ioe)  {
                            // A status or checkout error is shown to the user and the operation
                            // reports failure.
                            UserInput.showError(h, ioe);
                            return false;
                        }
                    }
                    break;

                case 2:
                    if (validItems.getAt(0) is com.quavavio.starteam.File && validItems.getAt(1) is com.quavavio.starteam.File)  {
                        com.quavavio.starteam.File left = (com.quavavio.starteam.File)validItems.getAt(0);
                        com.quavavio.starteam.File right = (com.quavavio.starteam.File)validItems.getAt(1);
                        ItemCollection skipped = new ItemCollection();
                        skipped.add(left);
                        skipped.add(right);
                        try  {
                            // A file reporting isNew is compared through its local copy. Two new
                            // files compare local against local, with neither deleted afterwards;
                            // one new file's local copy is compared with the other's server
                            // revision; two existing files compare both server revisions. For
                            // example, with the right file new and the left existing, the right
                            // local file is diffed against the left's server content.
                            if (left.isNew() && right.isNew())
                                FileDiffUtils.diffLocal(container, h, new java.io.File(left.getFullName()), Res.formatKey(ResIDs.DIFF_LOCAL_FILE_TITLE, new object[]{
                                    left.getFullName()
                                }), false, new java.io.File(right.getFullName()), Res.formatKey(ResIDs.DIFF_LOCAL_FILE_TITLE, new object[]{
                                    right.getFullName()
                                }), false);
                            else
                            if (left.isNew())
                                FileDiffUtils.diffLocalRemote(container, h, new java.io.File(left.getFullName()), right, m_convertEOL);
                            else
                            if (right.isNew())
                                FileDiffUtils.diffLocalRemote(container, h, new java.io.File(right.getFullName()), left, m_convertEOL);
                            else
                                FileDiffUtils.diffRemote(container, h, left, right, m_convertEOL);
                            return true;
                        }
                        catch (java.io.IOException)  {
                            // Any IOException here, including a failed checkout, shows a
                            // could-not-find-file warning.
                            UserInput.showWarning(h, Res.getString(ResIDs.DIFF_CANNOT_FIND_FILE_WARNING_MSG));
                            return false;
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// One group holding the whole selection keeps a two-file diff together in a single
        /// doBulkOperation call.
        /// </summary>
        public override com.quavavio.starteam.Items[] segregate(com.quavavio.starteam.Items selection)  {
            com.quavavio.starteam.Items[] groups = new com.quavavio.starteam.Items[1];
            groups[0] = selection;
            return groups;
        }

        private bool m_convertEOL;
    }
}
