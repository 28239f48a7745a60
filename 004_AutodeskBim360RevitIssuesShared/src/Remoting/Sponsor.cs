using System;
using System.Runtime.Remoting.Lifetime;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    /// <summary>
    /// Establishes a temporary "active sponsorship" with an object that prevents it from
    /// being garbage collected while the sponsorship is alive. This is meant for temporarily
    /// sponsoring an object, for example while the object is being "sent" to another app domain
    /// where sponsorships are not preserved (e.g. serialized an deserialized).
    /// </summary>
    public sealed class Sponsor<T> : MarshalByRefObject, ISponsor<T>, IDisposable, ISponsor
        where T : class
    {
        private bool _disposed;
        private readonly T _instance;
        private readonly TimeSpan? _renewal;

        /// <summary>
        /// Initializes a new instance of the <see cref="Sponsor{T}"/> class. If the given object is
        /// marshalled by reference, immediately establish sponsorship for it.
        /// </summary>
        public Sponsor(T wrapped)
            : this(wrapped, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Sponsor{T}"/> class. If the given object is
        /// marshalled by reference, immediately establish sponsorship for it.
        /// </summary>
        public Sponsor(T wrapped, TimeSpan? leaseLength)
        {
            _instance = wrapped ?? throw new ArgumentNullException(nameof(wrapped));
            _renewal = leaseLength;

            if (_instance is MarshalByRefObject obj)
            {
                obj.RegisterSponsor(this);
            }
        }

        public T Instance
        {
            get
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException("Sponsored instance of type " + typeof(T).FullName + " is disposed");
                }

                return _instance;
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public TimeSpan Renewal(ILease lease)
        {
            if (_disposed)
            {
                return TimeSpan.Zero;
            }

            if (_renewal == null)
            {
                return LifetimeServices.RenewOnCallTime; // default value
            }

            return _renewal.GetValueOrDefault();
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (_instance is MarshalByRefObject obj)
            {
                obj.UnregisterSponsor(this);
            }

            (_instance as IDisposable)?.Dispose();
        }
    }
}
