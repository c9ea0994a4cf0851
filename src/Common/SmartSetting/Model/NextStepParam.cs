namespace Common.SmartSetting.Model
{
    /// <summary>
    /// 下一步智能设置参数
    /// </summary>
    public class NextStepParam
    {
        /// <summary>
        /// 芯片名称
        /// </summary>
        public string ChipType { get; set; }
        /// <summary>
        /// 模组数据组
        /// </summary>
        public int ModuleGroup { get; set; }
        /// <summary>
        /// 每种颜色的芯片个数
        /// </summary>
        public int ChipNumPerColor { get; set; }
    }
}
