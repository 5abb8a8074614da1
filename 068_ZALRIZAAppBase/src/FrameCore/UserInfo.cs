using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;


namespace ZALRIZA.AppBase.FrameCore
{
    /// <summary>
    /// 用户信息
    /// </summary> 
    public class UserInfo
    {
        /// <summary>
        /// Record exchanged with the user web API: login returns one, FindEx returns a list, and a
        /// QR sign-up posts a new one. CreateTime is not nullable, so every new record must set it;
        /// LastLoginTime and TimeLeft may stay null. Roles and Company are typed object, so nothing
        /// here depends on their shape. For accounts made by QR login, UserName and OpenID hold the
        /// same openid and UserPWD is a random 32-character hex string.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// OpenID
        /// </summary> 
        [Display(Name = "OpenID")]
        public string OpenID { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        [Display(Name = "用户名")]
        public string DisplayName { get; set; }

        /// <summary>
        /// 登录名
        /// </summary>
        [Display(Name = "登录名")]
        public string UserName { get; set; }

        /// <summary>
        /// 密码
        /// </summary>
        [Display(Name = "密码")]
        public string UserPWD { get; set; }
        /// <summary>
        /// 公司编号
        /// </summary>
        [Display(Name = "公司ID")]
        public int? CompanyID { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        [Display(Name = "公司名称")]
        public string CompanyName { get; set; }

        /// <summary>
        /// 角色
        /// </summary>
        [Display(Name = "角色")]
        public virtual object Roles { get; set; }

        /// <summary>
        /// 所属公司
        /// </summary>
        public virtual object Company { get; set; }
 
        /// <summary>
        /// 电话
        /// </summary>
        [Display(Name = "电话")]
        public string Tel { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        [Display(Name = "手机")]
        public string MobilePhone { get; set; }

        /// <summary>
        /// QQ
        /// </summary>
        [Display(Name = "QQ")]
        public string QQ { get; set; }

        /// <summary>
        /// 传真
        /// </summary>
        [Display(Name = "传真")]
        public string Fax { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        [Display(Name = "邮箱")]
        public string Mail { get; set; }


        /// <summary>
        /// 地址
        /// </summary>
        [Display(Name = "地址")]
        public string Addr { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [Display(Name = "创建时间")]
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 最后登录时间
        /// </summary>
        [Display(Name = "最后登录时间")]
        public DateTime? LastLoginTime { get; set; }

        /// <summary>
        /// 到期时间
        /// </summary>
        [Display(Name = "有效期")]
        public DateTime? TimeLeft { get; set; }

        /// <summary>
        /// 登录次数
        /// </summary>
        [Display(Name = "登录次数")]
        public int LoginCount { get; set; }

        /// <summary>
        /// 是否审核
        /// </summary>
        [Display(Name = "审核状态")]
        public bool Status { get; set; }


        /// <summary>
        /// 启用账户
        /// </summary>
        [Display(Name = "禁用")]
        public bool Enable { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [Display(Name = "备注")]
        public string Remark { get; set; }

        /// <summary>
        /// 是否删除
        /// </summary>
        [DefaultValue(0)]
        public bool IsDeleted { get; set; }
    }
}
