namespace Common.SmartSetting.Enum
{
    /// <summary>
    /// 智能设置工作模式（写入0x02000040）
    /// </summary>
    public enum ControlWorkMode : byte
    {
        /// <summary>
        /// 退出测试模式
        /// </summary>
        NormalMode = 0x00,
        /// <summary>
        /// 测试模式
        /// </summary>
        TestMode = 0x01,
    }
}
