using System;

namespace PELDALIA.Common.Events
{
	/// <summary>
	/// Event data holding a value before and after its change.
	/// </summary>
	public class BAEventArgs<T> : EventArgs
	{
		private T _before, _after;

		public BAEventArgs(T before, T after)
		{
			_before = before;
			_after = after;
		}

		public T Before { get { return _before; } }
		public T After { get { return _after; } }
	}
}
