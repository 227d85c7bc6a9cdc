/*
 * Static helpers that run file and item operations on a given item list outside any list view.
 * Each helper wraps the list in a ListItemContainer and creates an error handler from the parent
 * component. It then runs the operation only when that operation reports itself enabled for the
 * container. doCheckoutMerge instead builds a default checkout context from the file's project and
 * passes the work to MergeUtils.
 */
namespace com.elrevia.starteam.gui.model.action
{
	using com.quavavio.starteam;

	public class FileActionUtils
	{
		public static void checkinFiles(object parentComponent, Items list)
		{
			doOperation(parentComponent, new FileCheckinOp(), list);
		}

		public static void checkoutFiles(object parentComponent, Items list)
		{
			doOperation(parentComponent, new FileCheckoutOp(), list);
		}

		public static void addFiles(object parentComponent, Items list)
		{
			doOperation(parentComponent, new FileAddOp(), list);
		}

		public static void lockItems(object parentComponent, Items list,
			bool promptUser, int defaultLockType)
		{
			doOperation(parentComponent, new ItemLockOp(promptUser, defaultLockType),
				list);
		}

		/* Throws: java.io.IOException */
		public static bool doCheckoutMerge(object parentComponent, File file)
		{
			// The default checkout context comes from the file's view's project. The same file is
			// passed as both file arguments, together with an error handler for the parent
			// component.
			return MergeUtils
				.doCheckoutMerge(FileUtils
				.createDefaultCheckoutContext(((Item)file)
				.getView()
				.getProject()), file, file,
				DialogUtils.createErrorHandler(parentComponent),
				parentComponent);
		}

		private static void doOperation(object parent, Operation op, Items list)
		{
			ErrorHandler handler = DialogUtils
				.createErrorHandler(parent);
			ItemContainer container = new FileActionUtils.ListItemContainer(list);
			// A disabled operation is skipped without notice, and the caller receives no result
			// either way.
			if (op.isEnabled(container, handler))
			{
				op.performAction(container, handler);
			}
		}

		public static void diffFile(object parentComponent, File file)
		{
			// Wraps the single file in a one-item collection so FileDiffOp receives it as the
			// whole selection.
			ItemCollection items = new ItemCollection();
			items
				.add((Item)file);
			doOperation(parentComponent, new FileDiffOp(), items);
		}

		public class ListItemContainer : ItemContainer
		{
			/// <summary>
			/// The same list serves as both the selection and the full contents. The selection and
			/// change callbacks below ignore their arguments.
			/// </summary>
			public readonly Items list;

			public virtual void selectAll()
			{
			}

			public virtual Items getSelectedItems()
			{
				return list;
			}

			public virtual Items getAllItems()
			{
				return list;
			}

			public virtual void refreshProperties(Items items)
			{
			}

			public virtual void itemsRemoved(Items items)
			{
			}

			public virtual void itemsAdded(Items items)
			{
			}

			public virtual void selectItems(Items items)
			{
			}

			public virtual void setSelectedItems(Items items)
			{
			}

			public virtual bool getAllowsMultiSelect()
			{
				return false;
			}

			/// <summary>
			/// The type comes from the first item only, so an empty list fails here and later items
			/// are never checked.
			/// </summary>
			public virtual Type getItemType()
			{
				return this
					.list
					.getAt(0)
					.getType();
			}

			public ListItemContainer(Items list)
			{
				this.list = list;
			}
		}
	}
}
