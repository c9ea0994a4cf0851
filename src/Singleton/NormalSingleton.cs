/*
 * Lazily builds one shared instance per closed type T with its parameterless constructor.
 * Double-checked locking lets concurrent first readers all get the same object.
 */
namespace Singleton
{
    /// <summary>
    /// 普通单例：每个类型一个延迟创建的实例
    /// </summary>
    /// <typeparam name="T">单例类型</typeparam>
    public static class NormalSingleton<T> where T : class, new()
    {
        /// <summary>
        /// 实例
        /// </summary>
        private static T instance = null;
        /// <summary>
        /// 同步辅助
        /// </summary>
        private static readonly object syncRoot = new object();

        /// <summary>
        /// 获得实例
        /// </summary>
        public static T Instance
        {
            get
            {
                if (null == instance)
                {
                    lock (syncRoot)
                    {
                        // Re-checking inside the lock stops a thread that waited there from
                        // creating a second instance after another thread already set one.
                        if (null == instance)
                        {
                            instance = new T();
                        }
                    }
                }

                return instance;
            }
        }
    }
}
