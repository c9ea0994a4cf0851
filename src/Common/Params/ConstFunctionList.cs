using Singleton;

namespace Common.Params
{
    /// <summary>
    /// 功能开关
    /// </summary>
    public class ConstFunctionList
    {
        /// <summary>
        /// 获得实例
        /// </summary>
        public static ConstFunctionList Instance => NormalSingleton<ConstFunctionList>.Instance;

        /// <summary>
        /// 是否支持CBB扫描
        /// </summary>
        public bool? IsSupportScanCbb { get; set; }
        /// <summary>
        /// 是否支持P615扫描
        /// </summary>
        public bool? IsSupportScanP615 { get; set; }
    }
}
