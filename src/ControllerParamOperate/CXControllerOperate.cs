/*
 * Drives the smart-setting test display for card-mode connections, either by writing byte blocks
 * to the scan board through SendScanBoardParameters or by showing a BlankScreen window. Most
 * display methods first check whether the selected chip type supports Cbb or P615 scanning with
 * the matching function flag switched on; if so they take the board path, otherwise they work on
 * the window. The board path keeps a running count of lit points in totalPointDraw, which
 * AddLightPoint and RemoveLightPoint change and ClearAllLightPoint, ExitDVIHitScreenDisplay and
 * the SetFinished step reset to zero. On the window path SetDVIHitScreenDisplay has to create the
 * window first, because the point methods do nothing while _hitScreenForm is null.
 */
using System.Collections.Generic;
using ProtocalLibComomon;
using SI.ControllerMode.Equipment;
using Nova.DMLayer.Object.RegValue;
using Nova.DMLayer.Object.ChipManager;
using ScanBoardAccessor;
using Nova.DMLayer.Common;
using Nova.DMLayer.Object;
using Common.Controls;
using System.Windows;
using Common.SmartSetting.Enum;
using Common.SmartSetting.Model;
using Common.SmartSetting.CommonData;
using SI.ControllerMode;
using Common.Params;

namespace ControllerParamOperate
{
    /// <summary>
    /// 卡模式控制器参数操作类
    /// </summary>
    public class CXControllerOperate : Nova.SampleFrameWork.Common.AbstractService<CXControllerOperate>, IControllerParamCommand
    {
        /// <summary>
        /// 黑屏界面
        /// </summary>
        BlankScreen _hitScreenForm;
        /// <summary>
        /// 点亮屏体个数
        /// </summary>
        int totalPointDraw = 0;

        #region 智能设置
        /// <summary>
        /// 进入智能设置模式
        /// </summary>
        /// <param name="listEquip"></param>
        /// <returns></returns>
        public PackageResult EnterSmartMode(List<AbstractEquipment> listEquip = null)
        {
            // Returns Success without sending anything to the listed equipment.
            return PackageResult.Success;
        }

        /// <summary>
        /// 退出智能设置模式工作模式
        /// </summary>
        /// <param name="listEquip"></param>
        /// <returns></returns>
        public PackageResult ExitSmartMode(List<AbstractEquipment> listEquip = null)
        {
            // Like EnterSmartMode, this reports Success without any equipment write.
            return PackageResult.Success;
        }

        /// <summary>
        /// 是否精准测试屏幕
        /// </summary>
        bool _isScreenForm = false;
        /// <summary>
        /// 设置DVI显示黑屏
        /// </summary>
        /// <param name="autoStepType">智能设置类别</param>
        /// <param name="hitScreenParam">黑屏参数</param>
        /// <returns></returns>
        public bool SetDVIHitScreenDisplay(AutoSetStepType autoStepType, HitScreenParam hitScreenParam)
        {
            // A null parameter returns false before any window is created or any board write is
            // made.
            if (hitScreenParam == null)
            {
                return false;
            }

            // The chip type chosen for the next step decides the path: a chip with Cbb support and
            // the scan Cbb flag, or P615 support and the scan P615 flag, is drawn by the board
            // itself.
            var chipProp = ChipManager.Instance.GetChipBaseProp(SmartSettingConstValue.Instance.NextStepParamInstance.ChipType);
            if (chipProp != null
                && ((chipProp.SupportCbb && (ConstFunctionList.Instance.IsSupportScanCbb == true))
                || (chipProp.SupportP615 && ConstFunctionList.Instance.IsSupportScanP615 == true)))
            {
                // The window object assigned here is never shown; the pattern is produced by the
                // board writes in SetCbbHitScreenDisplay, whose result is returned directly.
                _hitScreenForm = new BlankScreen();
                return SetCbbHitScreenDisplay(autoStepType, hitScreenParam);
            }
            switch (autoStepType)
            {
                case AutoSetStepType.FoundLongestLine:
                case AutoSetStepType.AdjaceScan:
                case AutoSetStepType.DetermineLoadComp:
                case AutoSetStepType.DetermineLoadCompByCoordinate:
                    // Each of these four steps assigns a fresh window, placed at the screen's
                    // top-left corner and kept above other windows.
                    _hitScreenForm = new BlankScreen();

                    _hitScreenForm.Left = 0;
                    _hitScreenForm.Top = 0;
                    _hitScreenForm.Topmost = true;

                    // The background and middle areas take their sizes and colours from
                    // hitScreenParam.
                    _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth, hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight,
                                                 hitScreenParam.BackColor, hitScreenParam.MidColor);
                    // Set before Show so IsHitScreenDisplay already reports true for this window.
                    _isScreenForm = true;
                    _hitScreenForm.Show();
                    break;
                case AutoSetStepType.PictureDectection:
                    // A window left open by ExitDVIHitScreenDisplay, which does not close it for
                    // this step, is reused here instead of being replaced.
                    if (_hitScreenForm == null)
                    {
                        _hitScreenForm = new BlankScreen();
                    }
                    _hitScreenForm.Left = 0;
                    _hitScreenForm.Top = 0;
                    _hitScreenForm.Topmost = true;
                    _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth, hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight,
                                                  hitScreenParam.BackColor, hitScreenParam.MidColor);
                    // The grid is cut using the middle height first and the middle width second,
                    // then one point is lit.
                    _hitScreenForm.GridSegmentation(hitScreenParam.MidHeight, hitScreenParam.MidWidth);
                    _hitScreenForm.AddLightPoint();
                    _isScreenForm = true;
                    _hitScreenForm.Show();
                    break;
                // Any other step shows nothing but still returns true.
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// 设置CBB芯片点亮像素点
        /// </summary>
        /// <param name="autoStepType"></param>
        /// <param name="hitScreenParam"></param>
        /// <returns></returns>
        public bool SetCbbHitScreenDisplay(AutoSetStepType autoStepType, HitScreenParam hitScreenParam)
        {
            if (hitScreenParam == null)
            {
                return false;
            }
            // ModuleGroup is shifted from 1-based to 0-based before it is sent, so group 1 goes
            // out as 0.
            int moduleGroup = SmartSettingConstValue.Instance.NextStepParamInstance.ModuleGroup - 1;

            // Only the first module's scan type is read, shifted down by one before the cast to
            // ModuleScanType.
            var moduleScanType = (Nova.DMLayer.Common.ModuleScanType)(CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].ScanType - 1);
            // Sent below as two bytes, low byte first, so only its low 16 bits reach the board;
            // 256 goes out as 0x00, 0x01.
            uint ioPointCountPerDriver = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam.PointCountPerDriver;

            switch (autoStepType)
            {
                case AutoSetStepType.FoundLongestLine:
                case AutoSetStepType.AdjaceScan:
                    // Each scan step writes a mode byte to ADDR_OEN7_EN first and then a five-byte
                    // block of scan type, point count and group to ADDR_11CHIP56810.
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0x21 }, (uint)CommonAddress.ADDR_OEN7_EN);
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[]
                    {
                        0x0a,
                        (byte)moduleScanType,
                        (byte)(ioPointCountPerDriver >> 0),
                        (byte)(ioPointCountPerDriver >> 8),
                        (byte)(moduleGroup),
                    }, (uint)CommonAddress.ADDR_11CHIP56810);
                    break;
                case AutoSetStepType.DetermineLoadComp:
                    var chipProp = ChipManager.Instance.GetChipBaseProp(SmartSettingConstValue.Instance.NextStepParamInstance.ChipType);

                    uint chipIndex = (uint)(chipProp.MaxChipCountPerDriver * moduleGroup + chipProp.MinChipCountPerDriver
                        + (ioPointCountPerDriver / 8 - SmartSettingConstValue.Instance.NextStepParamInstance.ChipNumPerColor) / chipProp.ScanLength) % chipProp.MaxChipCountPerDriver;
                    // Four single-byte writes go out in this order: the chip type value, the
                    // receiver card's RGB code and the first module's RGB code to ADDR_GEN4_EN,
                    // then the first module's parallel mode to ADDR_ONE_CHIP1_EN.
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { (byte)chipProp.ChipTypeValue }, (uint)CommonAddress.ADDR_GEN4_EN);
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam.DataRGBCode }, (uint)CommonAddress.ADDR_GEN4_EN);
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].DataRGBCode }, (uint)CommonAddress.ADDR_GEN4_EN);
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].ParallelMode }, (uint)CommonAddress.ADDR_ONE_CHIP1_EN);
                    break;
                case AutoSetStepType.DetermineLoadCompByCoordinate:
                    // Sends the same five-byte block as the scan steps, but the ADDR_OEN7_EN mode
                    // byte differs.
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0x71 }, (uint)CommonAddress.ADDR_OEN7_EN);
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[]
                    {
                        0x0a,
                        (byte)moduleScanType,
                        (byte)(ioPointCountPerDriver >> 0),
                        (byte)(ioPointCountPerDriver >> 8),
                        (byte)(moduleGroup),
                    }, (uint)CommonAddress.ADDR_11CHIP56810);
                    break;
                case AutoSetStepType.PictureDectection:
                    // Same writes as the coordinate step except that the scan-type byte in the
                    // block is sent as zero.
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0x71 }, (uint)CommonAddress.ADDR_OEN7_EN);
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[]
                    {
                        0x0a,
                        0x00,
                        (byte)(ioPointCountPerDriver >> 0),
                        (byte)(ioPointCountPerDriver >> 8),
                        (byte)(moduleGroup),
                    }, (uint)CommonAddress.ADDR_11CHIP56810);
                    break;
                case AutoSetStepType.SetFinished:
                    // The counter is reset and three zero bytes are sent, giving a column count of
                    // 0 and a remainder of 0 to the board.
                    totalPointDraw = 0;
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0x71 }, (uint)CommonAddress.ADDR_OEN7_EN);
                    SendScanBoardParameters.Instance.Param.SendSmartDrawPoint(new byte[3]);
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// RGB的颜色分布值转换为byte数组
        /// </summary>
        /// <param name="chipRegGroupList"></param>
        /// <returns></returns>
        public static byte[] ChipRegValuesToBytes(RegValueGroup[] chipRegGroupList)
        {
            // Null or empty input still yields a zeroed 1024-byte buffer, so the result always has
            // the same length.
            if ((chipRegGroupList == null) || (chipRegGroupList.Length==0))
            {
                return new byte[1024];
            }
            var bytes = new byte[1024];
            // Entry i fills bytes i*8 to i*8+7, so the buffer holds 128 entries; a 129th entry
            // indexes past the end and throws IndexOutOfRangeException.
            for (int i = 0; i < chipRegGroupList.Length; ++i)
            {
                // A null entry leaves its eight bytes at zero, and later entries keep their own
                // offsets.
                if (chipRegGroupList[i] == null)
                {
                    continue;
                }
                // Red, Green, Blue and VRed are each stored as their low 16 bits, low byte first;
                // a Red of 0x1234 becomes 0x34 then 0x12.
                bytes[i * sizeof(uint) * 2 + 0] = (byte)(chipRegGroupList[i].Red >> 0);
                bytes[i * sizeof(uint) * 2 + 1] = (byte)(chipRegGroupList[i].Red >> 8);
                bytes[i * sizeof(uint) * 2 + 2] = (byte)(chipRegGroupList[i].Green >> 0);
                bytes[i * sizeof(uint) * 2 + 3] = (byte)(chipRegGroupList[i].Green >> 8);
                bytes[i * sizeof(uint) * 2 + 4] = (byte)(chipRegGroupList[i].Blue >> 0);
                bytes[i * sizeof(uint) * 2 + 5] = (byte)(chipRegGroupList[i].Blue >> 8);
                bytes[i * sizeof(uint) * 2 + 6] = (byte)(chipRegGroupList[i].VRed >> 0);
                bytes[i * sizeof(uint) * 2 + 7] = (byte)(chipRegGroupList[i].VRed >> 8);
            }

            return bytes;
        }

        /// <summary>
        /// 增加点亮的点个数
        /// </summary>
        /// <param name="count"></param>
        public void AddLightPoint(int count = 1)
        {
            // Points per column is the chip count per colour times 16; a chip count of 4 gives 64.
            int totalPointPerCol = SmartSettingConstValue.Instance.NextStepParamInstance.ChipNumPerColor * 16;
            var chipProp = ChipManager.Instance.GetChipBaseProp(SmartSettingConstValue.Instance.NextStepParamInstance.ChipType);
            if (chipProp != null
                && ((chipProp.SupportCbb && (ConstFunctionList.Instance.IsSupportScanCbb == true))
                || (chipProp.SupportP615 && ConstFunctionList.Instance.IsSupportScanP615 == true)))
            {
                // The count accumulates across calls and is sent as whole columns plus a
                // remainder.
                totalPointDraw += count;
                // With 64 points per column, a total of 130 gives 2 full columns and a remainder
                // of 2, sent as 2, 2, 0.
                byte totalPointH = (byte)(totalPointDraw / totalPointPerCol);
                uint totalPointL = (uint)(totalPointDraw % totalPointPerCol);
                // An exact multiple is sent as the previous column filled rather than an empty
                // next one: a total of 128 sends 1, 64, 0 instead of 2, 0, 0.
                if (totalPointDraw >= totalPointPerCol && totalPointL == 0)
                {
                    SendScanBoardParameters.Instance.Param.SendSmartDrawPoint(new byte[]
                    {
                        (byte)(totalPointH-1),
                        (byte)(totalPointPerCol),
                        (byte)(totalPointPerCol>>8),
                    });
                    return;
                }
                SendScanBoardParameters.Instance.Param.SendSmartDrawPoint(new byte[]
                {
                        totalPointH,
                        (byte)(totalPointL),
                        (byte)(totalPointL>>8),
                });
                return;
            }
            // Window path: without a window nothing happens and the count is not tracked.
            if (_hitScreenForm != null)
            {
                _hitScreenForm.AddLightPoint(count);
            }
        }


        /// <summary>
        /// 取消DVI黑屏显示
        /// </summary>
        /// <param name="autoStepType">智能设置类别</param>
        /// <returns></returns>
        public bool ExitDVIHitScreenDisplay(AutoSetStepType autoStepType)
        {
            var chipProp = ChipManager.Instance.GetChipBaseProp(SmartSettingConstValue.Instance.NextStepParamInstance.ChipType);
            if (chipProp != null
                && ((chipProp.SupportCbb && (ConstFunctionList.Instance.IsSupportScanCbb == true))
                || (chipProp.SupportP615 && ConstFunctionList.Instance.IsSupportScanP615 == true)))
            {
                // Board path: the lit points are cleared by sending three zero bytes and the count
                // returns to zero; no window is touched.
                SendScanBoardParameters.Instance.Param.SendSmartDrawPoint(new byte[3]);
                totalPointDraw = 0;
                return true;
            }
            if (_hitScreenForm != null)
            {
                // For PictureDectection the window stays open so the next SetDVIHitScreenDisplay
                // can reuse it, yet the flag is cleared and IsHitScreenDisplay reports false.
                if (autoStepType != AutoSetStepType.PictureDectection)
                {
                    _hitScreenForm?.Close();
                }
                _isScreenForm = false;
            }
            return true;
        }

        /// <summary>
        /// 清除点亮的点
        /// </summary>
        public void ClearAllLightPoint()
        {
            var chipProp = ChipManager.Instance.GetChipBaseProp(SmartSettingConstValue.Instance.NextStepParamInstance.ChipType);
            if (chipProp != null
                && ((chipProp.SupportCbb && (ConstFunctionList.Instance.IsSupportScanCbb == true))
                || (chipProp.SupportP615 && ConstFunctionList.Instance.IsSupportScanP615 == true)))
            {
                // Same reset as ExitDVIHitScreenDisplay on the board path.
                SendScanBoardParameters.Instance.Param.SendSmartDrawPoint(new byte[3]);
                totalPointDraw = 0;
                return;
            }
            if (_hitScreenForm != null)
            {
                // Window path: nothing happens when no window exists.
                _hitScreenForm.DeletAllPoint();
            }
        }

        /// <summary>
        /// 删除点亮的点个数
        /// </summary>
        /// <param name="count"></param>
        public void RemoveLightPoint(int count = 1)
        {
            int totalPointPerCol = SmartSettingConstValue.Instance.NextStepParamInstance.ChipNumPerColor * 16;
            var chipProp = ChipManager.Instance.GetChipBaseProp(SmartSettingConstValue.Instance.NextStepParamInstance.ChipType);
            if (chipProp != null
                && ((chipProp.SupportCbb && (ConstFunctionList.Instance.IsSupportScanCbb == true))
                || (chipProp.SupportP615 && ConstFunctionList.Instance.IsSupportScanP615 == true)))
            {
                // The decrement happens only while the count is above zero, and the whole count is
                // subtracted at once.
                if (totalPointDraw > 0)
                {
                    totalPointDraw -= count;
                }
                // Encoded like AddLightPoint but without its exact-multiple adjustment, so a total
                // of 128 with 64 per column is sent as 2, 0, 0.
                byte totalPointH = (byte)(totalPointDraw / totalPointPerCol);
                uint totalPointL = (uint)(totalPointDraw % totalPointPerCol);
                SendScanBoardParameters.Instance.Param.SendSmartDrawPoint(new byte[]
                {
                        totalPointH,
                        (byte)(totalPointL),
                        (byte)(totalPointL>>8),
                });
                return;
            }
            if (_hitScreenForm != null)
            {
                // One point is removed per iteration, so a zero or negative count removes none.
                if (count > 0)
                {
                    for (int i = 0; i < count; ++i)
                    {
                        _hitScreenForm.DeletePonit();
                    }
                }
            }
        }

        /// <summary>
        /// 设置智能设置工作模式
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="listEquip"></param>
        /// <returns></returns>
        public PackageResult SetControlSmartMode(ControlWorkMode mode, List<AbstractEquipment> listEquip =null)
        {
            // Returns Success whatever mode is requested.
            return PackageResult.Success;
        }

        /// <summary>
        /// 切换机种前保存点亮点个数
        /// </summary>
        public void RememberTotalPointBeforeCutMode()
        {
        }

        /// <summary>
        /// Reflects only the window path; the board path never sets this flag, so it stays false
        /// there.
        /// </summary>
        public bool IsHitScreenDisplay() { return _isScreenForm; }

        #endregion
    }
}
