// Stand-in for the MX controller device services: the caller registers the devices and
// each device's hardware description; nothing is asked of a real controller.
using System.Collections.Generic;

namespace SI.ControllerMode.XxController
{
    /// <summary>
    /// MX设备信息
    /// </summary>
    public class XxDeviceInfo
    {
        public string Ip { get; set; }
    }

    /// <summary>
    /// MX设备信息管理
    /// </summary>
    public class XxDeviceInfoManagerService
    {
        /// <summary>
        /// 已登记的设备
        /// </summary>
        public List<XxDeviceInfo> DeviceInfoList { get; } = new List<XxDeviceInfo>();
    }

    /// <summary>
    /// MX设备能力
    /// </summary>
    public class XxControllerCapability
    {
        /// <summary>
        /// 是否支持控件打屏
        /// </summary>
        public bool SmartHWScreen { get; set; }
    }

    /// <summary>
    /// MX设备硬件描述
    /// </summary>
    public class XxControllerHw
    {
        public XxControllerCapability Capability { get; set; }
    }

    /// <summary>
    /// MX设备硬件查询
    /// </summary>
    public class XxControllerHwController
    {
        /// <summary>
        /// 已登记的设备硬件描述
        /// </summary>
        public Dictionary<XxDeviceInfo, XxControllerHw> HwList { get; } = new Dictionary<XxDeviceInfo, XxControllerHw>();

        /// <summary>
        /// 获取设备的硬件描述，未登记返回null
        /// </summary>
        public XxControllerHw GetHw(XxDeviceInfo device)
        {
            return HwList.TryGetValue(device, out var hw) ? hw : null;
        }
    }
}
