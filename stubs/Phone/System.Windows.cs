// Stand-in for Silverlight's System.Windows on the phone: the application, its XAML loading, message boxes and the element base.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public Application() { Current = this; }

        public static Application Current { get; private set; }
        public FrameworkElement RootVisual { get; set; }
        public Interop.SilverlightHost Host { get; } = new Interop.SilverlightHost();
        public IList ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // Builds the elements of an embedded XAML file ("/Assembly;component/Path.xaml") into the component.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString.Substring(resourceLocator.OriginalString.IndexOf(";component/") + 11);
            using (var stream = component.GetType().Assembly.GetManifestResourceStream(path))
            {
                var loader = new XamlLoader(component, null);
                loader.Fill(component, XDocument.Load(stream).Root);
                if (component is FrameworkElement element)
                    element.names = loader.names;
            }
        }

        internal bool OnUnhandledException(Exception exception)
        {
            var e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs { }

    public class FrameworkElement
    {
        internal Dictionary<string, object> names = new Dictionary<string, object>();

        public string Name { get; set; }
        public object Tag { get; set; }
        public event EventHandler<RoutedEventArgs> Loaded;

        public object FindName(string name) => names.TryGetValue(name, out var element) ? element : null;

        internal void OnLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());

        // What the element shows on the screen, or null; the phone's start prints it.
        internal virtual string Shows => null;
        internal virtual IEnumerable<string> Show() => Shows == null ? Enumerable.Empty<string>() : new[] { Name + ": " + Shows };
    }

    // An element tree kept as XAML, built once for each item it shows.
    public class DataTemplate
    {
        internal XElement xaml;
        internal object component;

        internal FrameworkElement LoadContent(object item) => (FrameworkElement)new XamlLoader(component, item).Create(xaml);
    }

    public enum MessageBoxButton { OK, OKCancel }

    public enum MessageBoxResult { None, OK, Cancel }

    public static class MessageBox
    {
        // Shows the box and returns the user's answer; the phone's start sets it.
        internal static Func<string, string, MessageBoxButton, MessageBoxResult> Asked;

        public static MessageBoxResult Show(string messageBoxText) => Show(messageBoxText, "", MessageBoxButton.OK);

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button) => Asked(messageBoxText, caption, button);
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
