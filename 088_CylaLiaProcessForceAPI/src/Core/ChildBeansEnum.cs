using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Core
{
	internal class ChildBeansEnum<T> : IEnumerator<T>
	{
		#region Fields

		// Enumerators are positioned before the first element
		// until the first MoveNext() call.
		private int position = -1;

		private ChildBeans _items;

		#endregion

		#region Constructors

		public ChildBeansEnum(ChildBeans items)
		{
			_items = items;
		}

		#endregion

		#region IEnumerator explicit impl.

		object IEnumerator.Current => Current;

		#endregion

		#region IEnumerator<T> impl.
		public T Current
		{
			get
			{
				// Reading Current moves the collection's current-line marker to this position, so
				// each read changes shared state seen by any other user of the collection.
				_items.SetCurrentLine(position);
				// Casting through object lets any T compile; a type that doesn't match throws
				// InvalidCastException.
				return (T)(object)_items.CurrentChild;
			}
		}

		public bool MoveNext()
		{
			position++;
			// Count is read on every step, so lines added or removed during enumeration change
			// where it stops.
			return (position < _items.Count);
		}

		public void Reset()
		{
			position = -1;
		}

		public void Dispose()
		{
		}

		#endregion
	}
}
