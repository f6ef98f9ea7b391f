// Stand-in for Microsoft.Phone: the frame and the pages that the phone navigates between, the application
// service with its lifetime events, and the application bar.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        internal Uri source;

        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; } = new NavigationContext();
        public ApplicationBar ApplicationBar { get; set; }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        readonly Stack<PhoneApplicationPage> pages = new Stack<PhoneApplicationPage>();

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public Uri CurrentSource => pages.Count == 0 ? null : pages.Peek().source;
        public bool CanGoBack => pages.Count > 1;

        // Makes the page whose XAML stands at the address, gives it the address's query and shows it.
        public bool Navigate(Uri source)
        {
            // The page is built, pushed and shown before Navigate returns, where the phone's frame
            // finishes a navigation asynchronously.
            string[] parts = source.OriginalString.Split('?');
            var assembly = Application.Current.GetType().Assembly;
            using (var xaml = assembly.GetManifestResourceStream(parts[0].TrimStart('/')))
            {
                if (xaml == null)
                {
                    NavigationFailed?.Invoke(this, new NavigationFailedEventArgs { Uri = source, Exception = new InvalidOperationException("No XAML file at " + parts[0]) });
                    return false;
                }
                var page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(XDocument.Load(xaml).Root.Attribute(XamlLoader.X + "Class").Value));
                page.source = source;
                page.NavigationService = new NavigationService(this);
                page.NavigationContext.QueryString = parts.Length < 2 ? new Dictionary<string, string>()
                    : parts[1].Split('&').Select(pair => pair.Split('=')).ToDictionary(pair => pair[0], pair => Uri.UnescapeDataString(pair[1]));
                pages.Push(page);
                Show(page);
                return true;
            }
        }

        public void GoBack()
        {
            pages.Pop();
            Show(pages.Peek());
        }

        void Show(PhoneApplicationPage page)
        {
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs { Content = page, Uri = page.source });
            // Only Loaded is raised on the page; the phone's frame also calls the page's
            // OnNavigatedTo, which this stub page lacks.
            page.OnLoaded();
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
#pragma warning disable CS0067 // the app is never sent to the background here
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
#pragma warning restore CS0067

        internal void OnLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

        internal void OnClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public class LaunchingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public enum IdleDetectionMode { Enabled, Disabled }

    public class ApplicationBar
    {
        public IList MenuItems { get; } = new List<object>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }
        public event EventHandler Click;

        internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}
