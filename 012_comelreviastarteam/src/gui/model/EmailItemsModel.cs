/*
 * Builds and sends a notification email about a selection of items through the item's server.
 * sendMail reads the server, view and current user from the first item, works out the recipient ID
 * lists, and picks one of two server calls. On servers at revision 74 or later, when HTML details,
 * a shortcut or item attachments are requested, it collects temporary files into attachments and
 * sends them with sendMailWithAttachments; otherwise it sends text only with sendMailFromView.
 * writeToFile produces the HTML details using generateSubject and getEscapedString, while
 * generateEmbeddedInfo folds the same column values into the text body.
 */
using System;
using System.IO;
using com.elrevia.starteam.gui.util;

namespace com.elrevia.starteam.gui.model 
{
	public partial class EmailItemsModel
	{
		public EmailItemsModel()
		{
		}

		/// <summary>
		/// HTML fragments used by writeToFile and getEscapedString; the tag constants are joined in
		/// document order around the item details.
		/// </summary>
		private const string HTML_BR = "<BR>";

		private const string HTML_LT = "&lt;";

		private const string HTML_GT = "&gt;";

		private const string HTML_AMP = "&amp;";

		/// <summary>
		/// Attachment name and MIME type the recipient sees for the HTML details; the temporary
		/// file on disk keeps its generated name.
		/// </summary>
		private const string DETAILS_HTML_FILE_NAME = "details.html";

		private const string TEXT_HTML_MIME_TYPE = "text/html; charset=utf-8";

		private const string TEXT_XML_MIME_TYPE = "text/xml; charset=utf-8";

		private const string EMPTY_STRING = "";

		private const string TMP_EXT = "tmp";

		private const string ATT_FILE_NAME = "att";

		private const string ITEMS_FILE_NAME = "items";

		/// <summary>
		/// Prefix for the shortcut's temporary file; SHORTCUT_FILE_NAME is the name the attachment
		/// carries in the email.
		/// </summary>
		private const string SHORTCUT_TEMP_FILE_NAME = "StItem";

		private const string SHORTCUT_FILE_NAME = "StItem.stx";

		/// <summary>
		/// Written ahead of the opening HTML tag so readers decode the details file as UTF-8,
		/// matching the writer's encoding.
		/// </summary>
		private const string UTF_HEADER = "<META http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">";

		private const string HTML_HTML = "<HTML>";

		private const string HTML_HTML_CLOSE = "</HTML>";

		private const string HTML_HEAD = "<HEAD>";

		private const string HTML_HEAD_CLOSE = "</HEAD>";

		private const string HTML_TITLE = "<TITLE>";

		private const string HTML_TITLE_CLOSE = "</TITLE>";

		private const string HTML_BODY = "<BODY>";

		private const string HTML_BODY_CLOSE = "</BODY>";

		/// <summary>
		/// Expects at least one item, because the server, view and revision all come from
		/// items.getAt(0). to and cc are read only for their IDs. container supplies the filter
		/// whose columns make up the details and, for a shortcut, the view, type, folder, filter
		/// and scope.
		/// </summary>
		public static void  sendMail(com.quavavio.starteam.Items items, bool itemsAsHTML, com.quavavio.starteam.User[] to, com.quavavio.starteam.User[] cc, bool copyMyself, bool shortCut, bool itemAttachments, System.String subject, System.String body, ShortcutContainer container)
		{
			
			// get the StarTeam objects
			com.quavavio.starteam.Item item = items.getAt(0);
			com.quavavio.starteam.Server server = item.getServer();
			// Revision 74 is the threshold the code uses for the attachment-capable mail call;
			// below it every option falls back to a plain text message.
			System.Boolean bappsruleSupported;
			if (server.getRevisionLevel() >= 74)
				bappsruleSupported = true;
			else
				bappsruleSupported = false;
			bool lt74Server = !bappsruleSupported;
			com.quavavio.starteam.View view = item.getView();
			// The signed-in user's ID, compared against each recipient so that user is not sent a
			// duplicate copy.
			int myUID = server.getSession().getUserID();
			
			// test if myself is one of the receipts
			bool selfInReceiptList = false;
            for (int i = 0; i < to.Length; i++)
            {
                if (to[i].getID() == myUID)
                {
                    selfInReceiptList = true;
                    break;
                }
            }
			if (!selfInReceiptList)
			{
                for (int i = 0; i < cc.Length; i++)
                {
                    if (cc[i].getID() == myUID)
                    {
                        selfInReceiptList = true;
                        break;
                    }
                }
			}
			
			// prepare receipts and cc
            int[] copyTo;
            // Example: my ID is 5, to holds IDs 3 and 5, copyMyself is true. The user is already a
            // recipient, so copyTo stays empty and only one message reaches them.
            if (!selfInReceiptList && copyMyself)
            {
                copyTo = new int[] {myUID};
            }
            else
            {
                copyTo = new int[] { };
            }

            int[] receipts = new int[to.Length];
            for (int i = 0; i < to.Length; i++)
                receipts[i] = to[i].getID();

            int[] ccs = new int[cc.Length];
            for (int i = 0; i < cc.Length; i++)
                ccs[i] = cc[i].getID();

			// build the body to be used when sending a plain email
			System.String regularBody = null;
			// With HTML details on a server that takes attachments (revision 74 on), the typed body
			// goes out alone because the details travel in an attachment. Otherwise the column
			// values are folded into the text body.
			if (itemsAsHTML && !lt74Server)
				regularBody = body;
			else
				regularBody = Res.formatKey(ResIDs.EMAIL_ITEMS_FULL_BODY, new System.Object[]{body, generateEmbeddedInfo(items, container)});
			
			// if attachments or shortcut or items as HTML is selected then use the other API
			if (!lt74Server && (itemAttachments || shortCut || itemsAsHTML))
			{
				// Both lists are filled by the generators below. tattachments gets one
				// EmailAttachment per file and tmpfiles gets every temporary file, in the order
				// details, shortcut, item attachments.
				java.util.Vector tattachments = new java.util.Vector();
				java.util.Vector tmpfiles = new java.util.Vector();
				// The finally block deletes every temporary file gathered so far, even when a
				// generator or the send throws. Each generator records its file before writing to
				// it, so partly written files are removed too.
				try
				{
					if (itemsAsHTML)
						generateItemsHTML(items, tattachments, tmpfiles, container);
					
					if (shortCut)
						generateShortCut(items, tattachments, tmpfiles, container);
					
					if (itemAttachments)
						gatherAttachments(items, tattachments, tmpfiles);
								
					// The server call takes a typed array, so the vector's elements are copied
					// into one of the same size.
					com.quavavio.starteam.EmailAttachment[] attachments = new com.quavavio.starteam.EmailAttachment[tattachments.size()];
					tattachments.copyInto(attachments);
					
					server.sendMailWithAttachments(view, receipts, ccs, copyTo, subject, regularBody, attachments);
				}
				finally
				{
					destroyAttachments(tmpfiles);
				}
			}
			else
			{
				// just use the regular email API
				server.sendMailFromView(view, receipts, ccs, copyTo, subject, regularBody);
			}
		}
		
		/// <summary>
		/// Writes the details of all items to a new temporary file and attaches it as an HTML page.
		/// </summary>
		private static void  generateItemsHTML(com.quavavio.starteam.Items items, java.util.Vector list, java.util.Vector tempfiles, ShortcutContainer container)
		{
			java.io.File file = new java.io.File(RuntimeEnvironment.createTempFile(EmailItemsModel.ITEMS_FILE_NAME, EmailItemsModel.TMP_EXT));
			tempfiles.addElement(file);
			writeToFile(items, file, container);
			list.addElement(new com.quavavio.starteam.EmailAttachment(file, EmailItemsModel.DETAILS_HTML_FILE_NAME, EmailItemsModel.TEXT_HTML_MIME_TYPE));
		}

		/// <summary>
		/// Writes a shortcut file describing the selection and attaches it as XML. The container's
		/// view and type take precedence. When either is null, the first item's view or type is
		/// used instead, so a container with no view still yields a shortcut.
		/// </summary>
		private static void  generateShortCut(com.quavavio.starteam.Items items, java.util.Vector list, java.util.Vector tempfiles, ShortcutContainer container)
		{
			java.io.File file = new java.io.File(RuntimeEnvironment.createTempFile(EmailItemsModel.SHORTCUT_TEMP_FILE_NAME, EmailItemsModel.TMP_EXT));
			tempfiles.addElement(file);
			com.quavavio.starteam.View view = container.getView();
			com.quavavio.starteam.Type type = container.getType();
            if (view == null)
                view = items.getAt(0).getView();
            if (type == null)
                type = items.getAt(0).getType();
			com.quavavio.starteam.Items selItems = items;
			Shortcut.createShortcut(file, view, type, container.isFullScope(), container.isListComponent(), container.getFolder(), container.getFilter(), selItems);
			list.addElement(new com.quavavio.starteam.EmailAttachment(file, EmailItemsModel.SHORTCUT_FILE_NAME, EmailItemsModel.TEXT_XML_MIME_TYPE));
		}

		/// <summary>
		/// Downloads every attachment of every item to its own temporary file and attaches it under
		/// its original name with an empty MIME type. An item whose name and ID arrays differ in
		/// length contributes no attachments, and an item with none adds nothing.
		/// </summary>
		private static void  gatherAttachments(com.quavavio.starteam.Items items, java.util.Vector list, java.util.Vector tempfiles)
		{
			for (int i = 0; i < items.size(); i++)
			{
				com.quavavio.starteam.Item item = items.getAt(i);
				System.String[] attachcs = item.getAttachmentNames();
				int[] attachids = item.getAttachmentIDs();
				
				if (attachcs.Length == attachids.Length)
				{
					for (int j = 0; j < attachcs.Length; j++)
					{
						java.io.File att = new java.io.File(RuntimeEnvironment.createTempFile(EmailItemsModel.ATT_FILE_NAME, EmailItemsModel.TMP_EXT));
						tempfiles.addElement(att);
						// Names and IDs are paired by index; attachids[j] selects the stored
						// attachment written into att.
						item.getAttachmentToFile(attachids[j], att);
						com.quavavio.starteam.EmailAttachment tempAttachment = new com.quavavio.starteam.EmailAttachment(att, attachcs[j], "");
						list.addElement(tempAttachment);
					}
				}
			}
		}

		/// <summary>
		/// Builds the text form of the column values for the plain body. Each formatKey call
		/// receives the text built so far as its first argument and returns the extended text, so
		/// the result grows one item and one column at a time. No items give an empty string.
		/// </summary>
		private static System.String  generateEmbeddedInfo(com.quavavio.starteam.Items items, ShortcutContainer container)
		{
			com.quavavio.starteam.Filter filter = container.getFilter();
			com.quavavio.starteam.ColumnInfo[] columns = filter.getColumnInfo();
			System.String embeddedInfo = EmailItemsModel.EMPTY_STRING;
			for (int j = 0; j < items.size(); j++)
			{
				com.quavavio.starteam.Item item = items.getAt(j);
				
				// separator between items
				if (j != 0)
					embeddedInfo = Res.formatKey(ResIDs.EMAIL_ITEMS_EMBEDDED_INFO_SEPARATOR, new System.Object[]{embeddedInfo});
				
                for (int i = 0; i < columns.Length; i++)
                {
                    // The column holds only a property ID. The matching Property comes from each
                    // item's own type and supplies both the display name and the key
                    // getDisplayValue uses to read that item's value.
                    com.quavavio.starteam.Property prop = item.getType().propertyForPID(columns[i].getPropertyID());
                    embeddedInfo = Res.formatKey(ResIDs.EMAIL_ITEMS_EMBEDDED_INFO_DATA, new System.Object[] { embeddedInfo, SDKDisplayNames.getPropertyDisplayName(prop), SDKDisplayNames.getDisplayValue(item, prop) });
                }
			}
			return embeddedInfo;
		}

		/// <summary>
		/// Produces a UTF-8 HTML page: the meta header, a title from generateSubject, then one
		/// formatted entry per filter column for each item, with a separator resource between
		/// items. Names and values pass through getEscapedString, so markup characters and line
		/// breaks in field text show as text.
		/// </summary>
		private static void  writeToFile(com.quavavio.starteam.Items items, java.io.File file, ShortcutContainer container)
		{
			java.io.BufferedWriter _out = new java.io.BufferedWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(file), EncodingSupport.getUTF8()));
			_out.write(EmailItemsModel.UTF_HEADER);
			_out.write(EmailItemsModel.HTML_HTML + EmailItemsModel.HTML_HEAD + EmailItemsModel.HTML_TITLE);
			_out.write(generateSubject(items));
			_out.write(EmailItemsModel.HTML_TITLE_CLOSE + EmailItemsModel.HTML_HEAD_CLOSE + EmailItemsModel.HTML_BODY);
			try
			{
				com.quavavio.starteam.Filter filter = container.getFilter();
				com.quavavio.starteam.ColumnInfo[] columns = filter.getColumnInfo();
				
	            for (int j = 0; j < items.size(); j++)
				{
					com.quavavio.starteam.Item item = items.getAt(j);
				
					// separator between items
					if (j != 0)
						_out.write(Res.getString(ResIDs.EMAIL_ITEMS_SEPARATOR));
				
	                for (int i = 0; i < columns.Length; i++)
	                {
	                    com.quavavio.starteam.Property prop = item.getType().propertyForPID(columns[i].getPropertyID());					
	                    _out.write(Res.formatKey(ResIDs.EMAIL_ITEMS_WRITE_INFO, new System.Object[] { getEscapedString(SDKDisplayNames.getPropertyDisplayName(prop)), getEscapedString(SDKDisplayNames.getDisplayValue(item, prop)) }));
	                }
				}
			}
			finally
			{
				// The closing body and HTML tags and the close run in finally, so the page is
				// ended and the file released even when a column lookup throws midway.
				if (_out != null)
				{
					_out.write(EmailItemsModel.HTML_BODY_CLOSE + EmailItemsModel.HTML_HTML_CLOSE);
					_out.close();
				}
			}
		}

		/// <summary>
		/// An empty selection gives an empty subject. One item gives its name from
		/// getEmailItemName, while several give the first item's type display name. Both forms end
		/// with a suffix naming the first item's project and the signed-in user.
		/// </summary>
		public static System.String  generateSubject(com.quavavio.starteam.Items items)
		{
			if (items.size() == 0)
				return EmailItemsModel.EMPTY_STRING;
			
			com.quavavio.starteam.Item head = items.getAt(0);
			com.quavavio.starteam.Server server = head.getServer();
			System.String reporter = Res.formatKey(ResIDs.EMAIL_ITEMS_SUBJECT_SUFFIX, new System.Object[]{head.getView().getProject().getName(), SDKDisplayNames.getUserName(server, server.getSession().getUserID())});
			if (items.size() == 1)
				return Res.formatKey(ResIDs.EMAIL_ITEMS_SUBJECT_SINGULAR, new System.Object[]{getEmailItemName(head), reporter});
			else
				return Res.formatKey(ResIDs.EMAIL_ITEMS_SUBJECT_PLURAL, new System.Object[]{SDKDisplayNames.getTypeDisplayName(head.getType()), reporter});
		}
		
		/// <summary>
		/// Chooses the identifying value by type name: the file name for files, and the change,
		/// topic or task number for those types. Any other type shows its type display name and
		/// primary display value.
		/// </summary>
		private static System.String getEmailItemName(com.quavavio.starteam.Item item)
		{
			com.quavavio.starteam.Type type = item.getType();
			com.quavavio.starteam.TypeNames typeNames = item.getServer().getTypeNames();
			com.quavavio.starteam.PropertyNames propNames = item.getServer().getPropertyNames();

			
			if (type.getName() == typeNames.FILE)
			{
				return Res.formatKey(ResIDs.EMAIL_ITEMS_FILE_DISPLAY, new System.Object[]{item.get(propNames.FILE_NAME)});
			}
			else if (type.getName() == typeNames.CHANGEREQUEST)
			{
				return Res.formatKey(ResIDs.EMAIL_ITEMS_CHANGE_REQUEST_DISPLAY, new System.Object[]{item.get(propNames.CR_CHANGE_NUMBER)});
			}
			else if (type.getName() == typeNames.TOPIC)
			{
				return Res.formatKey(ResIDs.EMAIL_ITEMS_TOPIC_DISPLAY, new System.Object[]{item.get(propNames.TOPIC_NUMBER)});
			}
			else if (type.getName() == typeNames.TASK)
			{
				return Res.formatKey(ResIDs.EMAIL_ITEMS_TASK_DISPLAY, new System.Object[]{item.get(propNames.TASK_NUMBER)});
			}
			else
			{
				return Res.formatKey(ResIDs.EMAIL_ITEMS_ITEM_DISPLAY, new System.Object[]{SDKDisplayNames.getTypeDisplayName(type), SDKDisplayNames.getItemPrimaryDisplay(item)});
			}
		}
		
		/// <summary>
		/// Makes field text HTML-safe. &amp;, &lt; and &gt; become entities, and each line break
		/// becomes &lt;BR&gt;, whether written as CR LF, LF alone or CR alone. A CR sets a pending
		/// flag that the next LF or ordinary character turns into the break, so CR LF yields one
		/// break. Examples: "a\r\nb" gives "a&lt;BR&gt;b" and "x&lt;y" gives "x&amp;lt;y". A CR at
		/// the very end produces nothing, and null returns null.
		/// </summary>
		private static System.String getEscapedString(System.String str)
		{
			if (str == null)
				return null;
			
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			System.Boolean found = false;
			for (int i = 0; i < str.Length; i++)
			{
				char c = str[i];
				if (c == '&')
					builder.Append(EmailItemsModel.HTML_AMP);
				else if (c == '<')
					builder.Append(EmailItemsModel.HTML_LT);
				else if (c == '>')
					builder.Append(EmailItemsModel.HTML_GT);
				else if (c == '\r')
					found = true;
				else if (c == '\n')
				{
					builder.Append(EmailItemsModel.HTML_BR);
					found = false;
				}
				else if (found)
				{
					builder.Append(EmailItemsModel.HTML_BR);
					found = false;
					builder.Append(c);
				}
				else
					builder.Append(c);
			}
			return builder.ToString();
		}
	}
}
