// Stand-in for the engine's CommonLang.IO: the binary streams that messages and data are written
// through. Little-endian; a null string, list or externalizable reads back as null.
using System.Text;

namespace CommonLang.IO
{
    public interface IExternalizable
    {
        void WriteExternal(IOutputStream output);
        void ReadExternal(IInputStream input);
    }

    public interface IOutputStream
    {
        void PutBool(bool value);
        void PutU8(byte value);
        void PutS32(int value);
        void PutU32(uint value);
        void PutS64(long value);
        void PutU64(ulong value);
        void PutF32(float value);
        void PutUTF(string value);
        void PutEnum8<T>(T value) where T : struct, Enum;
        void PutEnum32<T>(T value) where T : struct, Enum;
        void PutExt(IExternalizable value);
        void PutList<T>(List<T> list, Action<T> put);
        void PutExtList<T>(List<T> list) where T : IExternalizable;
    }

    public interface IInputStream
    {
        bool GetBool();
        byte GetU8();
        int GetS32();
        uint GetU32();
        long GetS64();
        ulong GetU64();
        float GetF32();
        string GetUTF();
        T GetEnum8<T>() where T : struct, Enum;
        T GetEnum32<T>() where T : struct, Enum;
        T GetExt<T>() where T : IExternalizable, new();
        List<T> GetList<T>(Func<T> get);
        List<T> GetExtList<T>() where T : IExternalizable, new();
        List<string> GetUTFList();
    }

    /// <summary>
    /// Writes values to a stream. Strings and lists carry their length first, -1 for null;
    /// externalizables carry a presence flag first.
    /// </summary>
    public class OutputStream : IOutputStream
    {
        private readonly BinaryWriter mWriter;

        public OutputStream(Stream stream)
        {
            mWriter = new BinaryWriter(stream, Encoding.UTF8, true);
        }

        public void PutBool(bool value) { mWriter.Write(value); }
        public void PutU8(byte value) { mWriter.Write(value); }
        public void PutS32(int value) { mWriter.Write(value); }
        public void PutU32(uint value) { mWriter.Write(value); }
        public void PutS64(long value) { mWriter.Write(value); }
        public void PutU64(ulong value) { mWriter.Write(value); }
        public void PutF32(float value) { mWriter.Write(value); }

        public void PutUTF(string value)
        {
            if (value == null)
            {
                PutS32(-1);
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            PutS32(bytes.Length);
            mWriter.Write(bytes);
        }

        public void PutEnum8<T>(T value) where T : struct, Enum { PutU8((byte)Convert.ToInt64(value)); }
        public void PutEnum32<T>(T value) where T : struct, Enum { PutS32((int)Convert.ToInt64(value)); }

        public void PutExt(IExternalizable value)
        {
            PutBool(value != null);
            if (value != null)
                value.WriteExternal(this);
        }

        public void PutList<T>(List<T> list, Action<T> put)
        {
            if (list == null)
            {
                PutS32(-1);
                return;
            }
            PutS32(list.Count);
            foreach (T item in list)
                put(item);
        }

        public void PutExtList<T>(List<T> list) where T : IExternalizable
        {
            PutList(list, item => PutExt(item));
        }
    }

    /// <summary>
    /// Reads what OutputStream wrote, in the same layout.
    /// </summary>
    public class InputStream : IInputStream
    {
        private readonly BinaryReader mReader;

        public InputStream(Stream stream)
        {
            mReader = new BinaryReader(stream, Encoding.UTF8, true);
        }

        public bool GetBool() { return mReader.ReadBoolean(); }
        public byte GetU8() { return mReader.ReadByte(); }
        public int GetS32() { return mReader.ReadInt32(); }
        public uint GetU32() { return mReader.ReadUInt32(); }
        public long GetS64() { return mReader.ReadInt64(); }
        public ulong GetU64() { return mReader.ReadUInt64(); }
        public float GetF32() { return mReader.ReadSingle(); }

        public string GetUTF()
        {
            int len = GetS32();
            return len < 0 ? null : Encoding.UTF8.GetString(mReader.ReadBytes(len));
        }

        public T GetEnum8<T>() where T : struct, Enum { return (T)Enum.ToObject(typeof(T), GetU8()); }
        public T GetEnum32<T>() where T : struct, Enum { return (T)Enum.ToObject(typeof(T), GetS32()); }

        public T GetExt<T>() where T : IExternalizable, new()
        {
            if (!GetBool())
                return default(T);
            T value = new T();
            value.ReadExternal(this);
            return value;
        }

        public List<T> GetList<T>(Func<T> get)
        {
            int count = GetS32();
            if (count < 0)
                return null;
            List<T> list = new List<T>(count);
            for (int i = 0; i < count; i++)
                list.Add(get());
            return list;
        }

        public List<T> GetExtList<T>() where T : IExternalizable, new() { return GetList(GetExt<T>); }
        public List<string> GetUTFList() { return GetList(GetUTF); }
    }
}

namespace CommonLang.IO.Attribute
{
    [AttributeUsage(AttributeTargets.Class)]
    public class MessageTypeAttribute : System.Attribute
    {
        public readonly int MessageType;

        public MessageTypeAttribute(int type)
        {
            MessageType = type;
        }
    }
}
