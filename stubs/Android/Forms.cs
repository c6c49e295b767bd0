// Stand-in for Xamarin.Forms.Platform.Android (the Android half of Xamarin.Forms, which has no net48
// build): Forms.Init gives the real Xamarin.Forms its platform services on the device's main looper;
// the platform keeps a modal stack, sends Appearing/Disappearing as Android does, prints the pages
// shown, the alerts and the action sheets (the user answers them through their SetResult), and creates
// the renderers registered with ExportRenderer for the elements of a shown page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static Android.Content.Context Context { get; private set; }
        public static bool IsInitialized { get; private set; }

        public static void Init(Android.Content.Context activity, Bundle bundle)
        {
            Context = activity;
            if (IsInitialized) { return; }
            IsInitialized = true;
            Device.PlatformServices = new AndroidPlatformServices();
            // The idiom is always Phone, whereas Xamarin.Forms on Android picks Tablet on large
            // screens.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                return new ResourceDictionary();
            }
        }

        private class LooperTicker : Ticker
        {
            private Timer _timer;

            protected override void EnableTimer()
            {
                _timer = new Timer(_ => Device.BeginInvokeOnMainThread(() => SendSignals()), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                _timer?.Dispose();
                _timer = null;
            }
        }

        private class AndroidPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => Thread.CurrentThread != Looper.MainLooper.Thread;
            /// <summary>
            /// The theme is always Unspecified and every named colour is Default, whereas a device
            /// reads both from its configuration and resources.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => new Handler(Looper.MainLooper).Post(action);
            public Ticker CreateTicker() => new LooperTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);
            public Color GetNamedColor(string name) => Color.Default;
            /// <summary>
            /// Every view measures 100 by 40 whatever the constraints, whereas the real platform
            /// measures the native view.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 40));
            /// <summary>
            /// Isolated storage is not provided here and throws, unlike Xamarin.Forms on Android.
            /// </summary>
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            /// <summary>
            /// A URI only prints a line instead of starting an activity, and quitting also only
            /// prints instead of finishing the activity.
            /// </summary>
            public void OpenUriAction(Uri uri) => Console.WriteLine("Activity shown: " + uri);
            public void QuitApplication() => Console.WriteLine("Application quit");

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                {
                    return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
                }
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 12;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    default: return 14;
                }
            }

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                return Task.Run(() => (Stream)new WebClient().OpenRead(uri), cancellationToken);
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => BeginInvokeOnMainThread(() => { if (!callback()) { timer.Dispose(); } }), null, interval, interval);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : Activity
    {
        private Application _application;
        private Platform _platform;
        private bool _started;

        public void LoadApplication(Application application)
        {
            _application = application;
            Application.SetCurrentApplication(application);
            _platform = new Platform(application);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (_started) { _application?.SendResume(); } else { _application?.SendStart(); }
            _started = true;
        }

        protected override void OnStop()
        {
            base.OnStop();
            _application?.SendSleep();
        }

        public override void OnBackPressed()
        {
            if (_platform != null && _platform.SendBackButtonPressed()) { return; }
            base.OnBackPressed();
        }
    }

    public class Platform : INavigation
    {
        private const string AlertSignalName = "Xamarin.SendAlert";
        private const string ActionSheetSignalName = "Xamarin.ShowActionSheet";
        private static readonly ConditionalWeakTable<VisualElement, IVisualElementRenderer> Renderers = new ConditionalWeakTable<VisualElement, IVisualElementRenderer>();
        private static readonly object Printer = new object();
        private readonly Application _application;
        private readonly List<Page> _modals = new List<Page>();
        private readonly HashSet<Page> _prepared = new HashSet<Page>();
        private bool _popping;

        static Platform()
        {
            // Alerts and action sheets are printed instead of shown in a dialog, so their tasks
            // finish only when a caller sets the result on the arguments.
            MessagingCenter.Subscribe<Page, AlertArguments>(Printer, AlertSignalName, (page, args) =>
                Console.WriteLine("Alert: " + args.Title + " | " + args.Message + " [" + string.Join("/", new[] { args.Accept, args.Cancel }.Where(b => b != null)) + "]"));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Printer, ActionSheetSignalName, (page, args) =>
                Console.WriteLine("Action sheet: " + args.Title + " [" + string.Join("/", args.Buttons) + "]"));
        }

        internal Platform(Application application)
        {
            _application = application;
            application.NavigationProxy.Inner = this;
            application.PropertyChanging += (sender, e) => { if (e.PropertyName == "MainPage") { _application.MainPage?.SendDisappearing(); } };
            application.PropertyChanged += (sender, e) => { if (e.PropertyName == "MainPage") { Show(_application.MainPage); } };
            Show(application.MainPage);
        }

        public static IVisualElementRenderer GetRenderer(VisualElement element)
        {
            IVisualElementRenderer renderer;
            return Renderers.TryGetValue(element, out renderer) ? renderer : null;
        }

        private Page Top => _modals.Count > 0 ? _modals[_modals.Count - 1] : _application.MainPage;

        internal bool SendBackButtonPressed()
        {
            return Top != null && Top.SendBackButtonPressed();
        }

        private void Show(Page page)
        {
            if (page == null) { return; }
            foreach (Page shown in new[] { page }.Concat(page.Descendants().OfType<Page>()).Where(p => _prepared.Add(p)))
            {
                shown.IsPlatformEnabled = true;
                shown.Appearing += (sender, e) => Console.WriteLine("Page shown: " + sender.GetType().FullName);
                var navigation = shown as NavigationPage;
                if (navigation != null)
                {
                    navigation.Pushed += (sender, e) =>
                    {
                        IReadOnlyList<Page> stack = navigation.Navigation.NavigationStack;
                        if (stack.Count > 1) { stack[stack.Count - 2].SendDisappearing(); }
                        Show(e.Page);
                    };
                    navigation.Popped += (sender, e) => { e.Page.SendDisappearing(); Show(navigation.CurrentPage); };
                    navigation.PoppedToRoot += (sender, e) => Show(navigation.CurrentPage);
                }
            }
            CreateRenderers(page);
            page.SendAppearing();
        }

        private static void CreateRenderers(Page page)
        {
            foreach (VisualElement element in page.Descendants().OfType<VisualElement>())
            {
                Type rendererType = Registrar.Registered.GetHandlerType(element.GetType());
                // Only elements whose type has a registered renderer get one, and the page itself
                // is not among its descendants, whereas the real platform gives every visual
                // element a renderer.
                if (rendererType == null || GetRenderer(element) != null) { continue; }
                var renderer = (IVisualElementRenderer)Activator.CreateInstance(rendererType);
                Renderers.Add(element, renderer);
                renderer.SetElement(element);
            }
        }

        public IReadOnlyList<Page> ModalStack => _modals;
        public IReadOnlyList<Page> NavigationStack => new List<Page>();

        public Task PushModalAsync(Page modal) => PushModalAsync(modal, true);

        public Task PushModalAsync(Page modal, bool animated)
        {
            Page under = Top;
            _modals.Add(modal);
            under?.SendDisappearing();
            Show(modal);
            // The push finishes at once and ignores animated, whereas the real platform finishes
            // the task after its animation.
            return Task.FromResult(true);
        }

        public Task<Page> PopModalAsync() => PopModalAsync(true);

        /// <summary>
        /// The popped page's Disappearing may push or pop again. A page popped from there had come back on
        /// top when the page over it left, so it appears before it disappears; whatever is on top then appears.
        /// </summary>
        public Task<Page> PopModalAsync(bool animated)
        {
            Page modal = _modals[_modals.Count - 1];
            _modals.Remove(modal);
            bool outer = _popping;
            if (outer) { modal.SendAppearing(); }
            _popping = true;
            try { modal.SendDisappearing(); } finally { _popping = outer; }
            Show(Top);
            return Task.FromResult(modal);
        }

        public void InsertPageBefore(Page page, Page before) => throw Global();
        public Task<Page> PopAsync() => throw Global();
        public Task<Page> PopAsync(bool animated) => throw Global();
        public Task PopToRootAsync() => throw Global();
        public Task PopToRootAsync(bool animated) => throw Global();
        public Task PushAsync(Page page) => throw Global();
        public Task PushAsync(Page page, bool animated) => throw Global();
        public void RemovePage(Page page) => throw Global();

        private static Exception Global()
        {
            return new InvalidOperationException("This is not supported globally on Android, please use a NavigationPage.");
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer
    {
        void SetElement(VisualElement element);
    }

    public abstract class ViewRenderer<TView, TNativeView> : IVisualElementRenderer where TView : View where TNativeView : new()
    {
        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }

        public void SetElement(VisualElement element)
        {
            TView oldElement = Element;
            Element = (TView)element;
            OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            // The base class creates the native control by itself, whereas a real ViewRenderer
            // leaves that to the subclass through SetNativeControl.
            if (Control == null) { Control = new TNativeView(); }
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, EditText>
    {
    }

    public class EditorRenderer : ViewRenderer<Editor, EditText>
    {
    }

    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
    }
}
