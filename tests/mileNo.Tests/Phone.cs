/*
 * Runs the app's Android side inside the test process and plays both its user and its
 * surroundings. A static constructor starts a main-looper thread, copies console output into
 * Printed, and queues every alert and action sheet the app raises. Each Phone then starts the
 * DriverService process on fresh data, clears the app's folders, resets the DEVICE_ settings and
 * launches MainActivity. Tests act only through the helpers: Ui runs each step on the main thread,
 * Until and WaitFor wait for results, Alert and Sheet answer dialogs in the order they were
 * raised, and Server reads the server's saved data file. Because all of this is static or
 * process-wide, tests must run one at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using mileNo.Droid;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using Environment = System.Environment;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mileNo.Tests
{
    /// <summary>All tests share the one device; the last server replacement stops with them.</summary>
    [CollectionDefinition("Phone")]
    public class PhoneCollection : ICollectionFixture<PhoneCollection>, IDisposable
    {
        /// <summary>
        /// Runs once after the last test in the collection and stops the server the last Phone left
        /// running, since Phone.Dispose leaves it running.
        /// </summary>
        public void Dispose()
        {
            Phone.StopServer();
        }
    }

    /// <summary>
    /// One test's device: a fresh copy of the server replacement's data, an empty app folder, the
    /// device settings at their defaults, and the app launched through MainActivity as the start does.
    /// The user answers alerts and action sheets as they come.
    /// </summary>
    public sealed class Phone : IDisposable
    {
        /// <summary>
        /// Alerts and action sheets in the order the app raised them, taken one at a time by Next.
        /// </summary>
        private static readonly BlockingCollection<object> Dialogs = new BlockingCollection<object>();
        /// <summary>
        /// All console output, the server's lines included; writers and readers lock on it.
        /// </summary>
        private static readonly StringBuilder Output = new StringBuilder();
        /// <summary>
        /// A fixed subscriber held for the whole run, so the dialog subscriptions stay in place.
        /// </summary>
        private static readonly object Subscriber = new object();
        /// <summary>
        /// The one server process; each Phone replaces it and the collection stops the last one.
        /// </summary>
        private static Process _server;

        public static readonly string Root = FindRoot();
        /// <summary>What the camera sees: a 5-megapixel picture, as a phone's camera takes.</summary>
        public static readonly string Picture = MakePicture();
        /// <summary>
        /// A new temporary folder per Phone, holding the server's data.json and the files folder
        /// the server creates.
        /// </summary>
        public string ServerFolder { get; }
        /// <summary>
        /// Set by Launch; it stays null for a Phone made with launch: false.
        /// </summary>
        public Activity Activity { get; private set; }

        static Phone()
        {
            // The main looper runs on its own background thread so the test thread can post work
            // to it and wait.
            var ui = new Thread(() => { Looper.PrepareMainLooper(); Looper.Loop(); }) { IsBackground = true };
            ui.Start();
            // Ui needs MainLooper, so this waits until PrepareMainLooper has run.
            while (Looper.MainLooper == null) { Thread.Sleep(10); }
            // From here on, console output is copied into Output as well as printed.
            Console.SetOut(new Tee(Console.Out));
            // Pages ask for alerts and action sheets through these MessagingCenter messages;
            // queuing them lets the tests read and answer each one.
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, "Xamarin.SendAlert", (page, args) => Dialogs.Add(args));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, "Xamarin.ShowActionSheet", (page, args) => Dialogs.Add(args));
        }

        public Phone(Action<JObject> data = null, bool launch = true)
        {
            // Any earlier server is stopped first, so the new one can take the same port.
            StopServer();
            ServerFolder = Path.Combine(Path.GetTempPath(), "driverservice-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(ServerFolder);
            // The data starts from the data.json under stubs/DriverService, and the caller's
            // action may change it before the server reads it.
            JObject json = JObject.Parse(File.ReadAllText(Path.Combine(Root, "stubs", "DriverService", "data.json")));
            data?.Invoke(json);
            File.WriteAllText(Path.Combine(ServerFolder, "data.json"), json.ToString());
            StartServer();

            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The app's Send and device folders are deleted so nothing the previous test saved
            // carries over.
            foreach (string folder in new[] { "Send", "device" }.Select(f => Path.Combine(home, f)).Where(Directory.Exists)) { Directory.Delete(folder, true); }
            Environment.SetEnvironmentVariable("DEVICE_NETWORK", null);
            Environment.SetEnvironmentVariable("DEVICE_LOCATION_PROVIDERS", null);
            Environment.SetEnvironmentVariable("DEVICE_LOCATION", null);
            Environment.SetEnvironmentVariable("DEVICE_APPS", null);
            // By default the camera returns Picture, and the other device variables are cleared.
            Environment.SetEnvironmentVariable("DEVICE_CAMERA_PICTURE", Picture);
            Environment.SetEnvironmentVariable("DEVICE_CAMERA_CANCEL", null);
            // Dialogs and output left over from the previous test are dropped.
            while (Dialogs.TryTake(out _)) { }
            lock (Output) { Output.Clear(); }
            // Forces a full collection and runs pending finalizers now, so finalizers from earlier
            // objects don't run during this test.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (launch) { Launch(); }
        }

        public void Launch()
        {
            // The activity is launched on the main thread and kept for Finish and back presses.
            Activity = Ui(() => ActivityThread.Launch(typeof(MainActivity)));
        }

        internal static void StopServer()
        {
            // The kill happens only while the process runs. WaitForExit then makes sure the
            // process has ended before another starts, and nothing happens when no server was ever
            // started.
            if (_server != null && !_server.HasExited) { _server.Kill(); }
            _server?.WaitForExit();
        }

        public void StartServer()
        {
            var proxy = new Uri(Environment.GetEnvironmentVariable("http_proxy"));
            // This runs the DriverService build from its Debug output, which must already exist.
            string dll = Path.Combine(Root, "stubs", "DriverService", "bin", "Debug", "net10.0", "DriverService.dll");
            var info = new ProcessStartInfo("dotnet", "\"" + dll + "\" --folder \"" + ServerFolder + "\" --urls http://127.0.0.1:" + proxy.Port) { UseShellExecute = false, RedirectStandardOutput = true };
            _server = Process.Start(info);
            // Each server line is printed with a "server: " prefix, so it appears in Printed and
            // in timeout messages.
            _server.OutputDataReceived += (sender, e) => { if (e.Data != null) { Console.WriteLine("server: " + e.Data); } };
            _server.BeginOutputReadLine();
            // Returns only once a TCP connection succeeds, so the app's first request cannot reach
            // the port before the server listens.
            Until(() => { try { using (new TcpClient("127.0.0.1", proxy.Port)) { return true; } } catch (SocketException) { return false; } }, "the server replacement to listen");
        }

        public void Dispose()
        {
            // Only the activity is finished; the server keeps running until the next Phone or the
            // collection stops it.
            if (Activity != null) { Ui(() => { Activity.Finish(); return 0; }); }
        }

        private static string MakePicture()
        {
            string path = Path.Combine(Path.GetTempPath(), "camera-" + Guid.NewGuid().ToString("N") + ".jpg");
            // 2592 by 1944 is 5,038,848 pixels, about 5 megapixels, in a 4:3 shape.
            using (var bitmap = new System.Drawing.Bitmap(2592, 1944))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                graphics.Clear(System.Drawing.Color.SteelBlue);
                graphics.FillEllipse(System.Drawing.Brushes.Orange, 600, 400, 1400, 1000);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            return path;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary's folder until mileNo.sln is found. The trailing '/'
            // is trimmed first because GetDirectoryName of a path ending in '/' gives back the
            // same folder.
            while (!File.Exists(Path.Combine(dir, "mileNo.sln"))) { dir = Path.GetDirectoryName(dir.TrimEnd('/')); }
            return dir;
        }

        /// <summary>Runs on the device's main thread and waits for it.</summary>
        public static T Ui<T>(Func<T> work)
        {
            // On the main thread the work runs directly, because posting it and then waiting would
            // block the thread that must run it.
            if (Thread.CurrentThread == Looper.MainLooper.Thread) { return work(); }
            var done = new TaskCompletionSource<T>();
            // The task carries the work's result, or its exception, back to the waiting thread.
            new Handler(Looper.MainLooper).Post(() => { try { done.SetResult(work()); } catch (Exception ex) { done.SetException(ex); } });
            if (!done.Task.Wait(TimeSpan.FromSeconds(60))) { throw new TimeoutException("main thread busy"); }
            // A step that failed rethrows here, wrapped in an AggregateException by Task.Result.
            return done.Task.Result;
        }

        public static void Ui(Action work)
        {
            // Wraps the action with a dummy result so the generic overload can run it.
            Ui(() => { work(); return 0; });
        }

        public static void Until(Func<bool> condition, string what)
        {
            // Polls every 50 ms. After 30 seconds it fails, naming what it waited for and adding
            // all output so far.
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(30)) { throw new TimeoutException("Waited for " + what + "\n" + Printed); }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Takes a snapshot under the same lock the writers use.
        /// </summary>
        public static string Printed { get { lock (Output) { return Output.ToString(); } } }

        public static Xamarin.Forms.Application Current => Xamarin.Forms.Application.Current;

        /// <summary>The page on top: the last modal, else the navigation stack's top, else the main page.</summary>
        public static Page Top => Ui(() =>
        {
            Page page = Current.NavigationProxy.ModalStack.LastOrDefault() ?? Current.MainPage;
            // A NavigationPage, whether modal or main, is unwrapped to its current page so callers
            // see the page actually shown.
            return (page as NavigationPage)?.CurrentPage ?? page;
        });

        public static T WaitFor<T>() where T : Page
        {
            Until(() => Top is T, typeof(T).Name + " on top");
            return (T)Top;
        }

        public static T Find<T>(Page page, string name) where T : Element => Ui(() => page.FindByName<T>(name));

        /// <summary>
        /// Gives the first descendant Button whose text matches exactly; First throws when there is
        /// none.
        /// </summary>
        public static Button Button(Page page, string text) => Ui(() => page.Descendants().OfType<Button>().First(b => b.Text == text));

        public static void Click(Page page, string text)
        {
            Button button = Button(page, text);
            // SendClicked raises Clicked on the main thread, as a tap would.
            Ui(() => button.SendClicked());
        }

        public static void Tool(Page page, string text)
        {
            // Activate runs the toolbar item's action, as tapping it would.
            Ui(() => ((IMenuItemController)page.ToolbarItems.First(t => t.Text == text)).Activate());
        }

        public static void Type(Page page, string name, string text)
        {
            // The text is set in one step, as it would stand once typing ends.
            Ui(() => page.FindByName<InputView>(name).Text = text);
        }

        /// <summary>The next alert (with that text, where given; others are closed on the way), which the user answers.</summary>
        public static AlertArguments Alert(bool accept = true, string containing = null)
        {
            // Each alert taken is answered with accept so the page waiting on it carries on. When
            // containing is given, alerts without that text are also answered and skipped,
            // recursively, until one matches.
            var alert = Next<AlertArguments>();
            alert.SetResult(accept);
            return containing == null || alert.Message.Contains(containing) ? alert : Alert(accept, containing);
        }

        public static ActionSheetArguments Sheet(string choice)
        {
            var sheet = Next<ActionSheetArguments>();
            // Fails if the choice isn't offered; otherwise answers the sheet with it.
            Assert.Contains(choice, sheet.Buttons);
            sheet.SetResult(choice);
            return sheet;
        }

        private static T Next<T>()
        {
            object dialog;
            // Blocks for up to 30 seconds waiting for the app to raise a dialog.
            if (!Dialogs.TryTake(out dialog, TimeSpan.FromSeconds(30))) { throw new TimeoutException("no " + typeof(T).Name + "\n" + Printed); }
            // A dialog of the other kind fails the test and is consumed with it.
            Assert.IsType<T>(dialog);
            return (T)dialog;
        }

        public static void NoDialog()
        {
            Thread.Sleep(300);
            Assert.Empty(Dialogs);
        }

        /// <summary>The server replacement's data as it saved it.</summary>
        public JObject Server => JObject.Parse(File.ReadAllText(Path.Combine(ServerFolder, "data.json")));

        /// <summary>
        /// First throws when the order number is not in the data.
        /// </summary>
        public JObject ServerOrder(string orderNum) => (JObject)Server["Orders"].First(o => (string)o["OrderNum"] == orderNum);

        /// <summary>
        /// The app's folder of orders waiting to be sent; the constructor deletes it.
        /// </summary>
        public static string SendFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Send");

        public static void Tick(Orders orders, params string[] orderNums)
        {
            foreach (string orderNum in orderNums) { Ui(() => Cell(orders, orderNum).FindByName<CheckBox>("chkSelected").IsChecked = true); }
        }

        /// <summary>Logs in as the user would, and waits for the Orders page.</summary>
        public Orders Login(string driverNum = "101", string password = "pass101")
        {
            // The fields are found by name and filled, then Login is clicked. The call fails by
            // timeout if the Orders page doesn't come on top within 30 seconds.
            var login = WaitFor<Login>();
            Type(login, "txtDriverNum", driverNum);
            Type(login, "txtDriverLicense", password);
            Click(login, "Login");
            return WaitFor<Orders>();
        }

        /// <summary>
        /// The list's ItemsSource must be a List&lt;OrderList&gt;; the cast throws otherwise.
        /// </summary>
        public static List<OrderList> Items(Orders orders) => Ui(() => (List<OrderList>)orders.FindByName<ListView>("lstOrders").ItemsSource);

        /// <summary>
        /// Gives null when the order is not listed, which the Return test relies on.
        /// </summary>
        public static OrderList Item(Orders orders, string orderNum) => Items(orders).FirstOrDefault(o => o.OrderNum == orderNum);

        public static Cells.OrdersCell Cell(Orders orders, string orderNum) => Ui(() =>
        {
            var list = orders.FindByName<ListView>("lstOrders");
            // The cell is found by the item's position, so an order that isn't listed gives index
            // -1 and the lookup throws. Items runs inline here because this is already the main
            // thread.
            return (Cells.OrdersCell)((ITemplatedItemsView<Cell>)list).TemplatedItems[Items(orders).FindIndex(o => o.OrderNum == orderNum)];
        });

        /// <summary>Taps the order's row and picks the action from the sheet it opens.</summary>
        public static void TapOrder(Orders orders, string orderNum, string action)
        {
            Ui(() =>
            {
                var list = orders.FindByName<ListView>("lstOrders");
                int index = Items(orders).FindIndex(o => o.OrderNum == orderNum);
                // NotifyRowTapped raises the same events as a user's tap on that row.
                list.NotifyRowTapped(index, ((ITemplatedItemsView<Cell>)list).TemplatedItems[index]);
            });
            // The sheet the tap opens is titled with the order number, and the action is chosen
            // from it.
            Assert.Equal("Order " + orderNum, Sheet(action).Title);
        }

        private class Tee : TextWriter
        {
            private readonly TextWriter _inner;

            public Tee(TextWriter inner)
            {
                _inner = inner;
            }

            public override Encoding Encoding => _inner.Encoding;

            /// <summary>
            /// The base TextWriter routes its other Write overloads down to Write(char), so their
            /// output is recorded too.
            /// </summary>
            public override void Write(char value)
            {
                lock (Output) { Output.Append(value); }
                _inner.Write(value);
            }

            public override void WriteLine(string value)
            {
                // A whole line is appended and forwarded in one call under the lock, so the
                // server's output thread and the test thread don't interleave within a line.
                lock (Output) { Output.AppendLine(value); }
                _inner.WriteLine(value);
            }
        }
    }
}
