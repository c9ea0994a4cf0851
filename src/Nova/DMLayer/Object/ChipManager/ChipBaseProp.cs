namespace Nova.DMLayer.Object.ChipManager
{
    /// <summary>
    /// 芯片基本属性
    /// </summary>
    public class ChipBaseProp
    {
        /// <summary>
        /// 芯片名称
        /// </summary>
        public string ChipType { get; set; }
        /// <summary>
        /// 是否支持CBB
        /// </summary>
        public bool SupportCbb { get; set; }
        /// <summary>
        /// 是否支持P615
        /// </summary>
        public bool SupportP615 { get; set; }
        /// <summary>
        /// 每个驱动最大芯片数
        /// </summary>
        public uint MaxChipCountPerDriver { get; set; }
        /// <summary>
        /// 每个驱动最小芯片数
        /// </summary>
        public int MinChipCountPerDriver { get; set; }
        /// <summary>
        /// 扫描长度
        /// </summary>
        public int ScanLength { get; set; }
        /// <summary>
        /// 芯片类型值
        /// </summary>
        public int ChipTypeValue { get; set; }
    }
}
