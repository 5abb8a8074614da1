// Stand-in for Borland.Vcl's TStream: Delphi's stream API over a System.IO.Stream.
using System;
using System.IO;

namespace Borland.Vcl
{
    public enum TSeekOrigin { soBeginning, soCurrent, soEnd }

    public class TStream : IDisposable
    {
        protected internal Stream FHandle;

        protected TStream() { }

        public TStream(Stream Handle) { FHandle = Handle; }

        public Stream Handle { get { return FHandle; } }

        /// <summary>The .NET stream under the Delphi stream (Delphi.NET code casts one to the other, or hands one on where the other is wanted).</summary>
        public static implicit operator Stream(TStream AStream) { return AStream == null ? null : AStream.FHandle; }

        public long Position
        {
            get { return FHandle.Position; }
            set { FHandle.Position = value; }
        }

        public long Size
        {
            get { return FHandle.Length; }
            set { FHandle.SetLength(value); }
        }

        public long Seek(long Offset, TSeekOrigin Origin)
        {
            return FHandle.Seek(Offset, Origin == TSeekOrigin.soBeginning ? SeekOrigin.Begin : Origin == TSeekOrigin.soCurrent ? SeekOrigin.Current : SeekOrigin.End);
        }

        public int Read(ref byte[] Buffer, int Count) { return Read(Buffer, Count); }

        public int Read(byte[] Buffer, int Count)
        {
            return Read(Buffer, 0, Count);
        }

        public int Read(byte[] Buffer, int Offset, int Count)
        {
            int Total = 0;
            while (Total < Count)
            {
                int N = FHandle.Read(Buffer, Offset + Total, Count - Total);
                if (N <= 0)
                    break;
                Total += N;
            }
            return Total;
        }

        /// <summary>Reads Count bytes (little-endian) into a value of a simple type.</summary>
        public int Read<T>(ref T Buffer, int Count) where T : struct
        {
            byte[] B = new byte[Math.Max(Count, 8)];
            int N = Read(B, Count);
            // A short read leaves Buffer untouched, whereas the VCL would already have written the
            // bytes it got into the variable. A Count below the type's size reads the missing high
            // bytes as zero rather than keeping the old ones: Count 2 into an int gives just the
            // low 16 bits.
            if (N == Count)
                Buffer = FromBytes<T>(B, Count);
            return N;
        }

        public void ReadBuffer(byte[] Buffer, int Count)
        {
            if (Count != 0 && Read(Buffer, Count) != Count)
                throw new EReadError("Stream read error");
        }

        public void ReadBuffer<T>(ref T Buffer, int Count) where T : struct
        {
            if (Count != 0 && Read(ref Buffer, Count) != Count)
                throw new EReadError("Stream read error");
        }

        public void ReadBuffer(ref byte Buffer)
        {
            ReadBuffer(ref Buffer, 1);
        }

        public int Write(byte[] Buffer, int Count)
        {
            return Write(Buffer, 0, Count);
        }

        public int Write(byte[] Buffer, int Offset, int Count)
        {
            FHandle.Write(Buffer, Offset, Count);
            return Count;
        }

        public void WriteBuffer(byte[] Buffer, int Count)
        {
            // Write always reports Count here, so no EWriteError comes from a short write as in
            // the VCL; failures surface as the .NET stream's own exceptions.
            if (Count != 0)
                Write(Buffer, Count);
        }

        /// <summary>Writes the first Count bytes (little-endian) of a value of a simple type.</summary>
        public void WriteBuffer<T>(T Buffer, int Count) where T : struct
        {
            byte[] B = ToBytes(Buffer);
            if (Count > B.Length)
                throw new EWriteError("Stream write error");
            Write(B, Count);
        }

        public long CopyFrom(TStream Source, long Count)
        {
            if (Count == 0)
            {
                Source.Position = 0;
                Count = Source.Size;
            }
            // One buffer of the whole Count, where the VCL copies through a bounded buffer in
            // chunks.
            byte[] Buf = new byte[Count];
            Source.ReadBuffer(Buf, (int)Count);
            WriteBuffer(Buf, (int)Count);
            return Count;
        }

        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            if (FHandle != null)
                FHandle.Dispose();
        }

        static byte[] ToBytes(object V)
        {
            if (V is byte) return new byte[] { (byte)V };
            if (V is sbyte) return new byte[] { (byte)(sbyte)V };
            if (V is bool) return new byte[] { (byte)((bool)V ? 1 : 0) };
            if (V is char) return BitConverter.GetBytes((char)V);
            if (V is short) return BitConverter.GetBytes((short)V);
            if (V is ushort) return BitConverter.GetBytes((ushort)V);
            if (V is int) return BitConverter.GetBytes((int)V);
            if (V is uint) return BitConverter.GetBytes((uint)V);
            if (V is long) return BitConverter.GetBytes((long)V);
            if (V is ulong) return BitConverter.GetBytes((ulong)V);
            if (V is float) return BitConverter.GetBytes((float)V);
            if (V is double) return BitConverter.GetBytes((double)V);
            if (V is Enum) return ToBytes(Convert.ChangeType(V, Enum.GetUnderlyingType(V.GetType())));
            // Only byte, bool, char, integer, floating-point and enum types convert. Any other
            // struct throws NotSupportedException, whereas the VCL's untyped buffer takes any
            // memory.
            throw new NotSupportedException(V.GetType().Name);
        }

        static T FromBytes<T>(byte[] B, int Count) where T : struct
        {
            Type Ty = typeof(T).IsEnum ? Enum.GetUnderlyingType(typeof(T)) : typeof(T);
            object V;
            if (Ty == typeof(byte)) V = B[0];
            else if (Ty == typeof(sbyte)) V = (sbyte)B[0];
            else if (Ty == typeof(bool)) V = B[0] != 0;
            else if (Ty == typeof(char)) V = Count == 1 ? (char)B[0] : BitConverter.ToChar(B, 0);
            else if (Ty == typeof(short)) V = BitConverter.ToInt16(B, 0);
            else if (Ty == typeof(ushort)) V = BitConverter.ToUInt16(B, 0);
            else if (Ty == typeof(int)) V = BitConverter.ToInt32(B, 0);
            else if (Ty == typeof(uint)) V = BitConverter.ToUInt32(B, 0);
            else if (Ty == typeof(long)) V = BitConverter.ToInt64(B, 0);
            else if (Ty == typeof(ulong)) V = BitConverter.ToUInt64(B, 0);
            else if (Ty == typeof(float)) V = BitConverter.ToSingle(B, 0);
            else if (Ty == typeof(double)) V = BitConverter.ToDouble(B, 0);
            else throw new NotSupportedException(typeof(T).Name);
            return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), V) : (T)V;
        }
    }

    public class EStreamError : Exception { public EStreamError(string Msg) : base(Msg) { } }
    public class EReadError : EStreamError { public EReadError(string Msg) : base(Msg) { } }
    public class EWriteError : EStreamError { public EWriteError(string Msg) : base(Msg) { } }
    public class EFOpenError : EStreamError { public EFOpenError(string Msg) : base(Msg) { } }
    public class EFCreateError : EStreamError { public EFCreateError(string Msg) : base(Msg) { } }
}
