namespace Nova.DMLayer.Common
{
    /// <summary>
    /// 扫描板寄存器地址
    /// </summary>
    public enum CommonAddress : uint
    {
        /// <summary>
        /// 亮色设置状态（0x21/0x71）
        /// </summary>
        ADDR_OEN7_EN = 0x02000104,
        /// <summary>
        /// 扫描类型与点数（0x0a, 扫描类型, 点数低, 点数高, 数据组）
        /// </summary>
        ADDR_11CHIP56810 = 0x02000188,
        /// <summary>
        /// 数据RGB编码
        /// </summary>
        ADDR_GEN4_EN = 0x020008B8,
        /// <summary>
        /// 并行模式
        /// </summary>
        ADDR_ONE_CHIP1_EN = 0x020008B9,
    }
}
