using System;
using System.Collections.Immutable;
using System.Threading;

namespace Autodesk.Extensions.Context
{
    /// <summary>
    /// A stack of items that flows with the asynchronous call context: an item pushed is seen by the code it calls,
    /// including awaited continuations, until the returned handle is disposed.
    /// </summary>
    public class AsyncCallContextStack<T>
    {
        private readonly AsyncLocal<ImmutableStack<T>> _stack = new AsyncLocal<ImmutableStack<T>>();

        public IDisposable Push(T item)
        {
            var previous = _stack.Value ?? ImmutableStack<T>.Empty;
            _stack.Value = previous.Push(item);
            return new Popper(this, previous);
        }

        public bool TryGetTopContextualItem(out T item)
        {
            var stack = _stack.Value;
            if (stack == null || stack.IsEmpty)
            {
                item = default;
                return false;
            }

            item = stack.Peek();
            return true;
        }

        private sealed class Popper : IDisposable
        {
            private readonly AsyncCallContextStack<T> _owner;
            private readonly ImmutableStack<T> _previous;

            public Popper(AsyncCallContextStack<T> owner, ImmutableStack<T> previous)
            {
                _owner = owner;
                _previous = previous;
            }

            public void Dispose() => _owner._stack.Value = _previous;
        }
    }
}
