using System.IO;
using System.IO.IsolatedStorage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty isolated store and uses the app through the phone's start, a user's action a line.
public abstract class Session
{
    protected const string LogIn = "type txtUserName admin\ntype passwordBox1 admin\ntap btnGoin";
    protected const string NoDiaryYet = "您暂时还没有日记记录信息,快写日记吧!是否现在就写?";

    protected Session() => IsolatedStorageFile.GetUserStoreForApplication().Remove();

    // One start of the app with these lines as its input; returns all that it printed.
    protected static string Run(params string[] lines)
    {
        var output = new StringWriter();
        Phone.Run(new StringReader(string.Join("\n", lines)), output);
        return output.ToString();
    }

    // The page shown last: its path and what its elements show.
    protected static string Screen(string output) => output.Substring(output.LastIndexOf("== "));

    protected static int Count(string output, string text) => output.Split(text).Length - 1;

    protected static string Read(string path)
    {
        using (var store = IsolatedStorageFile.GetUserStoreForApplication())
        using (var reader = new StreamReader(store.OpenFile(path, FileMode.Open)))
            return reader.ReadToEnd();
    }
}
