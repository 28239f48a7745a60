// Stands in for WPF's WindowsBase at run time (the WindowsDesktop runtime can't run here): dependency objects and
// properties as plain stored values, and a dispatcher that queues work for the thread that owns it and runs it when
// that thread runs its loop (Run), as a UI thread does.
using System.Collections.Concurrent;
using System.Reflection;

[assembly: AssemblyVersion("8.0.0.0")]

namespace System.Windows
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public delegate void DependencyPropertyChangedEventHandler(object sender, DependencyPropertyChangedEventArgs e);

    public class PropertyMetadata
    {
        public PropertyMetadata()
        {
        }

        public PropertyMetadata(object defaultValue) => DefaultValue = defaultValue;

        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback) : this(defaultValue) =>
            PropertyChangedCallback = propertyChangedCallback;

        public object DefaultValue { get; set; }
        public PropertyChangedCallback PropertyChangedCallback { get; set; }
    }

    public sealed class DependencyProperty
    {
        private DependencyProperty(string name, Type propertyType, Type ownerType, PropertyMetadata metadata)
        {
            Name = name;
            PropertyType = propertyType;
            OwnerType = ownerType;
            DefaultMetadata = metadata ?? new PropertyMetadata(propertyType.IsValueType ? Activator.CreateInstance(propertyType) : null);
        }

        public string Name { get; }
        public Type PropertyType { get; }
        public Type OwnerType { get; }
        public PropertyMetadata DefaultMetadata { get; }

        /// <summary>
        /// Registering the same name twice for one owner type gives a second, separate property
        /// here, whereas WPF throws an ArgumentException.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata) =>
            new(name, propertyType, ownerType, typeMetadata);

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata) =>
            new(name, propertyType, ownerType, defaultMetadata);
    }

    public readonly struct DependencyPropertyChangedEventArgs
    {
        public DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
        {
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public DependencyProperty Property { get; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class DependencyObject : Threading.DispatcherObject
    {
        private readonly Dictionary<DependencyProperty, object> _values = new();

        public object GetValue(DependencyProperty dp) => _values.TryGetValue(dp, out var value) ? value : dp.DefaultMetadata.DefaultValue;

        /// <summary>
        /// Any value is stored whatever its type, unlike WPF, which throws an ArgumentException
        /// when the value does not fit PropertyType.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value)
        {
            var old = GetValue(dp);
            _values[dp] = value;
            if (!Equals(old, value))
            {
                dp.DefaultMetadata.PropertyChangedCallback?.Invoke(this, new DependencyPropertyChangedEventArgs(dp, old, value));
            }
        }
    }

    public struct Size
    {
        public Size(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }
        public double Height { get; set; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class AttachedPropertyBrowsableForTypeAttribute : Attribute
    {
        public AttachedPropertyBrowsableForTypeAttribute(Type targetType) => TargetType = targetType;

        public Type TargetType { get; }
    }
}

namespace System.Windows.Input
{
    public enum Key
    {
        None = 0,
        Escape = 13,
        F1 = 90,
    }
}

namespace System.Windows.Threading
{
    public enum DispatcherPriority
    {
        Invalid = -1,
        Inactive = 0,
        SystemIdle = 1,
        ApplicationIdle = 2,
        ContextIdle = 3,
        Background = 4,
        Input = 5,
        Loaded = 6,
        Render = 7,
        DataBind = 8,
        Normal = 9,
        Send = 10,
    }

    public class DispatcherObject
    {
        protected DispatcherObject() => Dispatcher = Dispatcher.CurrentDispatcher;

        public Dispatcher Dispatcher { get; }

        public bool CheckAccess() => Dispatcher.CheckAccess();
    }

    public sealed class DispatcherOperation
    {
        private readonly Delegate _method;
        private readonly object[] _args;
        private readonly TaskCompletionSource<object> _completion = new(TaskCreationOptions.RunContinuationsAsynchronously);

        internal DispatcherOperation(Delegate method, object[] args)
        {
            _method = method;
            _args = args;
        }

        public Task Task => _completion.Task;

        public object Result => _completion.Task.IsCompletedSuccessfully ? _completion.Task.Result : null;

        internal Exception Run()
        {
            try
            {
                _completion.SetResult(_method.DynamicInvoke(_args));
                return null;
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                _completion.SetException(e.InnerException);
                return e.InnerException;
            }
            catch (Exception e)
            {
                _completion.SetException(e);
                return e;
            }
        }
    }

    /// <summary>The work queue of one thread. Work from other threads waits until the owner runs its loop.</summary>
    public sealed class Dispatcher
    {
        private static readonly ConcurrentDictionary<Thread, Dispatcher> Dispatchers = new();
        private readonly BlockingCollection<DispatcherOperation> _queue = new();

        private Dispatcher(Thread thread) => Thread = thread;

        public static Dispatcher CurrentDispatcher => Dispatchers.GetOrAdd(Thread.CurrentThread, t => new Dispatcher(t));

        public Thread Thread { get; }

        public bool HasShutdownStarted { get; private set; }

        public bool CheckAccess() => Thread == Thread.CurrentThread;

        public DispatcherOperation BeginInvoke(Delegate method, params object[] args) => Enqueue(method, args);

        /// <summary>
        /// The priority is ignored and the work joins the one queue in arrival order, while WPF
        /// runs queued work by priority.
        /// </summary>
        public DispatcherOperation BeginInvoke(DispatcherPriority priority, Delegate method) => Enqueue(method, Array.Empty<object>());

        public void Invoke(Action callback)
        {
            if (CheckAccess())
            {
                callback();
                return;
            }

            Enqueue(callback, Array.Empty<object>()).Task.GetAwaiter().GetResult();
        }

        /// <summary>Runs the queued work on the owning thread until <see cref="InvokeShutdown"/>.</summary>
        public static void Run() => CurrentDispatcher.RunLoop();

        public void InvokeShutdown()
        {
            HasShutdownStarted = true;
            _queue.CompleteAdding();
        }

        private DispatcherOperation Enqueue(Delegate method, object[] args)
        {
            var operation = new DispatcherOperation(method ?? throw new ArgumentNullException(nameof(method)), args);
            if (!_queue.TryAdd(operation))
            {
                operation.Run();
            }

            return operation;
        }

        private void RunLoop()
        {
            foreach (var operation in _queue.GetConsumingEnumerable())
            {
                var exception = operation.Run();
                if (exception != null)
                {
                    // WPF would raise UnhandledException and end the program; the stand-in reports it and goes on
                    Console.Error.WriteLine($"unhandled exception on the UI thread: {exception}");
                }
            }
        }
    }
}
