// Stands in for the embedded browser's WPF control (CefSharp.Wpf.ChromiumWebBrowser): a plain WPF control with no renderer.
// Its browser is "created" once the control is loaded (placed as a page's or window's content), after which a load sets the
// address and reports the loading state; a host name that does not resolve reports NameNotResolved, as the engine would.
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        private static int _lastId;

        public static readonly DependencyProperty IsBrowserInitializedProperty =
            DependencyProperty.Register(nameof(IsBrowserInitialized), typeof(bool), typeof(ChromiumWebBrowser), new PropertyMetadata(false));

        private StandInBrowser _browser;
        private string _address;

        public ChromiumWebBrowser()
        {
            JavascriptObjectRepository = new JavascriptObjectRepository(this);
            BrowserSettings = new StandInBrowserSettings();
            Loaded += (_, _) => CreateBrowser();
        }

        public event DependencyPropertyChangedEventHandler IsBrowserInitializedChanged;
        public event EventHandler<LoadErrorEventArgs> LoadError;
        public event EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;

        public bool IsBrowserInitialized { get; private set; }
        public IBrowserSettings BrowserSettings { get; set; }
        public ILifeSpanHandler LifeSpanHandler { get; set; }
        public IDownloadHandler DownloadHandler { get; set; }
        public IJavascriptObjectRepository JavascriptObjectRepository { get; }
        public bool IsDisposed { get; private set; }

        /// <summary>The address shown; setting it loads the page once the browser exists.</summary>
        public string Address
        {
            get => _address;
            set
            {
                _address = value;
                if (_browser != null)
                {
                    Load(value);
                }
            }
        }

        public IBrowser GetBrowser() => _browser;

        public void Load(string url)
        {
            if (_browser == null)
            {
                throw new InvalidOperationException("The browser has not been created yet.");
            }

            _address = url;
            // Both loading-state changes are raised synchronously on the caller's thread before
            // Load returns, and no page is fetched or rendered; CefSharp raises these events on
            // the CEF UI thread while the page actually loads.
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(_browser, false, false, true));
            if (Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps) && !Resolves(uri.DnsSafeHost))
            {
                LoadError?.Invoke(this, new LoadErrorEventArgs(_browser, _browser.MainFrame, CefErrorCode.NameNotResolved, "ERR_NAME_NOT_RESOLVED", url));
            }

            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(_browser, false, false, false));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (IsDisposed)
            {
                return;
            }

            IsDisposed = true;
            if (_browser != null)
            {
                LifeSpanHandler?.OnBeforeClose(this, _browser);
                _browser = null;
            }

            JavascriptObjectRepository.Close();
        }

        private void CreateBrowser()
        {
            if (_browser != null || IsDisposed)
            {
                return;
            }

            _browser = new StandInBrowser(Interlocked.Increment(ref _lastId), this);
            LifeSpanHandler?.OnAfterCreated(this, _browser);
            IsBrowserInitialized = true;
            IsBrowserInitializedChanged?.Invoke(this, new DependencyPropertyChangedEventArgs(IsBrowserInitializedProperty, false, true));
            if (_address != null)
            {
                Load(_address);
            }
        }

        private static bool Resolves(string host)
        {
            if (IPAddress.TryParse(host, out _) || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            try
            {
                return Dns.GetHostAddresses(host).Length > 0;
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        private sealed class StandInBrowser : IBrowser, IBrowserHost, IFrame
        {
            private readonly ChromiumWebBrowser _owner;

            public StandInBrowser(int identifier, ChromiumWebBrowser owner)
            {
                Identifier = identifier;
                _owner = owner;
            }

            public int Identifier { get; }
            public IFrame MainFrame => this;
            public string Url => _owner.Address;

            public IBrowserHost GetHost() => this;

            /// <summary>
            /// Does nothing in this stub; in CefSharp this call tells the browser whether it has
            /// been hidden or shown.
            /// </summary>
            public void WasHidden(bool hidden)
            {
            }
        }

        private sealed class StandInBrowserSettings : IBrowserSettings
        {
            public uint? BackgroundColor { get; set; }
        }
    }
}
