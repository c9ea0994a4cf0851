using System.Collections.Generic;
using ProtocalLibComomon;
using SI.ControllerMode.Equipment;

namespace SI.ControllerNetworkLayer
{
    /// <summary>
    /// 数据访问接口
    /// </summary>
    public interface IDataAccessor
    {
        /// <summary>
        /// 发送包
        /// </summary>
        /// <param name="package">包</param>
        /// <param name="needResponse">是否等待回包</param>
        /// <param name="listEquipment">返回的结果，作为参数传入</param>
        /// <param name="isBroadcast">是否为广播</param>
        /// <param name="clientTimeout">总超时时间(-1:表示不启用总超时)</param>
        /// <param name="isAsync">是否异步发送</param>
        /// <param name="deviceType">1：代表发送给HostBoard</param>
        /// <returns></returns>
        PackageResult SendDataNew(IPackage package, bool needResponse, List<AbstractEquipment> listEquipment, bool isBroadcast, int clientTimeout, bool isAsync, byte deviceType);
    }
}
