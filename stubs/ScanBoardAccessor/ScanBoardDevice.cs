// Stand-in for the scan boards behind the host board (a device): it keeps every package
// that reaches it, in order, and answers Success. It does not rebuild the board's protocol.
using System.Collections.Generic;
using ProtocalLibComomon;
using SI.ControllerMode.Equipment;
using SI.ControllerNetworkLayer;
using ThirdGenProtocolLib;

namespace ScanBoardAccessor
{
    /// <summary>
    /// 扫描板设备替身
    /// </summary>
    public class ScanBoardDevice : IDataAccessor
    {
        /// <summary>
        /// 已到达设备的包（地址与数据域），按到达顺序
        /// </summary>
        public List<PackageRequestV3> ReceivedPackages { get; } = new List<PackageRequestV3>();

        public PackageResult SendDataNew(IPackage package, bool needResponse, List<AbstractEquipment> listEquipment, bool isBroadcast, int clientTimeout, bool isAsync, byte deviceType)
        {
            ReceivedPackages.Add((PackageRequestV3)package);
            return PackageResult.Success;
        }
    }
}
