/*
 * Menu bar button that, once initialized from XAML, checks its GUID against the user manager.
 * Unless a command was already set, it gets one that publishes the button itself through a Prism
 * event and is enabled only when the user has permission.
 */
using CommonServiceLocator;
using DevExpress.Xpf.Bars;
using Prism.Commands;
using Unity;
using Unity.Resolution;
using AlriVik.Frame.Interface;
using AlriVik.Infrastucture.Event;

namespace AlriVik.Frame.Controls
{
    public class MenuBarButtonItem : BarButtonItem
    {
        /// <summary>
        /// 从Xml文件加载时，必须有一空的构造函数
        /// </summary>
        public MenuBarButtonItem()
        {
            // The work waits for Initialized so that a GUID set in XAML is already known; with no
            // IUserManager registered, permission stays granted.
            Initialized += (s, e) =>
            {
                var container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                var HasPermission = true;
                if (container.IsRegistered<IUserManager>())
                {
                    User= container.Resolve<IUserManager>();
                    HasPermission= User.HasPermission(GUID);                    
                }
                
                if (this.Command == null)
                   this.Command = new DelegateCommand(() => EventAggregatorHelper.Instance.EventAggregator.GetEvent<Prism.Events.PubSubEvent<MenuBarButtonItem>>().Publish(this), () => HasPermission);
            };            
        }        
        private IUserManager User;
        /// <summary>
        /// 父类ID
        /// </summary>
        public string Parent { get; set; }

        /// <summary>
        /// 唯一GUID ID
        /// </summary>
        public string GUID { get; set; }
        
        /// <summary>
        /// 代码创建的构造函数
        /// </summary>
        /// <param name="User"></param>
        public MenuBarButtonItem(IUserManager User)
        {
            // This constructor attaches no Initialized handler, so no permission check or default
            // command is set up.
            this.User = User;
        }
    }
}
