// Stand-in for Xamarin.Mac's Foundation: the objects, URLs, bundle and user notifications that the
// app uses. Work for the main thread goes to the host's main loop (Host.cs).
using MacHost;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Foundation
{
    public class NSObject : IDisposable
    {
        public NSObject()
        {
        }

        /// <summary>
        /// The handle is ignored in this stub; Xamarin.Mac binds the new object to the native
        /// object the handle points to.
        /// </summary>
        public NSObject(IntPtr handle)
        {
        }

        /// <summary>
        /// Runs the action on the main thread and waits for it; on the main thread it runs at once.
        /// </summary>
        public void InvokeOnMainThread(Action action) => Host.Invoke(action);

        public void BeginInvokeOnMainThread(Action action) => Host.BeginInvoke(action);

        /// <summary>
        /// Empty in this stub; in Xamarin.Mac, Dispose releases the native object.
        /// </summary>
        public void Dispose()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public string Name { get; }

        public RegisterAttribute(string name)
        {
            Name = name;
        }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class ExportAttribute : Attribute
    {
        /// <summary>
        /// This stub drops the selector; Xamarin.Mac keeps it in a Selector property and uses it to
        /// register the member with the Objective-C runtime.
        /// </summary>
        public ExportAttribute(string selector)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class OutletAttribute : Attribute
    {
    }

    public class NSNotification : NSObject
    {
    }

    public class NSError : NSObject
    {
        public string LocalizedDescription { get; }

        public NSError(string localizedDescription)
        {
            LocalizedDescription = localizedDescription;
        }

        public override string ToString() => LocalizedDescription;
    }

    public class NSString : NSObject
    {
        private readonly string _value;

        public NSString(string value)
        {
            _value = value;
        }

        public override string ToString() => _value;
    }

    public class NSSet<T> : NSObject
    {
        public T[] Items { get; }

        public NSSet(params T[] items)
        {
            Items = items;
        }
    }

    public class NSArray : NSObject
    {
        private readonly NSObject[] _items;

        public NSArray(IEnumerable<NSObject> items)
        {
            _items = items.ToArray();
        }

        public nuint Count => (nuint)_items.Length;

        public T GetItem<T>(nuint index) where T : NSObject => (T)_items[index];
    }

    public class NSUrl : NSObject
    {
        private readonly Uri _uri;

        public NSUrl(string urlString)
        {
            _uri = new Uri(urlString);
        }

        /// <summary>
        /// Null for text that is not an absolute URL.
        /// </summary>
        public static NSUrl FromString(string url) => Uri.TryCreate(url, UriKind.Absolute, out _) ? new NSUrl(url) : null;

        public string Scheme => _uri.Scheme;

        public string AbsoluteString => _uri.OriginalString;

        /// <summary>
        /// For URLs that are not file URLs, this keeps percent escapes, as Uri.AbsolutePath does,
        /// whereas NSURL's path comes back unescaped.
        /// </summary>
        public string Path => _uri.IsFile ? _uri.LocalPath : _uri.AbsolutePath;

        public override string ToString() => AbsoluteString;
    }

    public class NSUrlRequest : NSObject
    {
        public NSUrl Url { get; }

        public NSUrlRequest(NSUrl url)
        {
            Url = url;
        }
    }

    public class NSUrlQueryItem : NSObject
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class NSUrlComponents : NSObject
    {
        public NSUrlComponents(string url)
        {
            var query = new Uri(url).Query.TrimStart('?');
            QueryItems = query.Length == 0 ? null : query.Split('&').Select(i => i.Split('=', 2)).Select(i => new NSUrlQueryItem
            {
                Name = Uri.UnescapeDataString(i[0]),
                Value = i.Length > 1 ? Uri.UnescapeDataString(i[1]) : null
            }).ToArray();
        }

        public NSUrlQueryItem[] QueryItems { get; }
    }

    /// <summary>
    /// The app's folder: Info.plist beside the built app holds the bundle's information.
    /// </summary>
    public class NSBundle : NSObject
    {
        private static NSBundle _mainBundle;
        private readonly Dictionary<string, string> _infoDictionary;

        private NSBundle(string infoPlistPath)
        {
            // Every value is read as plain text, so a true or false entry gives an empty NSString,
            // and an array or nested dict gives its child texts run together; Xamarin.Mac returns
            // typed objects such as NSNumber.
            var dict = XDocument.Load(infoPlistPath).Root.Element("dict").Elements().ToList();
            _infoDictionary = new Dictionary<string, string>();
            for (int i = 0; i + 1 < dict.Count; i += 2)
            {
                _infoDictionary[dict[i].Value] = dict[i + 1].Value;
            }
        }

        public static NSBundle MainBundle => _mainBundle ??= new NSBundle(System.IO.Path.Combine(AppContext.BaseDirectory, "Info.plist"));

        /// <summary>
        /// This stub gives the program's base directory; a real bundle gives its Contents/Resources
        /// folder.
        /// </summary>
        public string ResourcePath => AppContext.BaseDirectory;

        public NSObject ObjectForInfoDictionary(string key) => _infoDictionary.TryGetValue(key, out var value) ? new NSString(value) : null;
    }

    public class NSHttpCookie : NSObject
    {
        public string Name { get; }
        public string Value { get; }
        public string Path { get; }
        public string Domain { get; }

        public NSHttpCookie(string name, string value, string path, string domain)
        {
            Name = name;
            Value = value;
            Path = path;
            Domain = domain;
        }
    }

    public enum NSUserNotificationActivationType
    {
        None,
        ContentsClicked,
        ActionButtonClicked,
        Replied,
        AdditionalActionClicked
    }

    public class NSUserNotification : NSObject
    {
        public string Identifier { get; set; }
        public string Title { get; set; }
        public string InformativeText { get; set; }
        public bool HasActionButton { get; set; }
        public string ActionButtonTitle { get; set; }
        public string OtherButtonTitle { get; set; }
        public NSUserNotificationActivationType ActivationType { get; set; }
    }

    public class UNCDidActivateNotificationEventArgs : EventArgs
    {
        public NSUserNotification Notification { get; }

        public UNCDidActivateNotificationEventArgs(NSUserNotification notification)
        {
            Notification = notification;
        }
    }

    public delegate bool UNCShouldPresentNotification(NSUserNotificationCenter center, NSUserNotification notification);

    /// <summary>
    /// Delivered notifications are printed; `click ID` and `click ID action` on the console
    /// activate one.
    /// </summary>
    public class NSUserNotificationCenter : NSObject
    {
        private readonly List<NSUserNotification> _delivered = new List<NSUserNotification>();

        public static NSUserNotificationCenter DefaultUserNotificationCenter { get; } = new NSUserNotificationCenter();

        public event EventHandler<UNCDidActivateNotificationEventArgs> DidActivateNotification;

        public UNCShouldPresentNotification ShouldPresentNotification { get; set; }

        public NSUserNotification[] DeliveredNotifications
        {
            get
            {
                lock (_delivered)
                {
                    return _delivered.ToArray();
                }
            }
        }

        public void DeliverNotification(NSUserNotification notification)
        {
            lock (_delivered)
            {
                _delivered.Add(notification);
            }
            var presented = ShouldPresentNotification?.Invoke(this, notification) ?? false;
            Host.Print("notification", $"delivered {notification.Identifier}{(presented ? "" : " (not shown)")}: {notification.Title}: {notification.InformativeText}"
                + (notification.HasActionButton ? $" [action: {notification.ActionButtonTitle}]" : ""));
        }

        public void RemoveDeliveredNotification(NSUserNotification notification)
        {
            lock (_delivered)
            {
                if (_delivered.Remove(notification))
                {
                    Host.Print("notification", $"removed {notification.Identifier}");
                }
            }
        }

        public void RemoveAllDeliveredNotifications()
        {
            lock (_delivered)
            {
                Host.Print("notification", $"removed all ({_delivered.Count})");
                _delivered.Clear();
            }
        }

        internal void Activate(string identifier, bool actionButton)
        {
            var notification = DeliveredNotifications.FirstOrDefault(i => i.Identifier == identifier);
            if (notification == null)
            {
                Host.Print("notification", $"no notification {identifier}");
                return;
            }
            notification.ActivationType = actionButton ? NSUserNotificationActivationType.ActionButtonClicked : NSUserNotificationActivationType.ContentsClicked;
            DidActivateNotification?.Invoke(this, new UNCDidActivateNotificationEventArgs(notification));
        }
    }
}
