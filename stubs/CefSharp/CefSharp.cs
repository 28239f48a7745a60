// Stands in for the embedded browser engine's .NET API (CefSharp): no renderer and no page. The handler, callback and
// binding types the add-in implements or calls; the bound objects are kept so the host program can call them as the page
// script would (JavascriptObjectRepository.Invoke), and a callback handed to them is a JavascriptCallback that reports its calls.
using System.Reflection;
using CefSharp.Event;
using CefSharp.ModelBinding;

namespace CefSharp
{
    public enum CefErrorCode
    {
        None = 0,
        Failed = -2,
        Aborted = -3,
        InternetDisconnected = -106,
        NameNotResolved = -105,
        ConnectionRefused = -102,
    }

    public enum WindowOpenDisposition
    {
        Unknown,
        CurrentTab,
        NewForegroundTab,
        NewBackgroundTab,
        NewPopup,
        NewWindow,
    }

    public interface IWebBrowser : IDisposable
    {
        string Address { get; }
        IJavascriptObjectRepository JavascriptObjectRepository { get; }
        ILifeSpanHandler LifeSpanHandler { get; set; }
        IDownloadHandler DownloadHandler { get; set; }
        void Load(string url);
    }

    public interface IBrowser
    {
        int Identifier { get; }
        IBrowserHost GetHost();
    }

    public interface IBrowserHost
    {
        void WasHidden(bool hidden);
    }

    public interface IFrame
    {
        string Url { get; }
    }

    public interface IPopupFeatures
    {
    }

    public interface IWindowInfo
    {
    }

    public interface IBrowserSettings
    {
        uint? BackgroundColor { get; set; }
    }

    public interface ILifeSpanHandler
    {
        bool OnBeforePopup(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName,
            WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo,
            IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser);

        void OnAfterCreated(IWebBrowser chromiumWebBrowser, IBrowser browser);

        bool DoClose(IWebBrowser chromiumWebBrowser, IBrowser browser);

        void OnBeforeClose(IWebBrowser chromiumWebBrowser, IBrowser browser);
    }

    public class DownloadItem
    {
        public bool IsValid { get; set; }
        public string Url { get; set; }
        public string SuggestedFileName { get; set; }
    }

    public interface IBeforeDownloadCallback : IDisposable
    {
        bool IsDisposed { get; }
        void Continue(string downloadPath, bool showDialog);
    }

    public interface IDownloadItemCallback : IDisposable
    {
        bool IsDisposed { get; }
    }

    public interface IDownloadHandler
    {
        bool CanDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, string url, string requestMethod);

        void OnBeforeDownload(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IBeforeDownloadCallback callback);

        void OnDownloadUpdated(IWebBrowser chromiumWebBrowser, IBrowser browser, DownloadItem downloadItem, IDownloadItemCallback callback);
    }

    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(IBrowser browser, IFrame frame, CefErrorCode errorCode, string errorText, string failedUrl)
        {
            Browser = browser;
            Frame = frame;
            ErrorCode = errorCode;
            ErrorText = errorText;
            FailedUrl = failedUrl;
        }

        public IBrowser Browser { get; }
        public IFrame Frame { get; }
        public CefErrorCode ErrorCode { get; }
        public string ErrorText { get; }
        public string FailedUrl { get; }
    }

    public class LoadingStateChangedEventArgs : EventArgs
    {
        public LoadingStateChangedEventArgs(IBrowser browser, bool canGoBack, bool canGoForward, bool isLoading)
        {
            Browser = browser;
            CanGoBack = canGoBack;
            CanGoForward = canGoForward;
            IsLoading = isLoading;
        }

        public IBrowser Browser { get; }
        public bool CanGoBack { get; }
        public bool CanGoForward { get; }
        public bool IsLoading { get; }
    }

    public class JavascriptResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public object Result { get; set; }
    }

    public interface IJavascriptCallback : IDisposable
    {
        long Id { get; }
        bool CanExecute { get; }
        bool IsDisposed { get; }
        Task<JavascriptResponse> ExecuteAsync(params object[] parms);
    }

    /// <summary>A function the page handed to a bound object: each call is passed to <c>onExecute</c> (the page's side).</summary>
    public sealed class JavascriptCallback : IJavascriptCallback
    {
        private static long _lastId;
        private readonly Action<JavascriptCallback, object[]> _onExecute;

        public JavascriptCallback(string name, Action<JavascriptCallback, object[]> onExecute)
        {
            Id = Interlocked.Increment(ref _lastId);
            Name = name;
            _onExecute = onExecute ?? throw new ArgumentNullException(nameof(onExecute));
        }

        public long Id { get; }
        public string Name { get; }
        public bool CanExecute => !IsDisposed;
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Calls the handler synchronously on the caller's thread and reports success at once.
        /// CefSharp's callback instead runs the function in the page's renderer and reports the
        /// script's result.
        /// </summary>
        public Task<JavascriptResponse> ExecuteAsync(params object[] parms)
        {
            if (IsDisposed)
            {
                return Task.FromResult(new JavascriptResponse { Success = false, Message = "The callback was disposed." });
            }

            _onExecute(this, parms ?? Array.Empty<object>());
            return Task.FromResult(new JavascriptResponse { Success = true });
        }

        /// <summary>
        /// Only marks the callback disposed, after which ExecuteAsync reports failure; nothing is
        /// released.
        /// </summary>
        public void Dispose() => IsDisposed = true;
    }

    public class BindingOptions
    {
        public static BindingOptions DefaultBinder => new() { Binder = new DefaultBinder() };

        public IBinder Binder { get; set; }
    }

    public interface IJavascriptObjectRepository
    {
        void Close();

        event EventHandler<JavascriptBindingEventArgs> ResolveObject;

        void Register(string name, object objectToBind, BindingOptions options = null);

        bool IsBound(string name);
    }

    /// <summary>Keeps the objects bound for the page; <see cref="Invoke"/> calls one of their methods as the page script would.</summary>
    public class JavascriptObjectRepository : IJavascriptObjectRepository
    {
        private static readonly List<JavascriptObjectRepository> Live = new();
        private readonly Dictionary<string, (object Target, BindingOptions Options)> _objects = new();

        public JavascriptObjectRepository(IWebBrowser browser)
        {
            Browser = browser;
            lock (Live)
            {
                Live.Add(this);
            }
        }

        /// <summary>The repositories of the browsers not yet disposed, oldest first (the host program finds the bound objects here).</summary>
        public static IReadOnlyList<JavascriptObjectRepository> All
        {
            get
            {
                lock (Live)
                {
                    return Live.ToList();
                }
            }
        }

        /// <summary>The browser whose page the objects are bound to.</summary>
        public IWebBrowser Browser { get; }

        public event EventHandler<JavascriptBindingEventArgs> ResolveObject;

        public void Register(string name, object objectToBind, BindingOptions options = null)
        {
            lock (_objects)
            {
                if (_objects.ContainsKey(name))
                {
                    throw new ArgumentException($"An object named {name} is already bound.", nameof(name));
                }

                _objects[name] = (objectToBind ?? throw new ArgumentNullException(nameof(objectToBind)), options ?? BindingOptions.DefaultBinder);
            }
        }

        public bool IsBound(string name)
        {
            lock (_objects)
            {
                return _objects.ContainsKey(name);
            }
        }

        /// <summary>The browser is gone: its objects are no longer reachable.</summary>
        public void Close()
        {
            lock (Live)
            {
                Live.Remove(this);
            }
        }

        public object GetBoundObject(string name)
        {
            lock (_objects)
            {
                return _objects.TryGetValue(name, out var bound) ? bound.Target : null;
            }
        }

        /// <summary>
        /// Calls a public method of a bound object by its name or its camel-case script name. The script's arguments fill the
        /// parameters in order through the object's binder; a callback parameter takes the next of <paramref name="callbacks"/>.
        /// A returned task is awaited and its result returned.
        /// </summary>
        public async Task<object> Invoke(string objectName, string methodName, IList<object> arguments, Func<ParameterInfo, IJavascriptCallback> callbacks)
        {
            (object Target, BindingOptions Options) bound;
            lock (_objects)
            {
                _objects.TryGetValue(objectName, out bound);
            }

            if (bound.Target == null)
            {
                ResolveObject?.Invoke(this, new JavascriptBindingEventArgs(this, objectName));
                lock (_objects)
                {
                    if (!_objects.TryGetValue(objectName, out bound))
                    {
                        throw new InvalidOperationException($"No object named {objectName} is bound.");
                    }
                }
            }

            arguments ??= Array.Empty<object>();
            var method = bound.Target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.DeclaringType != typeof(object) && (m.Name == methodName || ToScriptName(m.Name) == methodName))
                .OrderBy(m => Math.Abs(m.GetParameters().Count(p => p.ParameterType != typeof(IJavascriptCallback)) - arguments.Count))
                .FirstOrDefault() ?? throw new MissingMethodException(bound.Target.GetType().Name, methodName);

            var parameters = method.GetParameters();
            var values = new object[parameters.Length];
            var next = 0;
            for (var i = 0; i < parameters.Length; i++)
            {
                var parameter = parameters[i];
                if (parameter.ParameterType == typeof(IJavascriptCallback))
                {
                    values[i] = callbacks(parameter);
                }
                else if (next < arguments.Count)
                {
                    var argument = arguments[next++];
                    values[i] = argument == null ? null : bound.Options.Binder.Bind(argument, parameter.ParameterType);
                }
                else
                {
                    values[i] = parameter.HasDefaultValue ? parameter.DefaultValue : null;
                }
            }

            object result;
            try
            {
                result = method.Invoke(bound.Target, values);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw e.InnerException;
            }

            if (result is Task task)
            {
                await task.ConfigureAwait(false);
                var resultProperty = task.GetType().GetProperty("Result");
                return method.ReturnType.IsGenericType ? resultProperty?.GetValue(task) : null;
            }

            return result;
        }

        private static string ToScriptName(string name) => string.IsNullOrEmpty(name) ? name : char.ToLowerInvariant(name[0]) + name.Substring(1);
    }

    public static class WebBrowserExtensions
    {
        public static void LoadHtml(this IWebBrowser browser, string html) =>
            browser.Load("data:text/html;base64," + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(html ?? string.Empty)));

        public static IBrowserHost GetBrowserHost(this IWebBrowser browser) => (browser as Wpf.ChromiumWebBrowser)?.GetBrowser()?.GetHost();
    }
}

namespace CefSharp.Event
{
    public class JavascriptBindingEventArgs : EventArgs
    {
        public JavascriptBindingEventArgs(IJavascriptObjectRepository objectRepository, string name)
        {
            ObjectRepository = objectRepository;
            ObjectName = name;
        }

        public IJavascriptObjectRepository ObjectRepository { get; }
        public string ObjectName { get; }
    }
}

namespace CefSharp.ModelBinding
{
    public interface IBinder
    {
        object Bind(object obj, Type modelType);
    }

    /// <summary>Binds script values: a callback as is, else the value converted to the parameter type.</summary>
    public class DefaultBinder : IBinder
    {
        /// <summary>
        /// Only passes matching values through, parses enums and applies Convert.ChangeType.
        /// CefSharp's DefaultBinder also maps script objects and arrays onto class and collection
        /// types, which here throw InvalidCastException.
        /// </summary>
        public object Bind(object obj, Type modelType)
        {
            if (obj == null || modelType.IsInstanceOfType(obj))
            {
                return obj;
            }

            var type = Nullable.GetUnderlyingType(modelType) ?? modelType;
            return type.IsEnum ? Enum.Parse(type, obj.ToString(), true) : Convert.ChangeType(obj, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
