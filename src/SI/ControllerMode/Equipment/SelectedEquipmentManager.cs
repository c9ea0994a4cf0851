using System.Collections.Generic;

namespace SI.ControllerMode.Equipment
{
    /// <summary>
    /// 选中设备管理
    /// </summary>
    public class SelectedEquipmentManager
    {
        /// <summary>
        /// 选中设备的连接方式
        /// </summary>
        public EquipmentConnectionMode SelectedEquipmentConnectionMode { get; set; }
        /// <summary>
        /// 选中的设备
        /// </summary>
        public List<AbstractEquipment> SelectedEquipmentList { get; } = new List<AbstractEquipment>();
    }
}
