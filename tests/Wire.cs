using CommonLang.IO;

namespace SolleDex.Tests
{
    /// <summary>
    /// Writes and reads values through the stand-in's streams.
    /// </summary>
    static class Wire
    {
        public static byte[] Bytes(IExternalizable value)
        {
            var mem = new MemoryStream();
            value.WriteExternal(new OutputStream(mem));
            return mem.ToArray();
        }

        /// <summary>
        /// Reads a new T from the bytes, checking that reading uses up all of them.
        /// </summary>
        public static T Read<T>(byte[] bytes) where T : IExternalizable, new()
        {
            var mem = new MemoryStream(bytes);
            T value = new T();
            value.ReadExternal(new InputStream(mem));
            Assert.Equal(bytes.Length, mem.Position);
            return value;
        }

        /// <summary>
        /// Reads the value back into a new instance of its own type, and checks that reading used
        /// up all the bytes and that the copy writes the same bytes.
        /// </summary>
        public static T RoundTrip<T>(T value) where T : IExternalizable
        {
            byte[] bytes = Bytes(value);
            var mem = new MemoryStream(bytes);
            T copy = (T)Activator.CreateInstance(value.GetType());
            copy.ReadExternal(new InputStream(mem));
            Assert.Equal(bytes.Length, mem.Position);
            Assert.Equal(bytes, Bytes(copy));
            return copy;
        }
    }
}
