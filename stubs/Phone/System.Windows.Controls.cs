// Stand-in for Silverlight's System.Windows.Controls on the phone: the controls that myDiary's pages name, each keeping what it shows.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();

        internal override IEnumerable<string> Show() => Children.SelectMany(child => child.Show());
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";

        internal override string Shows => Text == "" ? null : Text;
    }

    public class TextBox : FrameworkElement
    {
        string text = "";

        public string Text
        {
            get { return text; }
            set { text = value; TextChanged?.Invoke(this, new TextChangedEventArgs()); }
        }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>
        /// Always true and moves no focus; Silverlight's Focus returns whether focus was set.
        /// </summary>
        public bool Focus() => true;

        internal override string Shows => "[" + Text + "]";
    }

    public class TextChangedEventArgs : RoutedEventArgs { }

    public class PasswordBox : FrameworkElement
    {
        public string Password { get; set; } = "";

        internal override string Shows => "[" + new string('*', Password.Length) + "]";
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }

        internal override IEnumerable<string> Show() => Content is FrameworkElement element ? element.Show() : base.Show();
    }

    public class ButtonBase : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());

        internal override string Shows => "(" + Content + ")";
    }

    public class Button : ButtonBase { }

    public class HyperlinkButton : ButtonBase { }

    public class CheckBox : ButtonBase
    {
        public bool? IsChecked { get; set; } = false;

        internal override string Shows => (IsChecked == true ? "[x] " : "[ ] ") + Content;
    }

    public class ListBox : FrameworkElement
    {
        IEnumerable itemsSource;

        public List<object> Items { get; } = new List<object>();
        public DataTemplate ItemTemplate { get; set; }

        // The items become the source's, each shown through ItemTemplate.
        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                // A null source throws here, where Silverlight clears the items, and Items are not
                // rebuilt when an observable source changes later.
                itemsSource = value;
                Items.Clear();
                foreach (object item in value)
                    Items.Add(ItemTemplate == null ? item : ItemTemplate.LoadContent(item));
            }
        }

        internal override IEnumerable<string> Show() => Items.Select((item, i) => Name + "[" + i + "]: " + ((item as FrameworkElement)?.Shows ?? item));
    }
}
