/*
 * The home page lists all stored diary entries newest first, next to a fixed list of tips on
 * keeping a diary. From here the user starts a new entry on AddDiary, or opens an existing one on
 * EditDiary by its ID. When there are no entries, the page offers to open AddDiary straight away.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace myDiary
{
    public partial class MainPage : PhoneApplicationPage
    {
        // 构造函数
        
        
        public MainPage()
        {
            InitializeComponent();
        }

        private void NewDiary_Click(object sender, EventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/AddDiary.xaml", UriKind.Relative));
        }

      
       

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The list is cleared first because Loaded fires again on every return to this page.
            // Without this, the tips would be added again each time.
            this.listBox1.Items.Clear();
            this.listBox1.Items.Add(@"1.写日记可以提高文学素养，完善文学功底，");
            this.listBox1.Items.Add(@"   帮助写一手好文章。");
            this.listBox1.Items.Add(@"2.写日记能让我们知道过去的某年某月某日");
            this.listBox1.Items.Add(@"   我们在干什么，让我们记住时光流水，珍惜");
            this.listBox1.Items.Add(@"   我们的美好时光。");
            this.listBox1.Items.Add(@"3.写日记教会我们发现生活，感悟生活，学");
            this.listBox1.Items.Add(@"   会感嗯。");
            this.listBox1.Items.Add(@"4.写日记能帮助我们珍藏回忆，即使我们忘");
            this.listBox1.Items.Add(@"   了也不要紧，因为当我们翻开日记的时候，");
            this.listBox1.Items.Add(@"   往日就会重现。");
            this.listBox1.Items.Add(@"5.写日记能让人思考生活，思考人生，学会");
            this.listBox1.Items.Add(@"   用有理性的思想，感性的任职，树立正确的");
            this.listBox1.Items.Add(@"   人生观和世界观。");
            this.listBox1.Items.Add(@"6.写日记能让人抒发心理的感受有利于心理的");
            this.listBox1.Items.Add(@"   健康。 "); 
            this.listBox1.Items.Add(@"日记，日有所记，记有所得，得有所悟，悟有");
            this.listBox1.Items.Add(@"   所思，每日如此，善莫大焉！");
            //将日记本中的信息实例化到视图层
            myDiaryDataAccess model = new myDiaryDataAccess();
            this.listTitle.ItemsSource = model.GetAllDiary();
            // Zero rows means nothing has been saved yet or every entry was deleted. Because
            // Loaded also runs on return, cancelling AddDiary with nothing saved brings this
            // prompt back.
            if (model.GetAllDiary().Count == 0)
            {
                if (MessageBox.Show("您暂时还没有日记记录信息,快写日记吧!是否现在就写?", "提醒", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    this.NavigationService.Navigate(new Uri("/AddDiary.xaml", UriKind.Relative));
                else
                    return;
            }


        }

        private void link_Click(object sender, RoutedEventArgs e)
        {
            // The sender's Tag is expected to hold the entry's ID. Its string form becomes the ID
            // parameter that EditDiary parses as a Guid.
            var button =(HyperlinkButton)sender;
            this.NavigationService.Navigate(new Uri("/EditDiary.xaml?ID=" + button.Tag, UriKind.Relative));
        }

        private void Email_Click(object sender, EventArgs e)
        {
            MessageBox.Show("作者:\r\nEmail:diary.author@mail.example");
        }
    }
}
