/*
 * Connection modes; the example parses its first argument into one.
 */
namespace SI.ControllerMode
{
    /// <summary>
    /// 设备连接方式
    /// </summary>
    public enum EquipmentConnectionMode
    {
        CardByRj45,
        CardByUsb2,
        HubByRj45,
        MarsHubByRj45,
    }
}
