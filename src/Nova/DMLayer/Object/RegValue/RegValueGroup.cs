namespace Nova.DMLayer.Object.RegValue
{
    /// <summary>
    /// 芯片寄存器值组
    /// </summary>
    public class RegValueGroup
    {
        /// <summary>
        /// 红
        /// </summary>
        public ushort Red { get; set; }
        /// <summary>
        /// 绿
        /// </summary>
        public ushort Green { get; set; }
        /// <summary>
        /// 蓝
        /// </summary>
        public ushort Blue { get; set; }
        /// <summary>
        /// 虚拟红
        /// </summary>
        public ushort VRed { get; set; }
    }
}
