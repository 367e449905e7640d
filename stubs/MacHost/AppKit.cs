// Stand-in for Xamarin.Mac's AppKit: the application, its windows, menus, alerts and panels. What
// a user would see is printed; what a user would do comes from the console (Host.cs).
using CoreGraphics;
using Foundation;
using MacHost;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace AppKit
{
    public class NSApplication : NSObject
    {
        internal readonly List<NSWindow> Windows = new List<NSWindow>();
        internal readonly List<NSMenuItem> MenuItems = new List<NSMenuItem>();

        public static NSApplication SharedApplication { get; } = new NSApplication();

        public NSApplicationDelegate Delegate { get; set; }

        public NSWindow[] DangerousWindows
        {
            get
            {
                lock (Windows)
                {
                    return Windows.ToArray();
                }
            }
        }

        /// <summary>
        /// Does nothing here, unlike Xamarin.Mac, where Init must run before any other AppKit use
        /// to set up the native runtime.
        /// </summary>
        public static void Init()
        {
        }

        /// <summary>
        /// Loads Info.plist and the main storyboard as Cocoa does, then runs the main loop with the
        /// console as the user.
        /// </summary>
        public static void Main(string[] args) => Host.Run();
    }

    public class NSApplicationDelegate : NSObject
    {
        public virtual void DidFinishLaunching(NSNotification notification)
        {
        }

        public virtual void WillTerminate(NSNotification notification)
        {
        }

        public virtual bool ApplicationShouldTerminateAfterLastWindowClosed(NSApplication sender) => false;

        public virtual bool OpenFile(NSApplication sender, string filename) => false;
    }

    public class NSMenuItem : NSObject
    {
        public string Title { get; set; }

        public event EventHandler Activated;

        public Func<NSMenuItem, bool> ValidateMenuItem { get; set; }

        internal void Click()
        {
            if (ValidateMenuItem != null && !ValidateMenuItem(this))
            {
                Host.Print("menu", $"{Title} is disabled");
                return;
            }
            Host.Print("menu", $"clicked {Title}");
            Activated?.Invoke(this, EventArgs.Empty);
        }
    }

    public class NSWorkspace : NSObject
    {
        public static NSWorkspace SharedWorkspace { get; } = new NSWorkspace();

        /// <summary>
        /// Only prints the URL and always returns true, unlike AppKit, which opens the URL in its
        /// default application and returns whether that worked.
        /// </summary>
        public bool OpenUrl(NSUrl url)
        {
            Host.Print("workspace", $"open {url}");
            return true;
        }

        /// <summary>
        /// Prints the path and returns whether the file exists, without opening it, unlike AppKit,
        /// which opens the file in its default application.
        /// </summary>
        public bool OpenFile(string fullPath)
        {
            if (fullPath == null)
            {
                return false;
            }
            Host.Print("workspace", $"open {fullPath}");
            return System.IO.File.Exists(fullPath);
        }
    }

    public class NSView : NSObject
    {
        internal string Name { get; set; }

        public CGRect Frame { get; set; }

        public NSWindow Window { get; internal set; }
    }

    public class NSViewController : NSObject
    {
        private NSView _view;

        internal NSWindow Window { get; set; }

        public NSViewController(IntPtr handle) : base(handle)
        {
        }

        public NSView View
        {
            get => _view;
            set
            {
                _view = value;
                _view.Window = Window;
                if (Window != null && Window.IsVisible)
                {
                    Host.Print("window", $"{Window.Title} shows {_view.GetType().Name}");
                }
            }
        }

        public virtual void ViewWillAppear()
        {
        }

        public virtual void ViewWillDisappear()
        {
        }
    }

    public class NSWindow : NSObject
    {
        private NSViewController _contentViewController;
        private CGRect _frame;

        internal string Title { get; set; }

        internal bool IsVisible { get; set; }

        public CGSize MinSize { get; set; }

        public CGRect Frame => _frame;

        internal NSWindow(string title, CGRect frame)
        {
            Title = title;
            _frame = frame;
        }

        internal NSViewController ContentViewController
        {
            get => _contentViewController;
            set
            {
                _contentViewController = value;
                value.Window = this;
                if (value.View != null)
                {
                    value.View.Window = this;
                }
            }
        }

        public void SetFrame(CGRect frameRect, bool display) => SetFrame(frameRect, display, false);

        /// <summary>
        /// The display and animate arguments are ignored, unlike AppKit, which can redraw the
        /// window and animate the change.
        /// </summary>
        public void SetFrame(CGRect frameRect, bool display, bool animate)
        {
            _frame = frameRect;
            Host.Print("window", $"{Title} frame {_frame}");
        }

        public void SetContentSize(CGSize size) => SetFrame(new CGRect(_frame.X, _frame.Y, size.Width, size.Height), true);

        /// <summary>
        /// Centres the window on a 1920 x 1080 screen.
        /// </summary>
        public void Center() => SetFrame(new CGRect((1920 - _frame.Width) / 2, (1080 - _frame.Height) / 2, _frame.Width, _frame.Height), true);

        /// <summary>
        /// The content controller is told first; closing the last window asks the delegate whether
        /// the app ends.
        /// </summary>
        public void Close()
        {
            var app = NSApplication.SharedApplication;
            lock (app.Windows)
            {
                if (!app.Windows.Contains(this))
                {
                    return;
                }
            }
            ContentViewController?.ViewWillDisappear();
            bool lastWindow;
            lock (app.Windows)
            {
                app.Windows.Remove(this);
                lastWindow = app.Windows.Count == 0;
            }
            IsVisible = false;
            Host.Print("window", $"{Title} closed");
            if (lastWindow && app.Delegate.ApplicationShouldTerminateAfterLastWindowClosed(app))
            {
                app.Delegate.WillTerminate(new NSNotification());
                Host.Terminate();
            }
        }
    }

    public class NSWindowController : NSObject
    {
        internal NSWindow Window { get; set; }

        public NSViewController ContentViewController => Window.ContentViewController;

        public void ShowWindow(NSObject sender)
        {
            lock (NSApplication.SharedApplication.Windows)
            {
                NSApplication.SharedApplication.Windows.Add(Window);
            }
            Window.IsVisible = true;
            Host.Print("window", $"{Window.Title} shown at {Window.Frame} with {ContentViewController.View.GetType().Name}");
            ContentViewController.ViewWillAppear();
        }
    }

    public class NSStoryboard : NSObject
    {
        internal StoryboardReader Reader { get; }

        private NSStoryboard(string name)
        {
            Reader = new StoryboardReader(System.IO.Path.Combine(AppContext.BaseDirectory, name + ".storyboard"));
        }

        public static NSStoryboard FromName(string name, NSBundle storyboardBundleOrNil) => new NSStoryboard(name);

        public NSObject InstantiateControllerWithIdentifier(string identifier) => Reader.InstantiateWithIdentifier(identifier);
    }

    public class NSProgressIndicator : NSView
    {
        private double _doubleValue;

        public double MinValue { get; set; }

        public double MaxValue { get; set; }

        public double DoubleValue
        {
            get => _doubleValue;
            set
            {
                _doubleValue = value;
                Host.Print("progress", $"{Name} {value:0.##}");
            }
        }

        public void StartAnimation(NSObject sender) => Host.Print("progress", $"{Name} started");

        public void StopAnimation(NSObject sender) => Host.Print("progress", $"{Name} stopped");
    }

    public class NSTextField : NSView
    {
        public NSTextField(CGRect frameRect)
        {
            Frame = frameRect;
        }

        public string StringValue { get; set; }
    }

    public class NSSecureTextField : NSTextField
    {
        public NSSecureTextField(CGRect frameRect) : base(frameRect)
        {
        }
    }

    public enum NSAlertStyle
    {
        Warning,
        Informational,
        Critical
    }

    /// <summary>
    /// Printed with its buttons and answered from the console: the first button returns 1000, the
    /// second 1001, the third 1002; an alert with a text field takes the number, a space, the text.
    /// </summary>
    public class NSAlert : NSObject
    {
        private readonly List<string> _buttons = new List<string>();

        public NSAlertStyle AlertStyle { get; set; }

        public string MessageText { get; set; }

        public string InformativeText { get; set; }

        public NSView AccessoryView { get; set; }

        public void AddButton(string title)
        {
            _buttons.Add(title);
        }

        public nint RunModal()
        {
            nint response = 0;
            using (var answered = new ManualResetEventSlim())
            {
                Ask(i =>
                {
                    response = i;
                    answered.Set();
                });
                answered.Wait();
            }
            return response;
        }

        /// <summary>
        /// The window argument is ignored, so nothing is attached to it, unlike AppKit, which runs
        /// the alert as a sheet on that window.
        /// </summary>
        public void BeginSheet(NSWindow window, Action<nint> onEnded)
        {
            Ask(i => Host.BeginInvoke(() => onEnded(i)));
        }

        private void Ask(Action<nint> onAnswer)
        {
            var textField = AccessoryView as NSTextField;
            var buttons = string.Join(" ", _buttons.Select((title, i) => $"[{i + 1} {title}]"));
            var text = textField == null ? "" : $" (text{(textField is NSSecureTextField ? ", secure" : "")}: \"{textField.StringValue}\")";
            Host.Ask("alert", $"{AlertStyle}: {MessageText}: {InformativeText}{text} {buttons}", line =>
            {
                var parts = line.Split(' ', 2);
                // With no buttons added, every answer is rejected, unlike AppKit, which shows a
                // single OK button on an alert given none.
                if (!int.TryParse(parts[0], out var button) || button < 1 || button > _buttons.Count)
                {
                    return false;
                }
                if (textField != null && parts.Length > 1)
                {
                    textField.StringValue = parts[1];
                }
                onAnswer(999 + button);
                return true;
            });
        }
    }

    /// <summary>
    /// Answered from the console with paths joined by ';'; an empty line cancels.
    /// </summary>
    public class NSOpenPanel : NSObject
    {
        public bool CanChooseFiles { get; set; }
        public bool CanChooseDirectories { get; set; }
        public bool AllowsMultipleSelection { get; set; }
        public string Message { get; set; }
        public string Title { get; set; }
        public string Prompt { get; set; }
        public NSUrl[] Urls { get; private set; } = new NSUrl[0];

        /// <summary>
        /// The window is ignored, and the paths are not checked to exist or held to CanChooseFiles,
        /// CanChooseDirectories or AllowsMultipleSelection, unlike AppKit's panel, which lets the
        /// user pick only what those settings allow.
        /// </summary>
        public void BeginSheet(NSWindow window, Action<nint> onEnded)
        {
            var kinds = (CanChooseFiles ? "files" : "") + (CanChooseFiles && CanChooseDirectories ? " or " : "") + (CanChooseDirectories ? "folders" : "");
            Host.Ask("panel", $"{Title ?? "Open"}: {Message} (choose {(AllowsMultipleSelection ? "one or more" : "one")}: {kinds})", line =>
            {
                Urls = line.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries).Select(i => new NSUrl(System.IO.Path.GetFullPath(i))).ToArray();
                Host.BeginInvoke(() => onEnded(Urls.Length > 0 ? 1 : 0));
                return true;
            });
        }
    }
}
