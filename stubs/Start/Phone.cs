// Plays the phone's part for myDiary: starts the app as the phone does (its frame to the manifest's page, then
// Launching) and carries out a user's actions, one a line, printing each page and message box. End of input,
// or Back on the first page, closes the app.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

public static class Phone
{
    static void Main() => Run(Console.In, Console.Out);

    public static void Run(TextReader input, TextWriter output)
    {
        MessageBox.Asked = (text, caption, button) =>
        {
            output.WriteLine("** " + (caption == "" ? "" : caption + ": ") + text);
            // A box with only an OK button is answered OK at once and reads no input line, where
            // the phone waits for the user to dismiss it.
            if (button == MessageBoxButton.OK)
                return MessageBoxResult.OK;
            output.WriteLine("** ok or cancel?");
            return input.ReadLine()?.Trim() == "ok" ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        };
        var app = new myDiary.App();
        var manifest = XDocument.Load(typeof(myDiary.App).Assembly.GetManifestResourceStream("Properties/WMAppManifest.xml"));
        string start = (string)manifest.Descendants("DefaultTask").Single().Attribute("NavigationPage");
        Do(() => app.RootFrame.Navigate(new Uri("/" + start, UriKind.Relative)));
        Do(PhoneApplicationService.Current.OnLaunching);
        Print(app.RootFrame, output);
        for (string line; (line = input.ReadLine()?.Trim()) != null;)
        {
            string[] words = line.Split(' ', 3);
            var page = (PhoneApplicationPage)app.RootFrame.Content;
            object element = words.Length > 1 ? page.FindName(words[1]) : null;
            if (words[0] == "back" && !app.RootFrame.CanGoBack)
                break;
            if (element == null && words[0] != "back" && words[0] != "menu")
            {
                output.WriteLine("?? " + line);
                continue;
            }
            Do(() =>
            {
                switch (words[0])
                {
                    case "type" when element is PasswordBox password:
                        password.Password = words.ElementAtOrDefault(2) ?? "";
                        break;
                    case "type":
                        ((TextBox)element).Text = words.ElementAtOrDefault(2) ?? "";
                        break;
                    case "check":
                        ((CheckBox)element).IsChecked = ((CheckBox)element).IsChecked != true;
                        break;
                    case "tap":
                        ((ButtonBase)element).OnClick();
                        break;
                    case "item":
                        ((ButtonBase)((ListBox)element).Items[int.Parse(words[2])]).OnClick();
                        break;
                    case "menu":
                        page.ApplicationBar.MenuItems.Cast<ApplicationBarMenuItem>().FirstOrDefault(item => item.Text == line.Substring(5))?.OnClick();
                        break;
                    case "back":
                        app.RootFrame.GoBack();
                        break;
                }
            });
            Print(app.RootFrame, output);
        }
        Do(PhoneApplicationService.Current.OnClosing);
    }

    // An exception that the app's code throws goes to Application.UnhandledException; unhandled, it ends the app.
    static void Do(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            if (!Application.Current.OnUnhandledException(e is TargetInvocationException ? e.InnerException : e))
                throw;
        }
    }

    static void Print(PhoneApplicationFrame frame, TextWriter output)
    {
        var page = (PhoneApplicationPage)frame.Content;
        output.WriteLine("== " + frame.CurrentSource);
        foreach (string line in page.Show())
            output.WriteLine("   " + line);
        if (page.ApplicationBar != null)
            output.WriteLine("   menu: " + string.Join(" | ", page.ApplicationBar.MenuItems.Cast<ApplicationBarMenuItem>().Select(item => item.Text)));
    }
}
