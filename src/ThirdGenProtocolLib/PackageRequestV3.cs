using ProtocalLibComomon;

namespace ThirdGenProtocolLib
{
    /// <summary>
    /// 第三代协议请求包
    /// </summary>
    public class PackageRequestV3 : IPackage
    {
        /// <summary>
        /// 数据域
        /// </summary>
        public byte[] DataThree { get; set; }
        /// <summary>
        /// 目的标志（地址）
        /// </summary>
        public uint ScanboardAddr { get; set; }
        /// <summary>
        /// 发送后HostBoard等待回包的超时时间
        /// </summary>
        public int Timeout { get; set; }
        /// <summary>
        /// 发送前延时时间
        /// </summary>
        public int SleepTime { get; set; }
        /// <summary>
        /// 扫描板索引（-1代表广播）
        /// </summary>
        public int ScanBoardIndex { get; set; }
        /// <summary>
        /// 发送后的延时时间
        /// </summary>
        public int AfterTimeout { get; set; }
    }
}
