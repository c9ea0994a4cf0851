using Common.SmartSetting.Model;
using Singleton;

namespace Common.SmartSetting.CommonData
{
    /// <summary>
    /// 智能设置常量
    /// </summary>
    public class SmartSettingConstValue
    {
        /// <summary>
        /// 获得实例
        /// </summary>
        public static SmartSettingConstValue Instance => NormalSingleton<SmartSettingConstValue>.Instance;

        /// <summary>
        /// 下一步参数
        /// </summary>
        public NextStepParam NextStepParamInstance { get; } = new NextStepParam();
    }
}
