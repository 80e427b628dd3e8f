/*
 * Pairs one replaceable value of any type with the inherited Cancel flag, so a handler can change
 * the value or cancel.
 */
using System.ComponentModel;

namespace Aurora.Utils
{
    public class CancellableEventArgs<T> : CancelEventArgs
    {
        private T _value;

        public CancellableEventArgs(T value)
        {
            _value = value;
        }

        public virtual T Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
