using Nova.DMLayer.Object.ReceivingCardManager;
using Singleton;

namespace Common.SmartSetting.CommonData
{
    /// <summary>
    /// 公共常量（由主程序填写）
    /// </summary>
    public class CommonConstValue
    {
        /// <summary>
        /// 获得实例
        /// </summary>
        public static CommonConstValue Instance => NormalSingleton<CommonConstValue>.Instance;

        /// <summary>
        /// 接收卡
        /// </summary>
        public ReceiverCard ReceiverCardInstance { get; } = new ReceiverCard();
    }
}
