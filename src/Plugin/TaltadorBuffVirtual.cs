/*
 * Abstract disposable base that keeps two shared counters. Each construction adds one to both.
 * Dispose lowers the active count once per object, and the finalizer lowers the allocated count,
 * so that count tracks instances not yet finalized.
 */
using CommonLang.Concurrent;

namespace SolleDex.Plugin
{
    public abstract class TaltadorBuffVirtual : System.IDisposable
    {

        /// <summary>
        /// 对象被生成的总数量
        /// </summary>
        public static int AllocCount { get { return s_alloc_object_count.Value; } }
        private static AtomicInteger s_alloc_object_count = new AtomicInteger(0);
        
        /// <summary>
        /// 对象被使用，没有释放的数量
        /// </summary> 
        public static int ActiveCount { get { return s_active_object_count.Value; } }
        private static AtomicInteger s_active_object_count = new AtomicInteger(0);
        
        private bool mDisposed = false;

        
        public TaltadorBuffVirtual()
        {
            s_alloc_object_count++;
            s_active_object_count++;
        }

        ~TaltadorBuffVirtual()
        {
            s_alloc_object_count--;
        }

        public void Dispose()
        {
            // Guard so repeated Dispose calls run OnDispose and the decrement only once.
            if (mDisposed)
                return;

            mDisposed = true;


            OnDispose();

            s_active_object_count--;

        }

        protected virtual void OnDispose()
        {

        }


    }
}
