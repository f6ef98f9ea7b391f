/*
 * Sets up the phone application: it registers the global exception handler, builds the root frame
 * and makes sure the local diary database exists before any page queries it. The frame is created
 * early but only becomes the RootVisual after its first navigation completes, which keeps the
 * splash screen visible until then. In debug sessions, navigation failures and unhandled
 * exceptions break into the debugger and idle detection is turned off.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace myDiary
{
    public partial class App : Application
    {
        /// <summary>
        /// 提供对电话应用程序的根框架的轻松访问。
        /// </summary>
        /// <returns>电话应用程序的根框架。</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// 构造 Application 对象。
        /// </summary>
        public App()
        {
            // 未捕获到的异常全局处理程序
            UnhandledException += Application_UnhandledException;

            // 标准 Silverlight 初始化
            InitializeComponent();

            // 电话特定的初始化
            InitializePhoneApplication();

            // 数据库不存在时创建
            using (myDiaryContext db = new myDiaryContext(myDiaryContext.ConnectionString))
            {
                // Runs once per launch in the constructor, before any page loads. On a first run
                // it creates the database file from the mapped Diary table, so every later
                // myDiaryContext in myDiaryDataAccess finds the Diarys table in place.
                if (!db.DatabaseExists())
                    db.CreateDatabase();
            }

            // 调试时的设置
            if (Debugger.IsAttached)
            {
                // 不显示帧速率计数器
                Application.Current.Host.Settings.EnableFrameRateCounter = false;

                // 在调试状况中请防止应用程序闲置
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        // 应用程序启动(例如，从“开始”菜单启动)时执行的代码
        // 此代码在重新激活应用程序时不执行
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // 应用程序激活(被带入前台)时执行的代码
        // 此代码在首次启动应用程序时不执行
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // 应用程序停用(发送到后台)时执行的代码
        // 此代码在应用程序关闭时不执行
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // 应用程序关闭(例如，用户点击“后退”)时执行的代码
        // 此代码在应用程序停用时不执行
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // 导航失败时执行的代码
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Outside the debugger nothing happens here and e.Handled is left unset.
            if (Debugger.IsAttached)
            {
                // 导航已失败；中断到调试器
                Debugger.Break();
            }
        }

        // 出现未处理的异常时执行的代码
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // e.Handled is never set, so outside the debugger the exception is not marked as
            // handled by this code.
            if (Debugger.IsAttached)
            {
                // 出现未处理的异常；强行进入调试器
                Debugger.Break();
            }
        }

        #region 电话应用程序初始化

        // 避免双重初始化
        private bool phoneApplicationInitialized = false;

        // 请勿向此方法中添加任何其他代码
        private void InitializePhoneApplication()
        {
            // The guard flag is set at the end of the method. A second call returns here before
            // another frame is created and the handlers are attached twice.
            if (phoneApplicationInitialized)
                return;

            // 创建框架，但先不将它设置为 RootVisual；这允许启动画面保持活动状态。
            // 完成应用程序的初始化后，可用它进行页面导航。
            RootFrame = new PhoneApplicationFrame();
            // This is a one-shot handler: it installs the frame as RootVisual and then
            // unsubscribes itself, so later navigations skip it.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // 建立 Frame 和错误处理程序之间的导航错误处理程序
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        // 请勿向此方法中添加任何其他代码
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // 如果尚未定义 RootVisual，则设置该属性
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // 取消建立导航处理程序
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
