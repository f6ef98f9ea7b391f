/*
 * Checks a user name and password against a '|'-separated pair kept in isolated storage, and opens
 * MainPage on a match. On first load it creates UserInfosFolder and a default credential file. On
 * every load it fills the boxes from the remembered pair if that file exists. A successful login
 * with the remember box checked rewrites the remembered file with the entered pair; without the
 * box checked, an existing remembered file is left as it is.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace myDiary
{
    public partial class Login : PhoneApplicationPage
    {
        /// <summary>
        /// Every credential file lives under this folder. UserInfo.dat holds the pair that logins
        /// are checked against, and RreadMeUserInfo.dat holds the pair used to prefill the boxes.
        /// </summary>
        private const string UserInfosFolderName = "UserInfosFolder";
        public Login()
        {
            InitializeComponent();
        }

        private void btnGoin_Click(object sender, RoutedEventArgs e)
        {

            string userInfo = "";
            using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // OpenOrCreate means a missing file is created empty here instead of throwing.
                using (IsolatedStorageFileStream istream = isoStore.OpenFile(UserInfosFolderName + "/UserInfo.dat", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite))
                {
                    StreamReader reader = new StreamReader(istream);
                    userInfo = reader.ReadToEnd();
                    reader.Close();
                }
            }
            // The stored text must be name, '|', password: "admin|admin" splits into "admin" and
            // "admin". If the text holds no '|', the split has no element 1 and indexing it throws
            // IndexOutOfRangeException.
            string userName = userInfo.Split('|')[0];
            string passWord = userInfo.Split('|')[1];

            //验证以文件中的用户名和密码如果正确则登录,不正确则提示
            if (userName == this.txtUserName.Text.Trim() && passWord == this.passwordBox1.Password)
            {
                // IsChecked is a nullable bool, so comparing it with true treats an indeterminate
                // state as unchecked. Note also that the name is trimmed before comparing, but the
                // password is compared exactly.
                if (this.chkRemberMe.IsChecked == true)
                {
                    using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        if (isoStore.FileExists(UserInfosFolderName + "/RreadMeUserInfo.dat"))
                        {
                            
                            // The old remembered file is deleted and recreated so the new pair
                            // replaces its text completely. Writing into the old file would only
                            // overwrite its leading characters.
                            isoStore.DeleteFile(UserInfosFolderName + "/RreadMeUserInfo.dat");
                            using (IsolatedStorageFile isoStore1 = IsolatedStorageFile.GetUserStoreForApplication())
                            {
                                IsolatedStorageFileStream isfsIsf1 = isoStore1.CreateFile(UserInfosFolderName + "/RreadMeUserInfo.dat");
                                isfsIsf1.Close();
                                try
                                {
                                    using (IsolatedStorageFile isoStore2 = IsolatedStorageFile.GetUserStoreForApplication())
                                    {
                                        using (IsolatedStorageFileStream isoStream = isoStore2.OpenFile(UserInfosFolderName + "/RreadMeUserInfo.dat", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite))
                                        {
                                            StreamWriter userinfoWriter = new StreamWriter(isoStream);
                                            // The pair is written in the same name|password form
                                            // that Loaded splits to prefill the boxes.
                                            userinfoWriter.Write(this.txtUserName.Text.Trim() + "|" + this.passwordBox1.Password);
                                            userinfoWriter.Close();
                                        }
                                    }
                                    
                                }
                                catch (System.Exception)
                                {
                                    
                                    // If the write fails, the method returns before navigating, so
                                    // the user stays on the login page and sees no message.
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // With no remembered file yet, the same create-then-write steps run,
                            // just without the delete.
                            using (IsolatedStorageFile isoStore1 = IsolatedStorageFile.GetUserStoreForApplication())
                            {
                                IsolatedStorageFileStream isfsIsf1 = isoStore1.CreateFile(UserInfosFolderName + "/RreadMeUserInfo.dat");
                                isfsIsf1.Close();
                                try
                                {
                                    using (IsolatedStorageFile isoStore2 = IsolatedStorageFile.GetUserStoreForApplication())
                                    {
                                        using (IsolatedStorageFileStream isoStream = isoStore2.OpenFile(UserInfosFolderName + "/RreadMeUserInfo.dat", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite))
                                        {
                                            StreamWriter userinfoWriter = new StreamWriter(isoStream);
                                            userinfoWriter.Write(this.txtUserName.Text.Trim() + "|" + this.passwordBox1.Password);
                                            userinfoWriter.Close();
                                        }
                                    }

                                }
                                catch (System.Exception)
                                {

                                    return;
                                }
                            }
                        }

                    }
                }



                // Navigation is reached for any matching pair, whether or not the remember box was
                // checked, unless a write above failed.
                this.NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            }
            else
                MessageBox.Show("用户名或密码不正确,请确认!");

        

        }

        private void btnOut_Click(object sender, RoutedEventArgs e)
        {

        }

        private void hlbtnUpdatePass_Click(object sender, RoutedEventArgs e)
        {
            //跳转到找回密码界面
            this.NavigationService.Navigate(new Uri("/UpdatePassWord.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Runs on every load. It first seeds the default credentials if the folder is missing,
        /// then prefills the boxes from the remembered file.
        /// </summary>
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            //判断用户名的文件夹是否存在，如果不存在就创建这个文件夹和文件，就创建一个文件初始化密码为admin，如果存在就就是用此文件登录
            using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // Seeding depends on the folder, not the file, so it happens only on a load where
                // the folder does not yet exist.
                if (!isoStore.DirectoryExists(UserInfosFolderName))
                {
                    isoStore.CreateDirectory(UserInfosFolderName);
                    using (IsolatedStorageFile isoStore1 = IsolatedStorageFile.GetUserStoreForApplication())
                    {
                        IsolatedStorageFileStream isfsIsf1 = isoStore1.CreateFile("UserInfo.dat");
                        isfsIsf1.Close();
                        try
                        {
                            using (IsolatedStorageFile isoStore2 = IsolatedStorageFile.GetUserStoreForApplication())
                            {
                                using (IsolatedStorageFileStream isoStream = isoStore2.OpenFile(UserInfosFolderName + "/UserInfo.dat", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite))
                                {
                                    StreamWriter userinfoWriter = new StreamWriter(isoStream);
                                    // The default pair is user name admin and password admin, in
                                    // the name|password format that btnGoin_Click splits.
                                    userinfoWriter.Write("admin|admin");
                                    userinfoWriter.Close();
                                }
                            }
                        }


                        catch (System.Exception)
                        {

                            // If the write fails, the method returns before the prefill step.
                            return;
                        }
                    }
                }

            }
            //检查有没有保存用户名的文件，如果有就以里面的用户名密码初始化界面上的用户名和密码

            using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication())
            {


                // This file is only written by a login with the remember box checked.
                if ((isoStore.FileExists(UserInfosFolderName + "/RreadMeUserInfo.dat")))
                {
                    string userInfo = "";
                    try
                    {
                        using (IsolatedStorageFileStream istream = isoStore.OpenFile(UserInfosFolderName + "/RreadMeUserInfo.dat", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite))
                        {
                            StreamReader reader = new StreamReader(istream);
                            userInfo = reader.ReadToEnd();
                            reader.Close();
                        }
                        this.txtUserName.Text = userInfo.Split('|')[0];
                        this.passwordBox1.Password = userInfo.Split('|')[1];
                        // Marks that the pair came from the remembered file. The next successful
                        // login therefore rewrites it again unless the user unchecks the box.
                        this.chkRemberMe.IsChecked = true;
                    }
                    catch (System.Exception)
                    {

                        // Any read or split failure leaves the boxes as they were and shows no
                        // message.
                        return;
                    }


                }
            }
        }
    }
}
