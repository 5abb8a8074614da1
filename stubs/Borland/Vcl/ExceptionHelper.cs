// Stand-in for Borland.Vcl's ExceptionHelper: builds an exception of a given class with a formatted message.
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
    public static class ExceptionHelper
    {
        static Exception New(TClass ExceptClass, string Msg)
        {
            Type T = ExceptClass == null ? typeof(Exception) : ExceptClass.InstanceType;
            return (Exception)Activator.CreateInstance(T, Msg);
        }

        public static Exception CreateFmt(TClass ExceptClass, string Msg, object[] Args)
        {
            return New(ExceptClass, Borland.Vcl.Units.SysUtils.Format(Msg, Args));
        }

        public static Exception CreateFmt(RuntimeTypeHandle ExceptClass, string Msg, object[] Args)
        {
            return CreateFmt(new TClass(ExceptClass), Msg, Args);
        }

        public static Exception CreateHelp(TClass ExceptClass, string Msg, int AHelpContext)
        {
            Exception E = New(ExceptClass, Msg);
            E.HelpLink = AHelpContext.ToString();
            return E;
        }

        public static Exception CreateFmtHelp(TClass ExceptClass, string Msg, object[] Args, int AHelpContext)
        {
            return CreateHelp(ExceptClass, Borland.Vcl.Units.SysUtils.Format(Msg, Args), AHelpContext);
        }

        public static Exception CreateRes(TClass ExceptClass, string Msg)
        {
            return New(ExceptClass, Msg);
        }

        public static Exception CreateResFmt(TClass ExceptClass, string Msg, object[] Args)
        {
            return CreateFmt(ExceptClass, Msg, Args);
        }
    }
}
