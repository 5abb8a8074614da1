/*
 * Drives the login window: it owns a UserLogin window as its view and resolves the user manager
 * from the Unity container. Password login checks the credentials, keeps or forgets the saved
 * password, moves the user to the front of the saved list, closes the window and writes both
 * configuration stores. QR login runs through a hidden WebBrowser. Its DocumentCompleted events
 * first supply the QR image. After the callback they supply a code, which is exchanged for a user
 * (created on the server if missing) before the same password login runs.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Unity;
using ZALRIZA.BasicDevelopmentKit.Config;
using AlriVik.Common.Config;
using AlriVik.Frame.Controls;
using AlriVik.Frame.Interface;
using AlriVik.Frame.UserManager;

namespace ZALRIZA.AppBase.FrameCore
{
    public class UserLoginViewModel : BindableBase, IUserLoginViewModel
    {
        private string userName;
        private string userPassword;
        private Unity.IUnityContainer Container;
        public IUserManager UseManager { get; private set; }


        /// <summary>
        /// Casts the interface to the concrete manager, which is needed for GetUserInfo and
        /// CreateUser; the result is null if the container supplied another IUserManager type.
        /// </summary>
        UserManager _UserManager => UseManager as UserManager;

        /// <summary>
        /// This browser is never shown; it only loads pages for the QR flow, and each finished page
        /// is passed to LoginQR.
        /// </summary>
        private System.Windows.Forms.WebBrowser _wbs = new System.Windows.Forms.WebBrowser();

        public UserLogin Page { get; set; } = new UserLogin();
        public UserLoginViewModel(Unity.IUnityContainer Container)
        {
            this.Container = Container;
            Page.DataContext = this;

            _wbs.ScriptErrorsSuppressed = true;

            UseManager = this.Container.TryResolve<IUserManager>();


            //自动登陆
            Page.Loaded += (s, e) =>
            {

                // Auto-login waits until the window has loaded, then uses whatever name and
                // password the UserName getter pulls from the saved list.
                if (UseManager != null && AppSet.Instance.IsAutoLogin)
                {
                    Login();
                }
            };

            _wbs.Navigate(QRHelp.QRURL1);
            //页面加载事件
            this._wbs.DocumentCompleted += (s, e) => { LoginQR(e); };


        }

        
        public DialogResult DialogResult { get; set; }

        public ICommand CommandLogin => new DelegateCommand(() => { Login(); });
        public ICommand RefshQRCommand => new DelegateCommand(() => { _wbs.Navigate(QRHelp.QRURL1); });

        public string UserPassword
        {
            get { return userPassword; }
            set
            {
                SetProperty(ref userPassword, value);
            }
        }

        BitmapImage _QRImage;
        public BitmapImage QRImage
        {
            get { return _QRImage; }
            set
            {
                SetProperty(ref _QRImage, value);
            }
        }

        public List<string> UserList
        {
            get
            {
                var dit = AppRegConfigSet.Instance.UserList;

                if (dit == null) return null;

                return dit.Select(m => m.Key).ToList();
            }
        }
        public string UserName
        {
            get
            {
                // On the first read with no name set, the getter takes the first saved entry as
                // both name and password. It writes the backing fields directly, so neither raises
                // a change notification.
                if (this.userName == null)
                {
                    var it = AppRegConfigSet.Instance.UserList?.FirstOrDefault();
                    if (it == null)
                    {
                        this.userName = null;
                        this.userPassword = null;
                    }
                    else
                    {
                        this.userName = (it as dynamic).Key;
                        this.userPassword = (it as dynamic).Value;
                    }
                }

                return this.userName;
            }
            set
            {
                SetProperty(ref userName, value);

                // Choosing a saved name fills in its stored password; an unknown name leaves the
                // password as it was.
                if (value != null  && AppRegConfigSet.Instance.UserList.TryGetValue(value, out string pwd)) this.UserPassword = pwd;
            }
        }
        public bool IsAutoLogin
        {
            get { return AppSet.Instance.IsAutoLogin; }
            set
            {
                AppSet.Instance.IsAutoLogin = value;
            }
        }

        /// <summary>
        /// 用户名密码登陆
        /// </summary>
        /// <returns></returns>
        public DialogResult Login()
        {

            if (!string.IsNullOrEmpty(this.UserName) && !string.IsNullOrEmpty(this.UserPassword))
            {
                try
                {
                    if (UseManager.Login(this.UserName, this.UserPassword))
                    {
                        this.DialogResult = DialogResult.OK;
                         // The welcome text from the manager's ToString is appended to the shell's
                         // status bar.
                         var stuts = this.Container.Resolve<AlriVik.Frame.BaseShell>().StatusBar.Items;
                        stuts.Add(new DevExpress.Xpf.Bars.BarStaticItem { Content = UseManager.ToString() });

                        //写入记住的密码
                        //记住密码功能
                        if (this.Page.RemeberRemeber)
                        {
                            // For a remembered user the password is stored under the name;
                            // otherwise any stored entry for that name is dropped.
                            AppRegConfigSet.Instance.UserList[this.UserName] = this.UserPassword;
                        }
                        else if (AppRegConfigSet.Instance.UserList.ContainsKey(this.UserName))
                        {
                            AppRegConfigSet.Instance.UserList.Remove(this.UserName);
                        }

                        //动态列表中放到最上面
                        if (AppRegConfigSet.Instance.UserList.TryGetValue(this.UserName, out string pwd))
                        {
                            // The reordering works by rebuilding the list: the entry is removed,
                            // the rest are copied, the user is inserted at index 0, and
                            // GroupBy/First turns the list back into a dictionary with one value
                            // per key.
                            AppRegConfigSet.Instance.UserList.Remove(this.UserName);

                            var newList = AppRegConfigSet.Instance.UserList.Select(m => new { k = m.Key, v = m.Value }).ToList();
                            newList.Insert(0, new { k = this.UserName, v = pwd });

                            AppRegConfigSet.Instance.UserList = newList.GroupBy(m => m.k).ToDictionary(m => m.Key, m1 => m1.First().v);
                        }

                        //关闭页面
                        this.Page.Close();
                        //保存
                        AppRegConfigSet.Write();
                        // Both stores are written only after the window has closed; an exception
                        // here is still caught below and shown as a message.
                        AppSet.Instance.Build<AppConfigModel>().Write();

                        return DialogResult.OK;
                    }
                    else
                    {
                        Messagebox.MessageShow("用户名或密码错误", System.Windows.MessageBoxImage.Error);
                    }
                }
                catch (Exception ex)
                {
                    // UserManager blocks on .Result, which wraps server errors in
                    // AggregateException, so the inner message is shown when there is one.
                    Messagebox.MessageShow(ex.InnerException?.Message ?? ex.Message, System.Windows.MessageBoxImage.Error);
                }
            }

            return DialogResult.None;
        }

        /// <summary>
        /// 扫二维码登陆
        /// </summary>
        /// <returns></returns>
        public DialogResult LoginQR(System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            // Only the callback host carries a code, pages on the QR host supply the image, and
            // any other page returns None.
            if (e.Url.Host == "oauth.example")
            {
                // The code is the text between an '=' and a later '&'. For example,
                // '/cb?code=AB12&state=x' matches '=AB12&', leaving 'AB12'. With no '&' after the
                // '=', the match is empty and No is returned.
                string code = Regex.Match(e.Url.PathAndQuery, @"\=.*\&").Value.Replace("=", "").Replace("&", "");
                if (string.IsNullOrEmpty(code)) return DialogResult.No;
                try
                {
                    OAuth_Token test = new OAuth_Token();
                    OAuth_Token res_token = test.Get_token(code);
                    OAuthUser oAuthUser = test.Get_UserInfo(res_token.access_token, res_token.openid);
                    if (!string.IsNullOrEmpty(oAuthUser.unionid))
                    {
                        var user = _UserManager.GetUserInfo($"OpenID=\"{res_token.openid}\"");
                        if (user == null)
                        {
                            // The first scan of a given OpenID registers an account whose login
                            // name is the OpenID and whose password is random; the normal Login
                            // call below then uses that password.
                            user = new UserInfo()
                            {
                                UserName = res_token.openid,
                                UserPWD = CreateRandomPassword(),
                                OpenID = res_token.openid,
                                DisplayName = oAuthUser.nickname,
                                CreateTime = DateTime.Now,
                                IsDeleted = false,
                                Enable = false,
                                Status = true,
                                Addr = oAuthUser.country + oAuthUser.province + oAuthUser.city,
                                LastLoginTime = DateTime.Now
                            };
                            _UserManager.CreateUser(user);
                        }

                        //重写
                        UserName = user.UserName;
                        // Setting UserName first may fill UserPassword from the saved list, so
                        // this line overwrites it with the account's own password.
                        UserPassword = user.UserPWD;

                       
                        return Login();
                    }
                }
                catch (Exception ex)
                {
                    Messagebox.MessageShow(ex.InnerException?.Message ?? ex.Message, System.Windows.MessageBoxImage.Error);
                }
            }
            else if (e.Url.Host == "open.weixin.qq.com")
            {

                // The page body is read through dynamic COM access, and the first image URL found
                // is treated as relative to the QR host.
                dynamic doc = _wbs.Document.Body;
                string html = doc?.InnerHtml;
                var imgs = QRHelp.GetHtmlImageUrlList(html);
                if (imgs.Length == 0) return DialogResult.None;
                string url = "https://open.weixin.qq.com" + imgs[0];
                QRImage = new BitmapImage(new Uri(url));
            }

            return DialogResult.None;
        }

        /// <summary>
        /// Blocks until the window closes; the result is OK only if Login succeeded, and otherwise
        /// it is the enum's default, None.
        /// </summary>
        public DialogResult ShowDialog() { Page.ShowDialog(); return DialogResult; }

        private static string CreateRandomPassword()
        {
            // The 16 random bytes become 32 uppercase hex characters: BitConverter gives 'A1-0F-…'
            // and the dashes are stripped.
            var bytes = new byte[16];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", "");
        }
    }
}
