// Stand-in for the engine's small CommonLang helpers: collections, attributes, counters and the
// logger that the plug-in uses.
namespace CommonLang
{
    /// <summary>
    /// A dictionary whose Get gives the default value for a missing key.
    /// </summary>
    public class HashMap<K, V> : Dictionary<K, V>
    {
        public V Get(K key)
        {
            V value;
            TryGetValue(key, out value);
            return value;
        }
    }

    /// <summary>
    /// String keys and values.
    /// </summary>
    public class Properties : Dictionary<string, string>
    {
    }

    public static class CUtils
    {
        /// <summary>
        /// A new list of clones of each item; null stays null.
        /// </summary>
        public static List<T> CloneList<T>(List<T> list) where T : ICloneable
        {
            return list == null ? null : list.Select(item => (T)item.Clone()).ToList();
        }
    }
}

namespace CommonLang.Property
{
    public class DescAttribute : Attribute
    {
        public readonly string Desc;
        public readonly string Category;

        public DescAttribute(string desc) : this(desc, null)
        {
        }

        public DescAttribute(string desc, string category)
        {
            Desc = desc;
            Category = category;
        }
    }

    public class ExpandableAttribute : Attribute
    {
    }
}

namespace CommonLang.Concurrent
{
    /// <summary>
    /// An int that ++ and -- change atomically; both operators give back the same instance.
    /// </summary>
    public class AtomicInteger
    {
        private int mValue;

        public AtomicInteger(int value)
        {
            mValue = value;
        }

        public int Value { get { return Volatile.Read(ref mValue); } }

        public static AtomicInteger operator ++(AtomicInteger a)
        {
            Interlocked.Increment(ref a.mValue);
            return a;
        }

        public static AtomicInteger operator --(AtomicInteger a)
        {
            Interlocked.Decrement(ref a.mValue);
            return a;
        }
    }

    /// <summary>
    /// Progress value the editor hands along; the plug-in only passes it on.
    /// </summary>
    public class AtomicFloat
    {
    }
}

namespace CommonLang.Log
{
    public class Logger
    {
        public readonly string Name;

        public Logger(string name)
        {
            Name = name;
        }

        public void Error(string message)
        {
            Console.Error.WriteLine("[ERROR] " + Name + ": " + message);
        }
    }

    public static class LoggerFactory
    {
        public static Logger GetLogger(string name)
        {
            return new Logger(name);
        }
    }
}
