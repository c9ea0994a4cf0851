/*
 * Holds the one process-wide choice of IControllerParamCommand implementation, picked from the
 * selected equipment's connection mode. The lazily created instance runs SetCommand in its
 * constructor, and SetCommand can be called again later to switch implementations when the
 * connection mode changes, after first closing any hit-screen display the previous implementation
 * still shows.
 */
using ControllerParamOperate;
using ProtocalLibComomon;
using SI.ControllerMode.Equipment;
using Singleton;

namespace ControllerParamOperate
{
    public class ContrllerParamOperCommon
    {
        /// <summary>
        /// 实例
        /// </summary>
        private static ContrllerParamOperCommon instance = null;
        /// <summary>
        /// 同步辅助
        /// </summary>
        private static readonly object syncRoot = new object();

        /// <summary>
        /// 获得实例
        /// </summary>
        public static ContrllerParamOperCommon Instance
        {
            get
            {
                // Double-checked locking: the second null test inside the lock stops two racing
                // threads from both creating an instance.
                if (null == instance)
                {
                    lock (syncRoot)
                    {
                        if (null == instance)
                        {
                            instance = new ContrllerParamOperCommon();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// 设置模式
        /// </summary>
        public IControllerParamCommand ControllerParamOper = null;
        private ContrllerParamOperCommon()
        {
            // The field is still null during construction, so the first implementation is always
            // chosen here.
            if (null == ControllerParamOper)
            {
                SetCommand();
            }
        }

        /// <summary>
        /// 设置参数操作
        /// </summary>
        public void SetCommand()
        {
            if (null != ControllerParamOper)
            {
                // Ends the old display with the SetFinished step; for CXControllerOperate that
                // step is not PictureDectection, so its window is closed.
                if (ControllerParamOper.IsHitScreenDisplay())
                {
                    ControllerParamOper.ExitDVIHitScreenDisplay(Common.SmartSetting.Enum.AutoSetStepType.SetFinished);
                }
            }
            var selectedEquipMode = NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentConnectionMode;
            switch (selectedEquipMode)
            {
                case SI.ControllerMode.EquipmentConnectionMode.CardByRj45:
                case SI.ControllerMode.EquipmentConnectionMode.CardByUsb2:
                    ControllerParamOper = new CXControllerOperate();
                    break;
                case SI.ControllerMode.EquipmentConnectionMode.HubByRj45:
                    ControllerParamOper = new MXControllerOperate();
                    break;
                case SI.ControllerMode.EquipmentConnectionMode.MarsHubByRj45:
                    ControllerParamOper = new MarsControllerOperate();
                    break;
                // An unrecognised mode keeps the previous implementation, or leaves null on the
                // first call.
                default:
                    break;
            }
        }
    }
}
