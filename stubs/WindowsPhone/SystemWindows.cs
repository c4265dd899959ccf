// Stand-in for the Windows Phone Silverlight runtime (System.Windows and its namespaces): only the
// members that the app and its generated code call, with plain behaviour. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Resources;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public UIElement RootVisual { get; set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Opens a file of the package, that is of the app's output folder.
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            // A missing file throws FileNotFoundException here; the runtime's GetResourceStream
            // gives null for a resource that is not there.
            return new StreamResourceInfo(File.OpenRead(PackageFile(uriResource.OriginalString)));
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string view = resourceLocator.OriginalString.Substring(resourceLocator.OriginalString.IndexOf("component/") + 10);
            XamlLoader.Load(XamlLoader.Read(component.GetType().Assembly, view), component as FrameworkElement, component);
        }

        internal static string PackageFile(string path)
        {
            return Path.Combine(AppContext.BaseDirectory, path.TrimStart('/'));
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public enum FlowDirection
    {
        LeftToRight,
        RightToLeft
    }

    public enum MessageBoxResult
    {
        None,
        OK,
        Cancel
    }

    public static class MessageBox
    {
        // The phone's screen is standard output; the person at the phone presses OK.
        public static MessageBoxResult Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText);
            return MessageBoxResult.OK;
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class UIElement
    {
        public event EventHandler<GestureEventArgs> Tap;

        // The person at the phone taps the element.
        public void OnTap()
        {
            Tap?.Invoke(this, new GestureEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        private readonly Dictionary<string, object> names = new Dictionary<string, object>();
        private object dataContext;

        internal FrameworkElement Parent { get; set; }

        // Unset, the element shows its parent's data, as the runtime's inheritance does.
        public object DataContext
        {
            get { return dataContext ?? Parent?.DataContext; }
            set { dataContext = value; }
        }

        public object FindName(string name)
        {
            object element;
            return names.TryGetValue(name, out element) ? element : null;
        }

        internal void RegisterName(string name, FrameworkElement element)
        {
            names[name] = element;
            element.Parent = this;
        }
    }

    public class DataTemplate
    {
        private readonly XElement template;
        private readonly object component;

        internal DataTemplate(XElement template, object component)
        {
            this.template = template;
            this.component = component;
        }

        // Makes the template's elements anew, as the list does for each item it shows.
        public FrameworkElement LoadContent()
        {
            XElement content = template.Elements().First();
            var root = (FrameworkElement)XamlLoader.Create(content);
            XamlLoader.Load(content, root, component);
            return root;
        }
    }
}

namespace System.Windows.Controls
{
    public class Grid : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
    }

    // Plays nothing aloud: what it plays is its Source.
    public class MediaElement : FrameworkElement
    {
        public Uri Source { get; set; }
    }

    /// <summary>
    /// These args carry no AddedItems or RemovedItems, which the runtime's
    /// SelectionChangedEventArgs do.
    /// </summary>
    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : RoutedEventArgs
    {
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Markup
{
    public class XmlLanguage
    {
        private XmlLanguage(string ietfLanguageTag)
        {
            IetfLanguageTag = ietfLanguageTag;
        }

        public string IetfLanguageTag { get; private set; }

        public static XmlLanguage GetLanguage(string ietfLanguageTag)
        {
            if (ietfLanguageTag == null)
            {
                throw new ArgumentNullException("ietfLanguageTag");
            }
            // Any non-null text is taken as a tag here; the runtime's GetLanguage throws
            // ArgumentException for a tag that is not well formed.
            return new XmlLanguage(ietfLanguageTag);
        }
    }
}

namespace System.Windows.Navigation
{
    public enum NavigationMode
    {
        New,
        Back,
        Forward,
        Refresh,
        Reset
    }

    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(NavigationMode navigationMode)
        {
            NavigationMode = navigationMode;
        }

        public NavigationMode NavigationMode { get; private set; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        internal NavigationFailedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }

    public class JournalEntry
    {
        internal JournalEntry(Uri source)
        {
            Source = source;
        }

        public Uri Source { get; private set; }
    }

    public class NavigationContext
    {
        // The query of the page's address, each key and value decoded.
        internal NavigationContext(string query)
        {
            QueryString = new Dictionary<string, string>();
            foreach (string pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split(new[] { '=' }, 2);
                QueryString[Uri.UnescapeDataString(parts[0])] = parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : "";
            }
        }

        public IDictionary<string, string> QueryString { get; private set; }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        internal StreamResourceInfo(Stream stream)
        {
            Stream = stream;
        }

        public Stream Stream { get; private set; }
    }
}
