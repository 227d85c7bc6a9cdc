/*
 * Writes selected items to a delimited text file. doExport first has checkValidFile vet the output
 * path, asking the user through the ErrorHandler to confirm an overwrite or create a missing
 * folder, and exports only when that returns true. export then loads the chosen properties for all
 * items in one batch and optionally writes a header row of field display names. It then writes one
 * line per item, with every value wrapped in the quote string and separated by the delimiter.
 */
using System;
using com.elrevia.starteam.gui.model.action;

namespace com.elrevia.starteam.gui.model 
{
	public class ExportModel
	{
		private const System.String EMPTY = "";

		private const System.String ONE_SPACE_STRING = " ";

		/// <summary>
		/// Returns true only when the path passed the checks and export ran; exceptions from
		/// writing the file reach the caller.
		/// </summary>
		public static System.Boolean doExport(ExportContext context, ErrorHandler handler)
		{
			System.Boolean ret = false;
			if (checkValidFile(context.getOutputPath(), handler))
			{
				export(context, handler);
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// Rejects an empty path, a path that cannot be made canonical and an existing directory,
		/// reporting each with the same error message.
		/// </summary>
		private static System.Boolean checkValidFile(System.String filePath, ErrorHandler handler)
		{
			if (filePath.Equals(ExportModel.EMPTY))
			{	
                handler.handleMessage(null, Res.getString(ResIDs.INVALID_FILE_PATH_ERROR_MSG), null, 0, 0, ErrorHandler.ERROR);
				return false;
			}

            java.io.File file = new java.io.File(filePath);
			System.String validPath = null;
			try
			{
                validPath = file.getCanonicalPath();
			}
			catch (java.io.IOException)
			{
				handler.handleMessage(null, Res.getString(ResIDs.INVALID_FILE_PATH_ERROR_MSG), null, 0, 0, ErrorHandler.ERROR);
				return false;
			}
			
            if (file.exists() && file.isDirectory())
			{
				handler.handleMessage(null, Res.getString(ResIDs.INVALID_FILE_PATH_ERROR_MSG), null, 0, 0, ErrorHandler.ERROR);
				return false;
			}
			
			// An existing file is overwritten only if the user answers YES; any other answer
			// cancels the export.
			if (file.exists())
			{
                System.Object result = handler.handleMessage(null, Res.getString(ResIDs.REPORT_EXISTS_CONFIRM_MSG), new ErrorHandlerOption[]{ErrorHandlerOption.YES, ErrorHandlerOption.NO}, 1, 1, ErrorHandler.WARNING);
				return result.Equals(ErrorHandlerOption.YES);
			}

            // A bare file name has no parent, so it skips the folder check and is accepted.
            System.String dirPath = file.getParent();
            if (dirPath != null)
            {
                java.io.File outputDir = new java.io.File(dirPath);
                if (!outputDir.exists())
                {
                    System.Object result = handler.handleMessage(null, Res.formatKey(ResIDs.CREATE_FOLDER_CONFIRM_MSG, new System.Object[] { outputDir.getAbsolutePath() }), new ErrorHandlerOption[] { ErrorHandlerOption.YES, ErrorHandlerOption.NO }, 1, 1, ErrorHandler.WARNING);
                    if (result.Equals(ErrorHandlerOption.YES))
                    {
                        // Once the user agrees, the folder tree is created and the path accepted;
                        // declining cancels the export.
                        outputDir.mkdirs();
                        return true;
                    } 
                    
                    return false;
                }
            }

			return true;
		}

		private static void  export(ExportContext context, ErrorHandler handler)
		{
			com.quavavio.starteam.Items items = context.getSelectedItems();
			com.quavavio.starteam.Property[] fields = context.getFields();
			System.String quoteString = context.getQuoteString();
			System.String delimiter = context.getDelimiter();
			
			// Runs before any writing, so the chosen properties are loaded for every item before
			// values are read.
			populateSelectedItems(items, fields);
					
			java.io.OutputStream output = new java.io.FileOutputStream(context.getOutputPath());
            java.io.BufferedWriter _out = new java.io.BufferedWriter(new java.io.OutputStreamWriter(output, context.getEncoding()));

            // Example with fields Name and Status, a double quote as the quote string and a comma
            // as the delimiter: the header line is "Name","Status" followed by \n, with the
            // delimiter only between fields.
            if (context.exportFields())
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    _out.write(quoteString);
                    _out.write(SDKDisplayNames.getPropertyDisplayName(fields[i]));
                    _out.write(quoteString);
                    if (i < fields.Length - 1)
                        _out.write(delimiter);
                }
                _out.write('\n');
            }
			
            //start to export
            for (int j = 0; j < items.size(); j++)
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    _out.write(quoteString);
                    System.String value = SDKDisplayNames.getDisplayValue(items.getAt(j), fields[i]);
                    // With the option set, line breaks inside a value become spaces, so each item
                    // stays on one output line.
                    if (context.replaceCarriageReturns())
                        value = getEscapedString(value);
                    _out.write(value);
                    _out.write(quoteString);
                    if (i < fields.Length - 1)
                        _out.write(delimiter);
                }
                _out.write('\n');
            }
			_out.close();
		}
		
		/// <summary>
		/// Builds an ItemList of the selection and asks it to populate the named properties; a null
		/// or empty selection does nothing.
		/// </summary>
		private static void  populateSelectedItems(com.quavavio.starteam.Items items, com.quavavio.starteam.Property[] props)
		{
			if (items == null || items.size() == 0)
				return ;
			
			System.String[] colNames = new System.String[props.Length];
			for (int i = 0; i < props.Length; i++)
				colNames[i] = props[i].getName();

            com.quavavio.starteam.ItemList displayItems = new com.quavavio.starteam.ItemList();
            for (int i = 0; i < items.size(); i++)
                displayItems.addItem(items.getAt(i));
            
			displayItems.populateNow(colNames);
		}
		
		/// <summary> 
        /// the '\r' will be stripped away, '\r' need to convert to ' ' when exporting
		/// <param name="str">source String
		/// @return destination string
		/// </param>
		/// </summary>
		private static System.String getEscapedString(System.String str)
		{
			if (str == null)
				return null;
			
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
            System.Boolean found = false;
            // Example: "a\r\nb", "a\nb" and "a\rb" all become "a b"; a CR at the very end is
            // dropped.
            for (int i = 0; i < str.Length; i++)
			{
				char c = str[i];
				if (c == '\r')
					found = true;
				else if (c == '\n')
                {
					builder.Append(ExportModel.ONE_SPACE_STRING);
		            found = false;
	            }
				else if (found)
                {
					builder.Append(ExportModel.ONE_SPACE_STRING);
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
