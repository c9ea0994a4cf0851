namespace SI.ControllerMode.Equipment
{
    /// <summary>
    /// 设备
    /// </summary>
    public class AbstractEquipment
    {
        /// <summary>
        /// IP地址
        /// </summary>
        public string IpAddress { get; set; }
    }
}
