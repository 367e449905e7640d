// Stand-in for the Cocoa run loop behind Xamarin.Mac: one main thread runs the queued work, and the
// console acts as the user (see the README for its commands). Also reads the app's storyboard.
using AppKit;
using CoreGraphics;
using Foundation;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Xml.Linq;
using WebKit;

namespace MacHost
{
    internal static class Host
    {
        private static readonly BlockingCollection<Action> _mainQueue = new BlockingCollection<Action>();
        private static readonly List<(string Tag, Func<string, bool> Answer)> _prompts = new List<(string, Func<string, bool>)>();
        private static Thread _mainThread;

        private class MainThreadSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => BeginInvoke(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));
        }

        public static void Print(string tag, string text)
        {
            Console.WriteLine($"[{tag}] {text}");
        }

        public static void BeginInvoke(Action action)
        {
            _mainQueue.Add(action);
        }

        public static void Invoke(Action action)
        {
            if (Thread.CurrentThread == _mainThread)
            {
                action();
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                _mainQueue.Add(() =>
                {
                    try
                    {
                        action();
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }
        }

        /// <summary>
        /// Shows a prompt; the next console lines go to it until answer takes one.
        /// </summary>
        public static void Ask(string tag, string text, Func<string, bool> answer)
        {
            lock (_prompts)
            {
                _prompts.Add((tag, answer));
            }
            Print(tag, text);
        }

        public static void Terminate()
        {
            // This exits the process at once, whereas AppKit's terminate first asks the delegate
            // whether to quit and posts a will-terminate notification.
            Print("window", "app ended");
            Console.Out.Flush();
            Environment.Exit(0);
        }

        /// <summary>
        /// Creates the app delegate and menu from the main storyboard, finishes launching, shows the
        /// initial window, then runs the main loop.
        /// </summary>
        public static void Run()
        {
            _mainThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(new MainThreadSynchronizationContext());
            var storyboardName = NSBundle.MainBundle.ObjectForInfoDictionary("NSMainStoryboardFile").ToString();
            var storyboard = NSStoryboard.FromName(storyboardName, null);
            var application = NSApplication.SharedApplication;
            storyboard.Reader.InstantiateApplication();
            application.Delegate.DidFinishLaunching(new NSNotification());
            ((NSWindowController)storyboard.Reader.InstantiateInitialController()).ShowWindow(null);

            new Thread(ReadConsole) { IsBackground = true, Name = "console" }.Start();
            foreach (var action in _mainQueue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    // As AppKit reports an exception that escapes an event and goes on running.
                    ExceptionHandling.RaiseAppDomainUnhandledExceptionEvent(e);
                }
            }
        }

        private static void ReadConsole()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Func<string, bool> answer = null;
                lock (_prompts)
                {
                    if (_prompts.Count > 0)
                    {
                        answer = _prompts[0].Answer;
                    }
                }
                if (answer != null)
                {
                    if (answer(line.Trim()))
                    {
                        lock (_prompts)
                        {
                            _prompts.RemoveAt(0);
                        }
                    }
                    else
                    {
                        Print(_prompts[0].Tag, "answer with a button's number");
                    }
                    continue;
                }
                var command = line.Trim().Split(' ', 2);
                var argument = command.Length > 1 ? command[1] : "";
                switch (command[0])
                {
                    case "menu":
                        BeginInvoke(() =>
                        {
                            var menuItem = NSApplication.SharedApplication.MenuItems.FirstOrDefault(i => i.Title.StartsWith(argument, StringComparison.OrdinalIgnoreCase));
                            if (menuItem == null)
                            {
                                Print("menu", $"no menu item {argument}");
                            }
                            menuItem?.Click();
                        });
                        break;
                    case "post":
                        var message = argument.Split(' ', 2);
                        WKWebView.Current.Configuration.UserContentController.Post(message[0], message.Length > 1 ? message[1] : "");
                        break;
                    case "js":
                        BeginInvoke(() => WKWebView.Current.RunInPage(argument));
                        break;
                    case "open":
                        BeginInvoke(() => NSApplication.SharedApplication.Delegate.OpenFile(NSApplication.SharedApplication, argument));
                        break;
                    case "click":
                        var click = argument.Split(' ');
                        BeginInvoke(() => NSUserNotificationCenter.DefaultUserNotificationCenter.Activate(click[0], click.Length > 1 && click[1] == "action"));
                        break;
                    case "wait":
                        Thread.Sleep(TimeSpan.FromSeconds(double.Parse(argument, System.Globalization.CultureInfo.InvariantCulture)));
                        break;
                    case "":
                        break;
                    default:
                        Print("host", $"unknown command {command[0]}: use menu, post, js, open, click or wait");
                        break;
                }
            }
            // End of input closes the main window, as Quit does.
            BeginInvoke(() => NSApplication.SharedApplication.DangerousWindows.FirstOrDefault()?.Close());
        }
    }

    /// <summary>
    /// Builds objects from Interface Builder's storyboard XML: the application scene, window
    /// controllers with their content view controllers, views, menu items and outlets.
    /// </summary>
    internal class StoryboardReader
    {
        private readonly XElement _document;
        private readonly Dictionary<string, XElement> _elements;
        private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

        public StoryboardReader(string path)
        {
            _document = XDocument.Load(path).Root;
            _elements = _document.Descendants().Where(i => i.Attribute("id") != null).ToDictionary(i => (string)i.Attribute("id"));
        }

        public void InstantiateApplication() => Create(_document.Descendants("application").Single());

        public NSObject InstantiateInitialController() => (NSObject)Create(_elements[(string)_document.Attribute("initialViewController")]);

        public NSObject InstantiateWithIdentifier(string identifier) => (NSObject)Create(_document.Descendants().Single(i => (string)i.Attribute("storyboardIdentifier") == identifier));

        private object Create(XElement element)
        {
            var id = (string)element.Attribute("id");
            // Objects are cached by storyboard id for the life of the reader, so asking again for
            // the same controller returns the earlier instance, whereas NSStoryboard builds a new
            // controller on each instantiation.
            if (_objects.TryGetValue(id, out var existing))
            {
                return existing;
            }
            object created;
            switch (element.Name.LocalName)
            {
                case "application":
                    created = NSApplication.SharedApplication;
                    break;
                case "menuItem":
                    var menuItem = new NSMenuItem { Title = (string)element.Attribute("title") };
                    NSApplication.SharedApplication.MenuItems.Add(menuItem);
                    created = menuItem;
                    break;
                case "customObject":
                case "viewController":
                    var type = FindType((string)element.Attribute("customClass"));
                    created = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, element.Name.LocalName == "viewController" ? new object[] { IntPtr.Zero } : null, null);
                    break;
                case "windowController":
                    var window = element.Element("window");
                    created = new NSWindowController { Window = new NSWindow((string)window.Attribute("title"), ReadRect(window.Element("rect"))) };
                    break;
                case "progressIndicator":
                    created = new NSProgressIndicator { Frame = ReadRect(element.Element("rect")) };
                    break;
                default:
                    // Any other element, such as a button or text field, becomes a plain NSView
                    // here, not the control class that the storyboard names.
                    created = new NSView { Frame = ReadRect(element.Element("rect")) };
                    break;
            }
            _objects[id] = created;

            foreach (var child in element.Descendants().Where(i => (i.Name.LocalName == "menuItem" && i.Element("menu") == null) || i.Name.LocalName == "progressIndicator"))
            {
                Create(child);
            }
            if (element.Name.LocalName == "viewController")
            {
                ((NSViewController)created).View = (NSView)Create(element.Element("view"));
            }
            foreach (var connection in element.Elements("connections").Elements())
            {
                var destination = Create(_elements[(string)connection.Attribute("destination")]);
                if (connection.Name.LocalName == "segue")
                {
                    ((NSWindowController)created).Window.ContentViewController = (NSViewController)destination;
                    continue;
                }
                var propertyName = (string)connection.Attribute("property");
                created.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase).SetValue(created, destination);
                if (destination is NSView view)
                {
                    view.Name = propertyName;
                }
            }
            return created;
        }

        private static Type FindType(string registeredName) => Assembly.GetEntryAssembly().GetTypes()
            .Single(i => i.GetCustomAttribute<RegisterAttribute>()?.Name == registeredName || (i.GetCustomAttribute<RegisterAttribute>() == null && i.Name == registeredName));

        private static CGRect ReadRect(XElement rect) => rect == null ? new CGRect() : new CGRect(
            (double)rect.Attribute("x"), (double)rect.Attribute("y"), (double)rect.Attribute("width"), (double)rect.Attribute("height"));
    }
}
