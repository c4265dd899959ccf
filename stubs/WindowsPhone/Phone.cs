// Stand-in for the phone's own libraries: Microsoft.Phone.Controls (with the toolkit's MenuItem),
// Microsoft.Phone.Shell and Microsoft.Phone.Tasks. Plain behaviour; what the phone would show is
// written to standard output, the phone's screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : FrameworkElement
    {
        private readonly Stack<JournalEntry> backStack = new Stack<JournalEntry>();

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public object Content { get; private set; }

        public Uri CurrentSource { get; private set; }

        public IEnumerable<JournalEntry> BackStack
        {
            get { return backStack; }
        }

        public XmlLanguage Language { get; set; }

        public FlowDirection FlowDirection { get; set; }

        public bool Navigate(Uri source)
        {
            return Navigate(source, NavigationMode.New);
        }

        // The phone navigates on its own too: Reset when the app is resumed, Back on the Back key.
        public bool Navigate(Uri source, NavigationMode mode)
        {
            // On the phone, Navigate only starts the navigation and the page arrives later; here
            // the page is built, Navigated is raised and OnNavigatedTo runs before the call
            // returns.
            string[] parts = source.OriginalString.Split(new[] { '?' }, 2);
            var app = Application.Current.GetType().Assembly;
            XElement view = XamlLoader.Read(app, parts[0].TrimStart('/'));
            if (view == null)
            {
                var failed = new NavigationFailedEventArgs(new InvalidOperationException("No page at " + source));
                NavigationFailed?.Invoke(this, failed);
                if (failed.Handled)
                {
                    return false;
                }
                throw failed.Exception;
            }

            var page = (PhoneApplicationPage)Activator.CreateInstance(app.GetType((string)view.Attribute(XamlLoader.X + "Class")));
            page.NavigationContext = new NavigationContext(parts.Length > 1 ? parts[1] : "");
            if (mode == NavigationMode.New && Content != null)
            {
                backStack.Push(new JournalEntry(CurrentSource));
            }
            Content = page;
            CurrentSource = source;

            var e = new NavigationEventArgs(mode);
            Navigated?.Invoke(this, e);
            page.OnNavigatedTo(e);
            return true;
        }

        public JournalEntry RemoveBackEntry()
        {
            return backStack.Count > 0 ? backStack.Pop() : null;
        }
    }

    public class PhoneApplicationPage : FrameworkElement
    {
        public NavigationContext NavigationContext { get; internal set; }

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }

    public class LongListSelector : FrameworkElement
    {
        private object selectedItem;

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public DataTemplate ItemTemplate { get; set; }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (!Equals(selectedItem, value))
                {
                    selectedItem = value;
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
                }
            }
        }
    }

    // The toolkit's context menu item.
    public class MenuItem : FrameworkElement
    {
        public event EventHandler<RoutedEventArgs> Click;

        // The person at the phone picks the item from the context menu.
        public void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; } = new PhoneApplicationService();

        public IdleDetectionMode UserIdleDetectionMode { get; set; }
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class StandardTileData
    {
        public string Title { get; set; }
        public Uri BackgroundImage { get; set; }
    }

    // A tile on the start screen. The app's own tile, "/", is always there.
    public class ShellTile
    {
        private static readonly List<ShellTile> tiles = new List<ShellTile> { new ShellTile(new Uri("/", UriKind.Relative), null) };

        private ShellTile(Uri navigationUri, StandardTileData data)
        {
            NavigationUri = navigationUri;
            Data = data;
        }

        public static IEnumerable<ShellTile> ActiveTiles
        {
            get { return tiles; }
        }

        public Uri NavigationUri { get; private set; }

        // What the tile shows.
        public StandardTileData Data { get; private set; }

        public static void Create(Uri navigationUri, StandardTileData initialData)
        {
            // This stub adds a tile for any address, even one already pinned; the phone's
            // ShellTile.Create throws InvalidOperationException when a tile with that
            // NavigationUri already exists.
            tiles.Add(new ShellTile(navigationUri, initialData));
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public enum TaskResult
    {
        None,
        OK,
        Cancel
    }

    public class TaskEventArgs : EventArgs
    {
        internal TaskEventArgs(TaskResult taskResult)
        {
            TaskResult = taskResult;
        }

        public TaskResult TaskResult { get; private set; }
    }

    // The ringtone chooser.
    public class SaveRingtoneTask
    {
        // What the person at the phone answers in the chooser.
        public static TaskResult Answer { get; set; } = TaskResult.OK;

        public Uri Source { get; set; }

        public string DisplayName { get; set; }

        public event EventHandler<TaskEventArgs> Completed;

        // A Source that is not a file of the package is an error: the chooser ends with None.
        public void Show()
        {
            Console.WriteLine("Save ringtone: " + DisplayName + " (" + Source + ")");
            bool inPackage = Source.Scheme == "appdata" && File.Exists(Application.PackageFile(Source.AbsolutePath));
            // Completed is raised before Show returns; on the phone the chooser opens on its own
            // screen and Completed comes later.
            Completed?.Invoke(this, new TaskEventArgs(inPackage ? Answer : TaskResult.None));
        }
    }

    public class WebBrowserTask
    {
        public Uri Uri { get; set; }

        public void Show()
        {
            Console.WriteLine("Browser: " + Uri);
        }
    }
}

namespace GoogleAds
{
    // Stand-in for the Google ads SDK's banner: no ad is fetched, so neither event is raised.
    public class AdView : FrameworkElement
    {
        public event EventHandler<AdEventArgs> AdReceived;

        public event EventHandler<AdErrorEventArgs> FailedToReceiveAd;
    }

    public class AdEventArgs : EventArgs
    {
    }

    public class AdErrorEventArgs : EventArgs
    {
    }
}
