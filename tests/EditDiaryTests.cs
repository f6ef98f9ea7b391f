/*
 * Tests editing and deleting a saved diary: an edit must replace the text of the same diary,
 * leaving one list entry on the next start, and a delete must empty the list so the main page asks
 * again.
 */
using Xunit;

public class EditDiaryTests : Session
{
    [Fact]
    public void EditedDiaryShowsItsNewTextAndStaysOne()
    {
        string output = Run(LogIn, "ok", "type txtContent 晴", "menu 保存", "item listTitle 0", "menu 编辑", "type txtContent 雨", "menu 保存");
        Assert.StartsWith("== /EditDiary.xaml", Screen(output));
        Assert.Contains("tbContent: 雨", Screen(output));

        string screen = Screen(Run(LogIn));
        Assert.Contains("listTitle[0]", screen);
        Assert.DoesNotContain("listTitle[1]", screen);
    }

    [Fact]
    public void DeletedDiaryIsGoneAndMainPageAsksAgain()
    {
        string output = Run(LogIn, "ok", "type txtContent 删掉", "menu 保存", "item listTitle 0", "menu 删除", "cancel");

        Assert.Equal(2, Count(output, NoDiaryYet));
        Assert.StartsWith("== /MainPage.xaml", Screen(output));
        Assert.DoesNotContain("listTitle", Screen(output));
    }
}
