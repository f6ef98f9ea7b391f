/*
 * Tests the login and password pages: the admin account, the remember-me fill-in on the next
 * start, and a password change that lasts across starts while a wrong old password leaves the
 * stored record untouched.
 */
using Xunit;

public class LoginTests : Session
{
    const string Refused = "用户名或密码不正确,请确认!";

    [Fact]
    public void RightUserOpensMainPageAndWrongOrEmptyPasswordStaysOnLogin()
    {
        Assert.StartsWith("== /MainPage.xaml", Screen(Run(LogIn, "cancel")));

        string output = Run("type txtUserName admin", "type passwordBox1 nimda", "tap btnGoin", "type passwordBox1", "tap btnGoin");
        Assert.Equal(2, Count(output, Refused));
        Assert.StartsWith("== /Login.xaml", Screen(output));
    }

    [Fact]
    public void RememberMeFillsInTheNextStart()
    {
        Run("type txtUserName admin", "type passwordBox1 admin", "check chkRemberMe", "tap btnGoin", "cancel");

        string screen = Screen(Run());
        Assert.Contains("txtUserName: [admin]", screen);
        Assert.Contains("passwordBox1: [*****]", screen);
        Assert.Contains("chkRemberMe: [x] 记住我", screen);
    }

    [Fact]
    public void ChangedPasswordLogsInAndTheOldOneNoLonger()
    {
        // LogIn still types the old password and is refused, which the single count of the refusal
        // checks; the new password then gets in.
        string output = Run("tap hlbtnUpdatePass", "type passwordOld admin", "type passwordNew s3cret", "tap btnUpdate",
            LogIn, "type passwordBox1 s3cret", "tap btnGoin", "cancel");

        Assert.Equal(1, Count(output, Refused));
        Assert.StartsWith("== /MainPage.xaml", Screen(output));

        output = Run("tap hlbtnUpdatePass", "type passwordOld admin", "type passwordNew other", "tap btnUpdate");
        Assert.Contains("原密码不正确,请确认!", output);
        Assert.StartsWith("== /UpdatePassWord.xaml", Screen(output));
        // The refused change leaves the record as the first change wrote it.
        Assert.Equal("admin|s3cret", Read("UserInfosFolder/UserInfo.dat"));
    }
}
