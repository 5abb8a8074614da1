// Stand-in for Borland.Vcl's window-message records (TMessage, TWMNoParams, TWMSize) and the MessageMethod attribute that binds a handler to a message number.
using System;

namespace Borland.Vcl
{
    public class TMessage
    {
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
        public IntPtr Result;
    }

    public class TWMNoParams : TMessage { }

    public class TWMSize : TMessage
    {
        public int SizeType;
        public short Width;
        public short Height;
    }
}

namespace Borland.Delphi
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MessageMethodAttribute : Attribute
    {
        public readonly int Message;
        public MessageMethodAttribute(int AMessage) { Message = AMessage; }
    }
}
