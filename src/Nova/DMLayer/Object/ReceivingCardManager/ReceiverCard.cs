using Nova.DMLayer.Object.RegValue;

namespace Nova.DMLayer.Object.ReceivingCardManager
{
    /// <summary>
    /// 接收卡
    /// </summary>
    public class ReceiverCard
    {
        /// <summary>
        /// 接收卡常量数据
        /// </summary>
        public ReceiverCardConstData ConstData { get; } = new ReceiverCardConstData();
    }

    /// <summary>
    /// 接收卡常量数据
    /// </summary>
    public class ReceiverCardConstData
    {
        /// <summary>
        /// 箱体结构
        /// </summary>
        public CabinetConstructionInfo CabinetConstructionInfo { get; } = new CabinetConstructionInfo();
        /// <summary>
        /// 能力参数
        /// </summary>
        public CapabilityParam CapabilityParam { get; } = new CapabilityParam();
        /// <summary>
        /// 芯片寄存器组
        /// </summary>
        public RegValueGroup[] ChipRegisterGroups { get; set; }
    }

    /// <summary>
    /// 箱体结构
    /// </summary>
    public class CabinetConstructionInfo
    {
        /// <summary>
        /// 模组信息
        /// </summary>
        public ModuleInfo[] ModuleInfos { get; set; }
    }

    /// <summary>
    /// 模组信息
    /// </summary>
    public class ModuleInfo
    {
        /// <summary>
        /// 扫描类型
        /// </summary>
        public int ScanType { get; set; }
        /// <summary>
        /// 数据RGB编码
        /// </summary>
        public byte DataRGBCode { get; set; }
        /// <summary>
        /// 并行模式
        /// </summary>
        public byte ParallelMode { get; set; }
    }

    /// <summary>
    /// 能力参数
    /// </summary>
    public class CapabilityParam
    {
        /// <summary>
        /// 每个驱动的点数
        /// </summary>
        public uint PointCountPerDriver { get; set; }
        /// <summary>
        /// 数据RGB编码
        /// </summary>
        public byte DataRGBCode { get; set; }
        /// <summary>
        /// 并行模式
        /// </summary>
        public byte ParallelMode { get; set; }
    }
}
