/*
 * Drives the login dialog. The constructor creates the UserLogin window, makes this object its
 * DataContext and resolves the user manager from Unity. Saved users live in
 * AppSet.Instance.UserList as name-to-password pairs. SelectUser copies the chosen entry into
 * UserName and UserPassword, which Login checks. On success, Login adds a status bar item, saves
 * or reorders the user list, closes the window and writes the configuration. ShowDialog blocks
 * until the window closes and returns the DialogResult that Login set. When the window loads,
 * Login runs automatically if a user manager was resolved and auto-login is on.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using IM = AlriVik.Frame.Interface.IUserManager;
using AlriVik.Common.Config;
using System.Windows.Forms;
using Unity;
using AlriVik.Frame.Controls;
using ZALRIZA.BasicDevelopmentKit.Config;

namespace AlriVik.Frame.UserManager
{
    public class UserLoginViewModel : BindableBase, IUserLoginViewModel
    {
        public UserLoginViewModel(IUnityContainer Container)
        {
            this.Container = Container;
            // The Page initialiser has already run before the constructor body, so the window
            // exists here.
            Page.DataContext = this;
            UseManager = this.Container.TryResolve<IM>();
            Page.Loaded += (s, e) =>
              {
                  // Auto-login is skipped when no user manager was resolved. A manual Login with a
                  // null manager throws inside the try block, and the exception message is shown
                  // instead.
                  if (UseManager != null)
                  {
                      if (AppSet.Instance.IsAutoLogin)
                          Login();
                  }
              };
        }

        public DialogResult DialogResult { get; set; }

        public UserLogin Page { get; set; } = new UserLogin();

        private string userName;

        private string userPassword;

        /// <summary>
        /// unity 容器
        /// </summary>
        private IUnityContainer Container;

        /// <summary>
        /// 用户管理器
        /// </summary>
        public IM UseManager { get; private set; }

        /// <summary>
        /// 登录COmmand
        /// </summary>
        public ICommand CommandLogin
        {
            get
            {
                // A fresh DelegateCommand is created on each read, and it has no CanExecute
                // condition.
                return new DelegateCommand(() =>
                {
                    Login();
                });
            }
        }

        /// <summary>
        /// 登录名
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { SetProperty(ref userName, value); }
        }

        /// <summary>
        /// 登录密码
        /// </summary>
        public string UserPassword
        {
            get { return userPassword; }
            set { SetProperty(ref userPassword, value); }
        }

        /// <summary>
        /// 登录用户列表
        /// </summary>
        public List<string> UserList
        {
            get
            {
                // Returns null rather than an empty list when UserList is null.
                return AppSet.Instance.UserList?.Select(m => m.Key).ToList();
            }
        }

        public string selectUser;
        /// <summary>
        /// 选择的登录用户
        /// </summary>
        public string SelectUser
        {
            get
            {
                // The first read picks the first saved entry and fills in its credentials. With no
                // saved users, selectUser stays null, so every later read tries again.
                if (selectUser == null)
                {
                    var kp = AppSet.Instance.UserList?.FirstOrDefault();
                    UserName = kp?.Key;
                    UserPassword = kp?.Value;
                    selectUser = UserName;
                }
                return selectUser;
            }

            set
            {
                SetProperty(ref selectUser, value);
                string passWord;
                // A name not found in UserList is still stored as the selection, but leaves
                // UserName and UserPassword unchanged.
                if (value != null && AppSet.Instance.UserList.TryGetValue(value, out passWord))
                {
                    UserName = value;
                    UserPassword = passWord;
                }
            }
        }

        /// <summary>
        /// 自动登录状态
        /// </summary>
        public bool IsAutoLogin
        {
            get { return AppSet.Instance.IsAutoLogin; }
            set { AppSet.Instance.IsAutoLogin = value; }
        }

        public DialogResult Login()
        {
            // An empty name or password returns None without showing any message.
            if (!string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(UserPassword))
            {
                try
                {
                    if (UseManager.Login(UserName, UserPassword))
                    {
                        DialogResult = DialogResult.OK;
                        var bar = Container.Resolve<BaseShell>().StatusBar;
                        bar.Items.Add(new DevExpress.Xpf.Bars.BarStaticItem()
                        {
                            Content = UseManager.ToString()
                        });

                        if (Page.RemeberRemeber)
                        {
                            // Adds the user or overwrites their stored password.
                            AppSet.Instance.UserList[UserName] = UserPassword;
                        }
                        // Moves the logged-in user to the front. The entry is removed, the rest
                        // are copied, the user is inserted at index 0, and GroupBy with First
                        // keeps one password per name. For example, saved a, b, c with a login as
                        // b gives b, a, c.
                        if (AppSet.Instance.UserList.TryGetValue(userName, out string passWord))
                        {
                            AppSet.Instance.UserList.Remove(userName);
                            var list = AppSet.Instance.UserList.Select(m => new w<string, string>(m.Key, m.Value)).ToList();
                            list.Insert(0, new w<string, string>(userName, passWord));
                            AppSet.Instance.UserList = list.GroupBy(m => m.k).ToDictionary(m => m.Key, m1 => m1.First().v);
                        }
                        Page.Close();
                        // The window is closed before the configuration, including the reordered
                        // user list, is written.
                        AppSet.Instance.Build<AppConfigModel>().Write();
                        return DialogResult.OK;
                    }
                    else
                        Messagebox.MessageShow("用户名或密码错误", MessageBoxImage.Hand);
                }
                catch (Exception ex)
                {
                    // Shows the inner exception's message when there is one, otherwise the outer
                    // message.
                    Messagebox.MessageShow(ex.InnerException?.Message ?? ex.Message, MessageBoxImage.Hand);
                }
            }
            return DialogResult.None;
        }

        public DialogResult ShowDialog()
        {
            Page.ShowDialog();
            // This is OK only if a Login call succeeded while the window was open. Otherwise it is
            // the enum default, None.
            return DialogResult;
        }
    }
}
