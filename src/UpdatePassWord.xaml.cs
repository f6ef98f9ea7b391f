/*
 * On the update tap, reads the one user record from isolated storage, a name and a password joined
 * by '|', and only when the typed old password equals its second part rewrites it with the same
 * name and the new password and goes back; otherwise it shows a message and stays on the page.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace myDiary
{
    public partial class UpdatePassWord : PhoneApplicationPage
    {
        public UpdatePassWord()
        {
            InitializeComponent();
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication())
            {
                string userInfo = "";
                using (IsolatedStorageFileStream istream = isoStore.OpenFile("UserInfosFolder/UserInfo.dat", System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    StreamReader reader = new StreamReader(istream);
                    userInfo = reader.ReadToEnd();
                    reader.Close();
                }
                //原密码不正确则提示,正确则以新密码保存用户信息
                if (userInfo.Split('|')[1] != this.passwordOld.Password)
                {
                    MessageBox.Show("原密码不正确,请确认!");
                    return;
                }
                // FileMode.Create empties the file first, so "admin|admin" with the new password
                // "s3cret" becomes exactly "admin|s3cret".
                using (IsolatedStorageFileStream isoStream = isoStore.OpenFile("UserInfosFolder/UserInfo.dat", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    StreamWriter userinfoWriter = new StreamWriter(isoStream);
                    userinfoWriter.Write(userInfo.Split('|')[0] + "|" + this.passwordNew.Password);
                    userinfoWriter.Close();
                }
            }
            this.NavigationService.GoBack();
        }
    }
}
