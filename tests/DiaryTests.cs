/*
 * Tests the diary pages end to end through Phone.Run, answering the empty-list question, writing,
 * cancelling and listing diaries; Session empties isolated storage before each test, so a second
 * Run inside one test sees only what the first saved.
 */
using Xunit;

public class DiaryTests : Session
{
    [Fact]
    public void WithNoDiaryMainPageAsksAndOkOpensAddDiary()
    {
        string output = Run(LogIn, "ok");

        Assert.Contains("提醒: " + NoDiaryYet, output);
        Assert.StartsWith("== /AddDiary.xaml", Screen(output));
    }

    [Fact]
    public void SavedDiariesAreListedNewestFirstAndKeptAcrossStarts()
    {
        string screen = Screen(Run(LogIn, "ok", "type txtContent 第一篇", "menu 保存", "menu 写日记", "type txtContent 第二篇", "menu 保存"));
        Assert.StartsWith("== /MainPage.xaml", screen);
        Assert.Contains("listBox1[0]: 1.写日记可以提高文学素养", screen);
        Assert.DoesNotContain("listBox1[17]", screen);
        Assert.Contains("listTitle[1]: (", screen);

        // Item 0 of the new start's list is the newest diary, so its page shows the second text.
        screen = Screen(Run(LogIn, "item listTitle 0"));
        Assert.StartsWith("== /EditDiary.xaml?ID=", screen);
        Assert.Contains("tbContent: 第二篇", screen);
    }

    [Fact]
    public void CancelAsksAndGoesBackWithoutSaving()
    {
        string output = Run(LogIn, "ok", "type txtContent 不要了", "menu 取消", "ok", "cancel");

        Assert.Contains("保存日记: 您确定不保存当前日记吗？", output);
        // Asked once at login and again when Cancel goes back to the still-empty list.
        Assert.Equal(2, Count(output, NoDiaryYet));
        Assert.DoesNotContain("listTitle", Screen(output));
    }

    [Fact]
    public void ContactShowsTheAuthorsEmail()
    {
        Assert.Contains("Email:diary.author@mail.example", Run(LogIn, "cancel", "menu 联系作者"));
    }
}
