// Stand-in for the `vjslib` runtime's java.util.Stack: a last-in-first-out Vector.
namespace java.util
{
	public class Stack : Vector
	{
		public Stack()
		{
		}

		public virtual object push(object item)
		{
			addElement(item);
			return item;
		}

		public virtual object pop()
		{
			lock (this)
			{
				object top = peek();
				removeElementAt(size() - 1);
				return top;
			}
		}

		public virtual object peek()
		{
			lock (this)
			{
				int n = size();
				if (n == 0)
					throw new EmptyStackException();
				return elementAt(n - 1);
			}
		}

		public virtual bool empty()
		{
			return size() == 0;
		}
	}

	public class EmptyStackException : java.lang.RuntimeException
	{
		public EmptyStackException() { }
	}
}
