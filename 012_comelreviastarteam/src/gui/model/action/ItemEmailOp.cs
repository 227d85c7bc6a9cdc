/*
 * Emails the selected items to users the user chooses. isEnabled requires mail on the first item's
 * server and no new items, and getValidItems moves new items into the skipped collection.
 * doBulkOperation gathers the email users that are not deleted and shows EmailItemsComponent. On
 * OK it passes the dialog's choices and the items to EmailItemsModel.sendMail. segregate keeps the
 * whole selection as one group.
 */
using File = com.quavavio.starteam.File;
using User = com.quavavio.starteam.User;

namespace com.elrevia.starteam.gui.model.action
{

    public class ItemEmailOp : BulkItemsOperation
    {
        public override string getID()
        {
            return "starteam.item.email";
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.quavavio.starteam.Items getValidItems(com.quavavio.starteam.Items list, ItemCollection skipped)
        {
            ItemCollection validItems = new ItemCollection();
            int size = list.size();

            for (int ii = 0; ii < size; ii++) {
                com.quavavio.starteam.Item item = list.getAt(ii);
                // New items go to skipped, and all other items are kept in their original order.
                if (item.isNew()) skipped.add(item);
                else validItems.add(item);
            }

            return validItems;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isEnabled(com.quavavio.starteam.Items items)
        {
            if (items.size() > 0) {
                // Mail availability is read from the first item's server only.
                com.quavavio.starteam.Server server = items.getAt(0).getServer();
                if (!(server.isMailAvailable())) {
                    return false;
                }

                for (int ii = 0; ii < items.size(); ii++) {
                    com.quavavio.starteam.Item item = items.getAt(ii);
                    // Any new item in the selection disables the operation, even though
                    // getValidItems would skip it.
                    if (item.isNew()) return false;
                }
                return true;
            } 
            else {
                return false;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool doBulkOperation(ItemContainer container, com.quavavio.starteam.Items validItems, ErrorHandler h)
        {
            if (validItems.size() > 0)
            {
                com.quavavio.starteam.Item firstItem = validItems.getAt(0);
                com.quavavio.starteam.Server server = firstItem.getServer();

                // Attachments are offered only when the server revision level is at least 74 and
                // the first item's type has both the attachment count and attachment ID
                // properties. For example, level 80 with only the count property gives false.
                bool revisionFixSupport = server.getRevisionLevel() >= 74,
                    hasAttachmentProperties = (firstItem.getType().hasPropertyForName(firstItem.getPropertyNames().ATTACHMENT_COUNT)) &&
                                          (firstItem.getType().hasPropertyForName(firstItem.getPropertyNames().ATTACHMENT_IDS));

                revisionFixSupport = (revisionFixSupport) && (hasAttachmentProperties);

                // refresh users cache, and fetch email users
                server.refreshUsers();
                User[] allUsers = server.fetchEmailUsers();
                System.Collections.ArrayList validUsers = new System.Collections.ArrayList();
                // Deleted users are dropped before the list reaches the dialog.
                for (int ii = 0; ii < allUsers.Length; ii++)
                {
                    User user = allUsers[ii];
                    if (!(user.isDeleted()))
                        validUsers.Add(user);
                }
                allUsers = (User[])validUsers.ToArray(typeof (User));
                
                EmailItemsComponent comp = new EmailItemsComponent();
                comp.setAllUsers(allUsers);
                comp.setSupportsAttachments(revisionFixSupport);			
                comp.setSubject(EmailItemsModel.generateSubject(validItems));

                ShortcutContainer fromContainer = null;
                // fromContainer stays null unless the container is a ShortcutContainer.
                if (container is ShortcutContainer)
                    fromContainer = (ShortcutContainer)container;

                // Cancel returns false without sending. OK sends all valid items with the dialog's
                // recipients, flags, subject and body.
                if (DialogUtils.showOKCancel(comp, comp, container, Res.getString(ResIDs.SEND_MAIL_DIALOG_TITLE), (InputValidator)null))
                {
                    com.quavavio.starteam.Items itemsToMail = validItems;
                    try
                    {
                        EmailItemsModel.sendMail(validItems, comp.isHTMLItems(), comp.getToUsers(), comp.getCCUsers(),
                                                comp.isCopyMyself(), comp.isAttachShortcut(), comp.isSendAttachments(),
                                                comp.getSubject(), comp.getBody(), fromContainer);			
                        return true;
                    }
                    catch (java.io.IOException ex)
                    {
                        // A send failure is reported through the handler, and the method returns
                        // false.
                        UserInput.showError(h, ex);				
                        return false;
                    }
                }			
            }
            // Also reached when the item list is empty.
            return false;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.quavavio.starteam.Items[] segregate(com.quavavio.starteam.Items selection)
        {
            return new com.quavavio.starteam.Items[] { selection };
        }
    }
}
