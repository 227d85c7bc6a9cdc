/*
 * Checks out the selected files to disk. It uses a cache agent that streams each file's content by
 * MD5 when one is available, and otherwise checks the files out one at a time from the server.
 * performItemsAction fires the pre-hook, has actionStarted build the shared checkout context (from
 * a dialog or from client and project defaults), then hands a CheckoutTask to a progress meter.
 * The task sets m_control, m_server and m_serverGUID, which setupCacheAgent, getFileToCheckout,
 * startRequest and RequestFile then read. As the cache client's callback, the op answers each
 * startRequest with a RequestFile, which writes a temp file and moves it into place; cleanup
 * clears this shared state.
 */
using com.quavavio.starteam;

namespace com.elrevia.starteam.gui.model.action  {
    public  class FileCheckoutOp : MultiItemsOperation, com.elrevia.starteam.cacheagent.CacheClientCallback {
        
        /// <summary>
        /// Drops the context, progress control, cache client and server references;
        /// CheckoutTask.run calls this itself after a successful cache-agent checkout.
        /// </summary>
        public override void  cleanup()  {
            base.cleanup();
            m_context = null;
            m_control = null;
            m_cacheClient = null;
            m_server = null;
            m_serverGUID = null;
        }

        public override string  getID()  {
            return "starteam.file.checkout";
        }

        public override string  getSkippedMessage()  {
            return Res.getString(ResIDs.CHECKOUT_SKIPPED_MESSAGE);
        }

        public override string  getOperationDisplayName()  {
            return Res.getString(ResIDs.CHECKOUT_OPERATION_NAME);
        }

        public override string  getItemDisplayName(Item item)  {
            return ((com.quavavio.starteam.File)item).getName();
        }

        public override bool  isEnabledForROView()  {
            return true;
        }

        /// <summary>
        /// Items reporting isNew are disabled, and so is any item that is not a File.
        /// </summary>
        public override bool  isItemEnabled(Item item)  {
            if (item.isNew())
                return false;
            if (!(item is com.quavavio.starteam.File))
                return false;
            return true;
        }

        public override bool  useProgressDialog()  {
            return true;
        }

        /// <summary>
        /// Builds m_context, the settings every later step reads. With m_prompt the user edits a
        /// CheckoutFileComponent seeded from the client defaults; without it a default context is
        /// built from m_lockType. Returns false, stopping the operation, on cancel or a bad
        /// alternate location. An empty selection leaves m_context null and still returns true.
        /// </summary>
        public override bool  actionStarted(ItemContainer c, ErrorHandler h)  {
            try  {
                Items items = c.getSelectedItems();
                if (items.size() > 0)  {
                    View v = items.getAt(0).getView();
                    int lockType = FileUtils.getDefaultCheckoutLock();
                    string eolType = FileUtils.getClientAutoEOL();
                    bool settimestampnow = FileUtils.getClientTimestampNow();
                    // Read-only marking is on if either the project option or the client option
                    // asks for it; this value feeds only the default context built when there is
                    // no prompt.
                    bool markReadOnly = (FileUtils.getProjectMarkUnlockedFilesReadOnly(v.getProject())) || (FileUtils.getClientMarkUnlockedFilesReadOnly());
                    if (m_prompt)  {
                        CheckoutFileComponent comp = new CheckoutFileComponent(v);
                        m_context = comp;
                        comp.setTimeStampNow(settimestampnow);
                        comp.setUpdateStatus(true);
                        comp.setEOL(eolType);
                        comp.setLockStatus(lockType);
                        if (DialogUtils.showOKCancel(comp, c, getOperationDisplayName()))  {
                            // With an override, the alternate location must be given and must be a
                            // directory, created if it does not exist yet; a path naming an
                            // existing plain file, or one that mkdirs cannot create, is rejected
                            // with an error.
                            if (((CheckoutFileComponent)m_context).isOverride())  {
                                java.io.File altLoc = m_context.getAlternateLocation();
                                if (altLoc == null)  {
                                    UserInput.showError(h, Res.getString(ResIDs.CHECKOUT_ALTERNATE_PATH_IS_EMPTY_ERROR_MSG));
                                    return false;
                                }
                                if (altLoc.exists())  {
                                    if (!altLoc.isDirectory())  {
                                        UserInput.showError(h, Res.getString(ResIDs.CHECKOUT_ALTERNATE_LOCATION_INVALID_ERROR_MSG));
                                        return false;
                                    }
                                }
                                else if (!altLoc.mkdirs())  {
                                    UserInput.showError(h, Res.getString(ResIDs.CHECKOUT_ALTERNATE_LOCATION_INVALID_ERROR_MSG));
                                    return false;
                                }
                            }
                        }
                        else
                            return false;
                    }
                    else  {
                        // Without a prompt, the lock type passed to the constructor replaces the
                        // client default.
                        lockType = m_lockType;
                        m_context = FileUtils.createDefaultCheckoutContext(lockType, settimestampnow, eolType, markReadOnly);
                    }
                    // Both branches end wrapped in a CachedCheckoutContext, and the cache-agent
                    // path and the per-item path both read that wrapper.
                    m_context = new CachedCheckoutContext(m_context);
                }
            }
            catch (java.io.IOException e)  {
                // An IOException from the option or directory calls surfaces unchecked as a
                // NestedException.
                throw new NestedException(e);
            }
            
            return true;
        }

        public override void  actionEnded(ItemContainer c, PostItemsOpEvent @event, ErrorHandler h)  {
            // Refreshes the container's properties, passing along the event's success value.
            c.refreshProperties(@event.getSuccess());
        }

        /// <summary>
        /// The pre-hook fires before actionStarted, so listeners are told of the selection even
        /// when the user then cancels the dialog.
        /// </summary>
        public override void  performItemsAction(ItemContainer container, ErrorHandler h)  {
            Items items = container.getSelectedItems();
            Items allItems = container.getAllItems();

            OperationListenerManager mgr = OperationListenerManager.getManager();
            mgr.preHookItems(new PreItemsOpEvent(container, items, this));

            if (!actionStarted(container, h))
                return;

            // This class returns true from useProgressDialog, so the work normally runs as a
            // CheckoutTask on a progress meter sized to the selection count; the else branch runs
            // doItemAction directly with no progress control.
            FileCheckoutOp op = this;
            // batch actions
            if (useProgressDialog())  {
                m_progress = DialogUtils.createProgressMeter(container);

                OperationControl opControl = m_progress;

                m_progress.setSubTitle(Res.getString(ResIDs.CHECKOUT_SUBTITLE));
                m_progress.start(getOperationDisplayName(), items.size(),  new FileCheckoutOp.CheckoutTask(this, opControl, container, h));
            }
            // run in same thread
            else
                op.doItemAction(null, container, h, h);
        }

        /// <summary>
        /// Per-item checkout used by doItemAction with the shared m_context. It returns 1 for a
        /// null or non-File item, 0 when FileUtils.checkout reports success, and 2 when it reports
        /// failure.
        /// </summary>
        public override int performSingleItemAction(Item item, bool last, ItemContainer container, OperationControl progress, ErrorHandler h)  {
            if (item == null || !(item is com.quavavio.starteam.File))
                return 1;
            try  {
                return FileUtils.checkout(m_context, (com.quavavio.starteam.File)item, getProgressMeter(), h) ? 0 : 2;
            }
            catch (java.io.IOException e)  {
                throw new NestedException(e);
            }
        }

        /// <summary>
        /// Gets a cache client for the current server, so m_server and m_serverGUID must already be
        /// set by CheckoutTask.run. It then queues one request per file, keyed by that version's
        /// MD5, and returns null when no cache client is available. A file whose version cannot be
        /// resolved, or that is new, adds no request; that leaves the MD5 count below the selection
        /// size, and run then falls back to the per-item checkout.
        /// </summary>
        private com.elrevia.starteam.cacheagent.CacheRequestList  setupCacheAgent(Items items, ErrorHandler handle)  {
            m_cacheClient = com.elrevia.starteam.cacheagent.CacheAgentManager.getManager().getCacheClient(m_server, m_serverGUID, handle);
            if (m_cacheClient == null)
                return null;
            com.elrevia.starteam.cacheagent.CacheRequestList reqList = new com.elrevia.starteam.cacheagent.CacheRequestList();
            ViewConfiguration vc = m_context.getViewConfiguration();
            for (int i = 0; i < items.size(); i++) {
	            // Every selected item is cast to File, so the selection must hold only files.
	            com.quavavio.starteam.File f = (com.quavavio.starteam.File)items.getAt(i);
	            com.quavavio.starteam.File ffile = getFileToCheckout(f, vc);
                if (ffile != null && !(ffile.isNew()))  {
                    com.quavavio.util.MD5 md5 = new com.quavavio.util.MD5(ffile.getMD5());
                    reqList.addRequest(md5, ffile);
                }
            }
            return reqList;
        }

        /// <summary>
        /// Picks the revision the view configuration points at: by label, by time, the tip, or the
        /// label of the configured promotion state, where a label ID of -1 means the tip. For
        /// example, a promotion state with label 12 yields the history revision at label 12. If no
        /// case yields a version, such as when no state has the configured ID, a warning goes to
        /// m_control and null is returned so the file is skipped. With no configuration the file
        /// itself is used.
        /// </summary>
        public virtual com.quavavio.starteam.File  getFileToCheckout(com.quavavio.starteam.File file, ViewConfiguration config)  {
            com.quavavio.starteam.File version = null;
            if (config != null)  {
                if (config.isLabelBased())
                    version = (com.quavavio.starteam.File)file.getFromHistoryByLabelID(config.getLabelID());
                else if (config.isTimeBased())
                    version = (com.quavavio.starteam.File)file.getFromHistoryByDate(config.getTime());
                else if (config.isTip())
                    version = file;
                        else if (config.isPromotionStateBased())  {
                            int psID = config.getPromotionStateID();
                            PromotionState[] states = file.getView().getPromotionModel().getPromotionStates();
                            for (int i = 0; i < states.Length; i++)
                                if (states[i].getID() == psID)  {
                                    if (states[i].getLabelID() == -1)
                                        version = file;
                                    else
                                        version = (com.quavavio.starteam.File)file.getFromHistoryByLabelID(states[i].getLabelID());
                                    break;
                                }
                        }

                if (version == null)  {
                    m_control.warn(Res.getString(ResIDs.VERSION_NOT_FOUND_MSG), file.getName(), Res.getString(ResIDs.FILE_METHOD_FILE_VERSION_NOT_FOUND_WARNING_MSG));
                    // if couldn't find version, skip item
                    return null;
                }
            }
            else
                version = file;
            
            return version;
        }

        /// <summary>
        /// Called by the cache client for each queued request. If the progress control was
        /// canceled, the whole cache request is canceled and null is returned. Otherwise the
        /// progress meter advances with the file name and a new RequestFile receives the content.
        /// Without m_control there is no progress step and no cancel check.
        /// </summary>
        public virtual com.elrevia.starteam.cacheagent.CacheClientReceiver  startRequest(com.elrevia.starteam.cacheagent.CacheRequest req)  {
            object reqArg = req.getReqArg();
            if (m_control != null)  {
                if (m_control.isCanceled())  {
                    m_cacheClient.cancelRequest();
                    return null;
                }
                m_control.next(getItemDisplayName((com.quavavio.starteam.File)reqArg));
            }
            return new FileCheckoutOp.RequestFile(this, (com.quavavio.starteam.File)reqArg);
        }

        /// <summary>
        /// Receives one file's content from the cache agent: the constructor opens a temp file
        /// beside the destination, write appends blocks, finish moves the file into place and
        /// updates status, and abort discards it. A null m_outStream marks a receiver that failed
        /// to open or has already finished.
        /// </summary>
        private class RequestFile : com.elrevia.starteam.cacheagent.CacheClientReceiver  {
            public com.quavavio.starteam.File m_sdkFile;
            public java.io.File m_file;
            public java.io.OutputStream m_outStream;
            public java.io.File tempFile;
            private FileCheckoutOp m_op;

            public RequestFile(FileCheckoutOp op, com.quavavio.starteam.File file)   {
                this.m_op = op;
                m_sdkFile = null;
                m_file = null;
                m_outStream = null;
                tempFile = null;
                m_sdkFile = file;
                // The destination is the alternate location plus the file's name when the context
                // has one, otherwise the file's own full local path.
                bool altLocation = (op.m_context.getAlternateLocation() != null);
                if (altLocation)
                    m_file = new java.io.File(op.m_context.getAlternateLocation(), m_sdkFile.getName());
                else
                    m_file = new java.io.File(m_sdkFile.getFullName());
                try  {
                    // An existing destination needs nothing more; otherwise its directory is
                    // created first so the temp file beside it can be written.
                    if(m_file.exists())  {
                    }
                    else if(altLocation)  {
                        java.io.File localFile = op.m_context.getAlternateLocation();
                        if(!localFile.exists())
                            localFile.mkdirs();
                    }
                    else  {
                        Folder folder = m_sdkFile.getParentFolder();
                        java.io.File nativeFolder = new java.io.File(folder.getPath());
                        if(!nativeFolder.exists())
                            nativeFolder.mkdirs();
                    }
                    // The temp file sits in the destination's directory so that finish can move it
                    // into place with a rename.
                    tempFile = createTempFile(m_file);
                    // Text files get EOL conversion when the context sets an EOL; binary files,
                    // and text files with a null EOL, get the bytes unchanged.
                    if (!m_sdkFile.isBinary() && op.m_context.getEOL() != null)
                        m_outStream = new com.elrevia.starteam.cacheagent.EOLOutputStream(new java.io.BufferedOutputStream(new java.io.FileOutputStream(tempFile)), op.m_context.getEOL());
                    else
                        m_outStream = new java.io.BufferedOutputStream(new java.io.FileOutputStream(tempFile));
                }
                catch(java.io.IOException e)  {
                    // An open failure is reported through the progress control's error handler and
                    // leaves m_outStream null, so write then returns false and finish does
                    // nothing.
                    op.m_control.getErrorHandler().handleError(null, null, e, this, null, 0, 0, ErrorHandler.ERROR);
                    m_outStream = null;
                }
            }

            /// <summary>
            /// Returns false when the stream never opened or the write throws, and true once the
            /// block is written.
            /// </summary>
            public virtual bool  write(sbyte[] buffer, int dataLen)  {
                if (m_outStream == null)
                    return false;
                try  {
                    m_outStream.write(buffer, 0, dataLen);
                }
                catch(java.io.IOException)  {
                    return false;
                }
                return true;
            }

            public virtual void  finish()  {
                if (m_outStream == null)
                    return;
                try  {
                    // EOL conversion changes the bytes, so the server's MD5 no longer matches the
                    // local file; this flag decides where the MD5 below comes from.
                    bool eolConverted = false;
                    if(m_outStream is com.elrevia.starteam.cacheagent.EOLOutputStream)
                        eolConverted = true;
                    m_outStream.close();
                    // If the rename fails and the destination exists, the destination is made
                    // writable, deleted, and the rename retried. A second failure throws, which is
                    // caught below and skips the rest of finish.
                    if (!tempFile.renameTo(m_file))  {
                        if (m_file.exists())  {
                            com.quavavio.util.Platform.setFileWritable(m_file, true);
                            m_file.delete();
                        }
                        if (!tempFile.renameTo(m_file))
                            throw new java.io.IOException("Unable to rename " + tempFile + " to " + m_file);
                    }
                    // A converted file's MD5 is recomputed from disk; an unconverted file reuses
                    // the server's MD5 without reading the file.
                    com.quavavio.util.MD5 md5 = new com.quavavio.util.MD5();
                    if(eolConverted)
                        md5.computeFileMD5(m_file);
                    else
                        md5.setData(m_sdkFile.getMD5());
                    // Unless time-stamp-now is set, the file gets the server's content
                    // modification time. A zero OLE date is treated as unset and skipped, and a
                    // failure to set the time is only printed.
                    if(!m_op.m_context.getTimeStampNow())  {
                        com.quavavio.util.OLEDate filetime = m_sdkFile.getContentModificationTime();
                        double dateTime = filetime.getDoubleValue();
                        if(dateTime != 0.0)  {
                            try  {
                                com.quavavio.util.Platform.setFileLastModified(m_file, dateTime);
                            }
                            catch (java.io.IOException e1)  {
                                e1.printStackTrace();
                            }
                        }
                    }
                    // Status is recorded after the timestamp is applied, so lastModified here
                    // reads the time just set; the file length is cast to int.
                    m_sdkFile.updateStatusInformation((int)m_file.length(), new com.quavavio.util.OLEDate(m_file.lastModified()), md5);
                    // Read-only marking comes last, after the rename step may have made the old
                    // file writable.
                    if(m_op.m_context.getMarkUnlockedFilesReadOnly())
                        fixReadOnly(m_file, m_op.m_context.getLockStatus());
                    tempFile.delete();
                }
				catch(java.io.IOException e1)  {
                    e1.printStackTrace();
                }
                // Clearing the stream turns a second finish, or any later write, into a no-op.
                m_outStream = null;
            }

            /// <summary>
            /// A failed transfer leaves the working file as it was: the temp file goes.
            /// </summary>
            public virtual void  abort()  {
                // Close errors are ignored so that the temp file is still deleted.
                try  {
                    if (m_outStream != null)
                        m_outStream.close();
                }
                catch (java.io.IOException)  {
                }
                m_outStream = null;
                if (tempFile != null)
                    tempFile.delete();
            }

            /// <summary>
            /// Lock type 0 makes the file read-only, 1 and 2 make it writable, and any other value
            /// leaves its attributes alone; a missing file is ignored.
            /// </summary>
            private void  fixReadOnly(java.io.File localFile, int lockType)  {
                if(!localFile.exists())
                    return;
                if(lockType == 0)
                    com.quavavio.util.Platform.setFileWritable(localFile, false);
                else
                if(lockType == 1)
                    com.quavavio.util.Platform.setFileWritable(localFile, true);
                else
                if(lockType == 2)
                    com.quavavio.util.Platform.setFileWritable(localFile, true);
            }
        }

        /// <summary>
        /// Builds a name in the same directory from "st-", a fresh object's hash code, "-", the
        /// current milliseconds and the original name; for notes.txt that gives
        /// st-&lt;hash&gt;-&lt;millis&gt;notes.txt. The file itself is not created here.
        /// </summary>
        public static java.io.File createTempFile(java.io.File file)  {
            string name = file.getName();
            object obj = new object();
            long now = java.lang.System.currentTimeMillis();
            string parent = file.getParent();
            return new java.io.File(parent, "st-" + obj.GetHashCode() + "-" + now + name);
        }

        /// <summary>
        /// Prompts by default; m_lockType is read only when m_prompt is false.
        /// </summary>
        public FileCheckoutOp()  {
            m_context = null;
            m_prompt = true;
            m_lockType = 3;
            m_control = null;
            m_cacheClient = null;
            m_server = null;
            m_serverGUID = null;
        }

        /// <summary>
        /// The given prompt flag and lock type replace the defaults; the lock type matters only
        /// when prompt is false.
        /// </summary>
        public FileCheckoutOp(bool prompt, int lockType)  {
            m_context = null;
            m_prompt = true;
            m_lockType = 3;
            m_control = null;
            m_cacheClient = null;
            m_server = null;
            m_serverGUID = null;
            m_prompt = prompt;
            m_lockType = lockType;
        }

        /// <summary>
        /// Runnable for the progress meter; it carries the container, progress control and error
        /// handler into the checkout and tries the cache agent before the per-item path.
        /// </summary>
        public class CheckoutTask : java.lang.Runnable  {
            public readonly ItemContainer container;
            public readonly OperationControl progress;
            public readonly ErrorHandler h;

            public CheckoutTask(FileCheckoutOp op, OperationControl progress, ItemContainer container, ErrorHandler h)  {
                this.op = op;
                this.progress = progress;
                this.container = container;
                this.h = h;
            }

            private FileCheckoutOp op;

            /// <summary>
            /// The files go through the cache agent when one serves this server; otherwise (as
            /// here, where none can be found) each is checked out from the server.
            /// </summary>
            public virtual void run()  {
                // m_control must be set first, because getFileToCheckout, startRequest and
                // RequestFile all read it.
                op.m_control = progress;
                Items items = container.getSelectedItems();
                if (items.size() > 0)  {
                    op.m_server = items.getAt(0).getServer();
                    // The server and its repository ID string come from the first selected item,
                    // so all items are taken to share that server.
                    op.m_serverGUID = op.m_server.getRepositoryID().ToString();
                    com.elrevia.starteam.cacheagent.CacheRequestList list = op.setupCacheAgent(items, h);
                    // The cache path counts only when every selected item produced a request and
                    // fetchRequestList returns true. It then ends the operation itself with
                    // actionEnded and cleanup, and doItemAction never runs.
                    if (list != null && list.getMD5Count() == items.size() && op.m_cacheClient.fetchRequestList(op.m_serverGUID, list, op))  {
                        op.actionEnded(container, new PostItemsOpEvent(container, items, null, null, op), h);
                        op.cleanup();
                        return;
                    }
                }
                // Any other outcome, including an empty selection, checks the files out item by
                // item through performSingleItemAction with a handler from getValidHandler.
                op.doItemAction(progress, container, h, op.getValidHandler(progress, h));
            }
        }

        private const string EMPTY = "";
        /// <summary>
        /// Checkout settings built by actionStarted and read by every receiver and per-item
        /// checkout; null before actionStarted and after cleanup.
        /// </summary>
        private CheckoutContext m_context;
        public bool m_prompt;
        public int m_lockType;
        private OperationControl m_control;
        private com.elrevia.starteam.cacheagent.CacheClient m_cacheClient;
        private com.quavavio.starteam.Server m_server;
        private string m_serverGUID;
    }
}
