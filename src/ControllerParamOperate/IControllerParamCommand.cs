using System.Collections.Generic;
using Common.SmartSetting.CommonData;
using Common.SmartSetting.Enum;
using ProtocalLibComomon;
using SI.ControllerMode.Equipment;

namespace ControllerParamOperate
{
    /// <summary>
    /// 控制器参数操作接口
    /// </summary>
    public interface IControllerParamCommand
    {
        /// <summary>
        /// 进入智能设置模式
        /// </summary>
        PackageResult EnterSmartMode(List<AbstractEquipment> listEquip = null);

        /// <summary>
        /// 退出智能设置模式
        /// </summary>
        PackageResult ExitSmartMode(List<AbstractEquipment> listEquip = null);

        /// <summary>
        /// 设置DVI显示黑屏
        /// </summary>
        bool SetDVIHitScreenDisplay(AutoSetStepType autoStepType, HitScreenParam hitScreenParam);

        /// <summary>
        /// 设置CBB芯片点亮像素点
        /// </summary>
        bool SetCbbHitScreenDisplay(AutoSetStepType autoStepType, HitScreenParam hitScreenParam);

        /// <summary>
        /// 增加点亮的点个数
        /// </summary>
        void AddLightPoint(int count = 1);

        /// <summary>
        /// 取消DVI黑屏显示
        /// </summary>
        bool ExitDVIHitScreenDisplay(AutoSetStepType autoStepType);

        /// <summary>
        /// 清除点亮的点
        /// </summary>
        void ClearAllLightPoint();

        /// <summary>
        /// 删除点亮的点个数
        /// </summary>
        void RemoveLightPoint(int count = 1);

        /// <summary>
        /// 设置智能设置工作模式
        /// </summary>
        PackageResult SetControlSmartMode(ControlWorkMode mode, List<AbstractEquipment> listEquip = null);

        /// <summary>
        /// 切换机种前保存点亮点个数
        /// </summary>
        void RememberTotalPointBeforeCutMode();

        /// <summary>
        /// 是否打屏
        /// </summary>
        bool IsHitScreenDisplay();
    }
}
