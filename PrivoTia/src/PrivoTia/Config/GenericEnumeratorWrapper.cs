/*
 * Adapts a non-generic IEnumerator to IEnumerator<T> so untyped sequences can be enumerated with
 * typed elements; every member forwards to the wrapped enumerator, and only the typed Current
 * casts.
 */
namespace PrivoTia.Config
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal class GenericEnumeratorWrapper<T> :
        IEnumerator<T>
    {
        IEnumerator wrappedEnumerator;

        internal GenericEnumeratorWrapper(IEnumerator wrappedEnumerator)
        {
            this.wrappedEnumerator = wrappedEnumerator;
        }

        #region IEnumerator<T> Members

        T IEnumerator<T>.Current
        {
            // The cast throws InvalidCastException when an element is not a T.
            get { return (T)wrappedEnumerator.Current; }
        }

        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            // Only drops the reference; the wrapped enumerator itself is not disposed.
            wrappedEnumerator = null;
        }

        #endregion

        #region IEnumerator Members

        object IEnumerator.Current
        {
            get { return wrappedEnumerator.Current; }
        }

        bool IEnumerator.MoveNext()
        {
            return wrappedEnumerator.MoveNext();
        }

        void IEnumerator.Reset()
        {
            wrappedEnumerator.Reset();
        }

        #endregion
    }
}
