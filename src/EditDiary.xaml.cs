/*
 * Shows one stored diary entry, chosen by the ID in the query string, and offers edit and delete.
 * Loaded re-reads the entry every time, so changes saved on AddDiary appear on return. Edit passes
 * the same ID with type=edit, and Delete removes the row and goes back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace myDiary
{
    public partial class EditDiary : PhoneApplicationPage
    {
        myDiaryDataAccess dataAccess = new myDiaryDataAccess();
        Guid id;
        public EditDiary()
        {
            InitializeComponent();
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            //根据ID的值拿到相应的日记并显示(从编辑页面返回时再次加载)
            id = Guid.Parse(NavigationContext.QueryString["ID"]);
            var diary = dataAccess.GetByID(id);
            this.tbDateTime.Text = diary.DateTime.ToString();
            this.tbWeather.Text = diary.Weather;
            this.tbContent.Text = diary.Content;
        }

        private void Edit_Click(object sender, EventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/AddDiary.xaml?type=edit&ID=" + id, UriKind.Relative));
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            dataAccess.DeleteDiary(id);
            this.NavigationService.GoBack();
        }
    }
}
