/*
 * Client-side user management over a Web API. Each call builds an ApiClient from the configured
 * server URL and blocks on the request's Result. Login stores the returned user in a static
 * property, which the name, display-name and organization properties read and write. As a result,
 * all instances share one signed-in user, and those properties need a successful Login or
 * UpdateUserInfo first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.BDKit.WebAPI;
using AlriVik.Common.Config;
using AlriVik.Frame.Interface;

namespace ZALRIZA.AppBase.FrameCore
{
    public class UserManager : IUserManager
    {

        public Unity.IUnityContainer Container { get; set; }
        public UserManager(Unity.IUnityContainer Container)
        {
            this.Container = Container;
        }


        public static UserInfo User { get; set; }

        public string UserName
        {
            get
            {
                return User.UserName;
            }
            set
            {
                User.UserName = value;
            }
        }
        public string DisplayName
        {
            get
            {
                return User.DisplayName;
            }
            set
            {
                User.DisplayName = value;
            }
        }
        public string Organization
        {
            get
            {
                return User.CompanyName;
            }
            set
            {
                User.CompanyName = value;
            }
        }
        public string Roles { get; set; }
        public IEnumerable<int> RolesID { get; set; }

        public bool Login(string UserName, string PassWord)
        {
            var api = new ApiClient(AppSet.Instance.Server.URl);
            // The server answers with a user record or nothing; a null result counts as wrong
            // credentials and also replaces any user stored earlier.
            User = ApiClientEx.Get<UserInfo>(api, new { UserName = UserName, PassWord = PassWord }, "/api/user/login").Result;

            return User != null;
        }

        public UserInfo GetUserInfo(string filter)
        {
            var api = new ApiClient(AppSet.Instance.Server.URl);

            // The filter string goes to the server unchanged, and only the first match comes back,
            // or null for an empty result.
            return ApiClientEx.Get<IEnumerable<UserInfo>>(api, new { filter = filter }, "/api/user/FindEx").Result.FirstOrDefault();
        }

        public void CreateUser(UserInfo user)
        {
            var api = new ApiClient(AppSet.Instance.Server.URl);

            var result = ApiClientEx.Post<UserInfo>(api, user, "/api/user").Result;



        }

        public bool HasPermission(string MenuKey)
        {
            return true;
        }

        public void UpdateUserInfo(object o)
        {
            // Throws InvalidCastException unless given a UserInfo. For an existing user only the
            // login and display names are replaced; all other fields stay.
            UserInfo userInfo = (UserInfo)o;
            if (User == null)
            {
                User = userInfo;
            }
            else
            {
                User.UserName = userInfo.UserName;
                User.DisplayName = userInfo.DisplayName;
            }

        }

        public override string ToString()
        {
            return $"欢迎:{DisplayName}-{Organization}-{DateTime.Now.ToString()}";
        }
    }
}
