/*
 * String and bool extension methods show a DXMessageBox and run caller-supplied actions, chosen
 * either by the button clicked or by a condition. Every public method goes through the two private
 * _MessageShow overloads: the first picks the buttons from the icon, and the second picks the
 * caption from the icon and calls DXMessageBox.Show. A Question icon yields Yes/No buttons, while
 * Asterisk and Hand yield OK. Any other icon passed through the first overload gives an OK box
 * with no icon and an empty caption.
 */
using DevExpress.Xpf.Core;
using System;
using System.Windows;

namespace AlriVik.Frame.Controls
{
    /// <summary>
    /// 判断弹框
    /// </summary>
    public static class Messagebox
    {
        /// <summary>
        /// 仅仅弹框消息
        /// </summary>
        /// <param name="messageBoxText">消息文本内容</param>
        /// <returns></returns>
        public static MessageBoxResult MessageShow(this string messageBoxText) => _MessageShow(messageBoxText, MessageBoxImage.None);

        /// <summary>
        /// 仅仅弹框消息
        /// </summary>
        /// <param name="messageBoxText">信息文本内容</param>
        /// <param name="icon">图标类型</param>
        /// <returns></returns>
        public static MessageBoxResult MessageShow(this string messageBoxText, MessageBoxImage icon) => _MessageShow(messageBoxText, icon);

        /// <summary>
        /// 如果条件为true，弹框确定执行指定的操作
        /// </summary>
        /// <param name="condition">条件值</param>
        /// <param name="messageBoxText">信息文本内容</param>
        /// <param name="no">no Action，非必须操作的事件</param>
        /// <param name="icon">图标类型</param>
        public static void MessageIfTrueDoFalseAction(this bool condition, string messageBoxText, Action no, MessageBoxImage icon = MessageBoxImage.Asterisk) => MessageTrueFalseAction(condition, messageBoxText, null, no, icon);
       
        /// <summary>
        /// 如果条件为false，弹框确定执行指定的操作
        /// </summary>
        /// <param name="condition">条件值</param>
        /// <param name="messageBoxText">信息文本内容</param>
        /// <param name="yes">yes Action，弹框点击确定后真正执行的事件</param>
        /// <param name="icon">图标类型</param>
        public static void MessageIfFalseDoTrueAction(this bool condition, string messageBoxText, Action yes, MessageBoxImage icon = MessageBoxImage.Asterisk) => MessageTrueFalseAction(condition, messageBoxText, yes, null, icon);
        
        /// <summary>
        /// 弹框点击【是】后执行对应的操作
        /// </summary>
        /// <param name="messageBoxText">信息文本内容</param>
        /// <param name="yes">yes Action，弹框点击确定后真正执行的事件</param>
        public static void MessageYesAction(this string messageBoxText, Action yes) => MessageYesNoAction(messageBoxText, yes, null);
        /// <summary>
        /// 弹框点击【否】后执行对应的操作
        /// </summary>
        /// <param name="messageBoxText">信息文本内容</param>
        /// <param name="no">no Action，非必须操作的事件</param>
        public static void MessageNoAction(this string messageBoxText, Action no) => MessageYesNoAction(messageBoxText, null, no);

        /// <summary>
        /// 弹框点击【是】【否】后执行对应的操作
        /// </summary>
        /// <param name="messageBoxText">信息文本内容</param>
        /// <param name="yes">yes Action，弹框点击确定后真正执行的事件</param>
        /// <param name="no">no Action，非必须操作的事件</param>
        public static void MessageYesNoAction(this string messageBoxText, Action yes = null, Action no = null)
        {
            // The box uses Yes/No buttons with the Question icon; any result other than Yes runs
            // the no action, and a null action is skipped.
            if (_MessageShow(messageBoxText, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                if (yes != null) yes();
            }
            else
            {
                if (no != null) no();
            }
        }

        /// <summary>
        /// 弹框点击【是】【否】【取消】后执行对应的操作
        /// </summary>
        /// <param name="messageBoxText">信息文本内容</param>
        /// <param name="yes">yes Action，弹框点击确定后真正执行的事件</param>
        /// <param name="no">no Action，非必须操作的事件</param>
        /// <param name="cancel">cancel Action，取消事件</param>
        public static void MessageYesNoCancelAction(this string messageBoxText, Action yes = null, Action no = null, Action cancel = null)
        {
            // The box gets Yes, No and Cancel buttons; Yes and No each run their action, and every
            // other result falls to cancel.
            MessageBoxResult messageBoxResult = _MessageShow(messageBoxText, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (messageBoxResult == MessageBoxResult.Yes)
            {
                if (yes != null) yes();
            }
            else if (messageBoxResult == MessageBoxResult.No)
            {
                if (no != null) no();
            }
            else
            {
                if (cancel != null) cancel();
            }
        }

        /// <summary>
        /// 如果条件为true，弹框确定执行指定的操作
        /// </summary>
        /// <param name="condition">条件值</param>
        /// <param name="messageBoxText">信息文本内容</param>
        /// <param name="yes">yes Action，弹框点击确定后真正执行的事件</param>
        /// <param name="no">no Action，非必须操作的事件</param>
        /// <param name="icon">图标类型</param>
        public static void MessageTrueFalseAction(this bool condition, string messageBoxText, Action yes = null, Action no = null, MessageBoxImage icon = MessageBoxImage.Asterisk)
        {
            // The dialog result is not read here: the box is shown, and once it returns the action
            // is chosen by condition alone. With the default Asterisk icon the box has only an OK
            // button.
            _MessageShow(messageBoxText, icon);
            // MessageIfTrueDoFalseAction passes yes as null, so a true condition only shows the
            // message. MessageIfFalseDoTrueAction passes no as null, so a false condition only
            // shows it. Example: condition false with a no action runs that action after OK is
            // clicked.
            if (condition)
            {
                if (yes != null) yes();
            }
            else
            {
                if (no != null) no();
            }
        }
        
        /// <summary>
        /// 消息弹框
        /// </summary>
        /// <param name="message">信息</param>
        /// <param name="icon">图标</param>
        /// <returns></returns>
        private static MessageBoxResult _MessageShow(string message, MessageBoxImage icon = MessageBoxImage.Question)
        {
            // MessageBoxImage.Information and Error share their values with Asterisk and Hand, so
            // they land in those cases, while Warning, Exclamation and None fall to the default.
            switch (icon)
            {
                case MessageBoxImage.Question: return _MessageShow(message, MessageBoxButton.YesNo, MessageBoxImage.Question);
                case MessageBoxImage.Asterisk: return _MessageShow(message, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                case MessageBoxImage.Hand: return _MessageShow(message, MessageBoxButton.OK, MessageBoxImage.Hand);
                // Unmatched icons are replaced by None, so the box shows no icon and, in the next
                // overload, an empty caption.
                default: return _MessageShow(message, MessageBoxButton.OK, MessageBoxImage.None);
            }
        }

        /// <summary>
        /// 消息弹框
        /// </summary>
        /// <param name="message">信息</param>
        /// <param name="button">按钮</param>
        /// <param name="icon">图标</param>
        /// <returns></returns>
        private static MessageBoxResult _MessageShow(string message, MessageBoxButton button, MessageBoxImage icon)
        {
            // The caption depends only on the icon, and the requested buttons are kept except in
            // the default case.
            string caption="";
            var btn =  button; 
            switch (icon)
            {
                // The caption texts mean operation confirmation, message notice and error notice,
                // matching Question, Asterisk and Hand.
                case MessageBoxImage.Question: caption = "操作确认";break;
                case MessageBoxImage.Asterisk: caption = "消息提示";break;
                case MessageBoxImage.Hand: caption = "错误提示"; break;
                // An unrecognized icon forces an OK button, so a YesNoCancel request with such an
                // icon becomes OK-only, though the icon itself is still passed to the box.
                default: caption = "";btn=  MessageBoxButton.OK; break;
            }
            // The result is returned so the public wrappers can branch on Yes, No or Cancel.
            return   DXMessageBox.Show(message, caption, btn, icon);
        }
    }
}
