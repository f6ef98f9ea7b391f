/*
 * Lets the user write a new diary entry or rewrite an existing one, and stores it through
 * myDiaryDataAccess. On load, a "type" key in the query string puts the page into edit mode: the
 * ID is recorded and the weather and content boxes are filled from the stored entry. Save then
 * either updates that ID or inserts a new row with a fresh Guid, stamping the current time and a
 * fixed city, and goes back. Cancel asks for confirmation before going back without saving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Windows.Navigation;

namespace myDiary
{
    public partial class AddDiary : PhoneApplicationPage
    {
        myDiaryDataAccess dataAccess = new myDiaryDataAccess();
        /// <summary>
        /// Stays empty for a new entry. Loaded sets it to "edit" whenever a type key is present,
        /// whatever its value, and Save_Click branches on it.
        /// </summary>
        string type = string.Empty;
        string strID = string.Empty;
        public AddDiary()
        {
            InitializeComponent();
        }
        private void Cancel_Click(object sender, EventArgs e)
        {
            const string boxTitle = "保存日记";
            if (MessageBox.Show(  "您确定不保存当前日记吗？", boxTitle, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                this.NavigationService.GoBack();
            }
        }
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            //当页面加载完成的时候，光标就在文本框上
            txtContent.Focus();
            //判断是否有带ID值
            if (NavigationContext.QueryString.ContainsKey("type")) {
                //如果有这个值，说明是编辑
                type = "edit";
                // Edit mode assumes the caller also passed ID, as EditDiary does. A missing key
                // throws here, and a value that is not a Guid throws in Guid.Parse.
                strID = NavigationContext.QueryString["ID"];
                //根据ID的值拿到相应的数据对象
                var diary = dataAccess.GetByID(Guid.Parse(strID));
                //绑定数据
                this.tbWeather.Text = diary.Weather;
                this.txtContent.Text = diary.Content;


            }
        }

        private void Save_Click(object sender, EventArgs e)
        {
           
            if (type=="edit")
            {
                // DateTime is reset to the current time on edit too, so an edited entry moves to
                // the top of the newest-first list on MainPage.
                Diary d = new Diary
                {
                    ID = Guid.Parse(strID),
                    City = "济南",
                    Content = this.txtContent.Text,
                    DateTime =DateTime.Now ,
                    Weather = this.tbWeather.Text
                };
                dataAccess.UpdateDiary(d);
                this.NavigationService.GoBack();
            }
            else
            {
                Diary d = new Diary { 
                ID=Guid.NewGuid(),
                City="济南",
                Content=this.txtContent.Text,
                DateTime=DateTime.Now,
                Weather=this.tbWeather.Text
            };

            dataAccess.AddDiary(d);
            this.NavigationService.GoBack();
            }
           

        }

        private void txtContent_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

    }
}
