// Stand-in for the scan-board parameter library: its Accessor is the scan-board device
// stand-in, and Param sends the smart-setting register commands through that same device.
using ProtocalLibComomon;
using SI.ControllerNetworkLayer;
using Singleton;
using ThirdGenProtocolLib;

namespace ScanBoardAccessor
{
    /// <summary>
    /// 扫描板参数发送
    /// </summary>
    public class SendScanBoardParameters
    {
        /// <summary>
        /// 获得实例
        /// </summary>
        public static SendScanBoardParameters Instance => NormalSingleton<SendScanBoardParameters>.Instance;

        /// <summary>
        /// 数据访问（扫描板设备替身）
        /// </summary>
        public IDataAccessor Accessor { get; } = new ScanBoardDevice();

        /// <summary>
        /// 智能设置参数命令
        /// </summary>
        public SmartParam Param { get; }

        public SendScanBoardParameters()
        {
            Param = new SmartParam(Accessor);
        }
    }

    /// <summary>
    /// 智能设置参数命令
    /// </summary>
    public class SmartParam
    {
        /// <summary>
        /// 打点命令的地址：真实地址属于扫描板协议，替身以0标记
        /// </summary>
        public const uint SmartDrawPointAddress = 0;

        private readonly IDataAccessor _accessor;

        public SmartParam(IDataAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// 向寄存器地址写智能设置数据
        /// </summary>
        public PackageResult SendSmartColorEn(byte[] data, uint address)
        {
            return _accessor.SendDataNew(new PackageRequestV3 { DataThree = data, ScanboardAddr = address }, true, null, false, 3000, false, 1);
        }

        /// <summary>
        /// 下发打点个数
        /// </summary>
        public PackageResult SendSmartDrawPoint(byte[] data)
        {
            return SendSmartColorEn(data, SmartDrawPointAddress);
        }
    }
}
