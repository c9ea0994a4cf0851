/*
 * Switches a controller in and out of smart mode and drives the full-screen test pattern used by
 * the automatic setup steps. Mode commands are built by GetPackage as PackageRequestV3 packets
 * aimed at numeric addresses and sent through SendPackage to the accessor taken from
 * SendScanBoardParameters. The pattern methods share one BlankScreen field and a flag:
 * SetDVIHitScreenDisplay or its CBB variant opens or reuses the window, the light-point methods
 * edit it, and ExitDVIHitScreenDisplay closes it. When the selected chip supports CBB, register
 * values are written through SendSmartColorEn before the window appears, and ChipRegValuesToBytes
 * packs chip register groups for one of those writes.
 */
using System.Collections.Generic;
using System.Windows;
using Common.Controls;
using Common.Log;
using Common.SmartSetting;
using Common.SmartSetting.CommonData;
using Common.SmartSetting.Enum;
using Nova.DMLayer.Common;
using Nova.DMLayer.Object;
using Nova.DMLayer.Object.ChipManager;
using Nova.DMLayer.Object.ReceivingCardManager;
using Nova.DMLayer.Object.RegValue;
using Nova.SampleFrameWork.Common;
using ProtocalLibComomon;
using ScanBoardAccessor;
using SI.ControllerMode.Equipment;
using SI.ControllerNetworkLayer;
using Singleton;
using ThirdGenProtocolLib;

namespace ControllerParamOperate
{
    public class MarsControllerOperate : AbstractService<MarsControllerOperate>, IControllerParamCommand
    {
        /// <summary>
        /// Read once when the instance is created; every SendPackage call in this class goes
        /// through this accessor.
        /// </summary>
        IDataAccessor dataAccessor = ScanBoardAccessor.SendScanBoardParameters.Instance.Accessor;

        //打屏窗体
        BlankScreen _hitScreenForm = null;

        //打屏标志位
        bool _isScreenForm = false;


        /// <summary>
        /// Sends the mode command, a setup pair, sixteen chip slots and a final trigger in a fixed
        /// order. Results of the individual sends are not checked, the method returns Complete
        /// regardless, and listEquip is not read.
        /// </summary>
        public PackageResult EnterSmartMode(List<AbstractEquipment> listEquip = null)
        {
            // Writes 0x01 to the mode address 0x02000040, the same address ExitSmartMode sets to
            // 0x00 and SetControlSmartMode writes; this first send alone passes device type 0
            // where the rest pass 1.
            SendPackage(GetPackage(new byte[] { 0x01 }, 0x02000040, 0, 3000), null, false, 3000, 0);//	Smart进入测试模式命令：0x01

            // Four zero bytes to 0x02000028, sent before any chip slot is written.
            SendPackage(GetPackage(new byte[4], 0x02000028, 0, 3000), null, false, 3000, 1);//	Smart卸载一批芯片
            // Its payload 00 02 00 02 matches the first four bytes of each chip load sent at the
            // end of the loop.
            SendPackage(GetPackage(new byte[] { 0x00, 0x02, 0x00, 0x02 }, 0x02000024, 0, 3000), null, false, 3000, 1);//	Smart配置串口波特率

            // Each pass i handles one slot: a 2-byte value to a 0x31 address, a 2000-byte zero
            // block, then the load command. Slots 0–7 use 0x31000000 + i*0x20 and slots 8–15
            // restart at 0x31000200, so i = 9 gives 0x31000220; the value E8 03 is the same for
            // every slot.
            for (var i = 0; i < 16; i++)//	Smart屏控板写屏控芯片驱动代码	16次发送，每次2000字节
            {
                //Smart设置不加载标志
                SendPackage(GetPackage(new byte[] { 0xE8, 0x03 }, (uint)(i < 8 ? 0x31000000 + i * 0x20 : 0x31000200 + (i - 8) * 0x20), 0, 3000), null, false, 3000, 1);
                // Each slot's zero block sits 0x1000 apart: i = 3 writes at 0x04003000.
                SendPackage(GetPackage(new byte[2000], (uint)(0x04000000 + i * 0x1000), 0, 3000), null, false, 3000, 1);
                // The starting value is replaced by one of the branches below for every i the loop
                // produces; slots 0–3, 4–7 and 8–15 each have their own base and a stride of 9.
                uint index = 0x02000051;
                if (i >= 16)
                {
                    index = (uint)(0x02010241 + (i - 16) * 0x09);
                }
                else if (i >= 8)
                {
                    // Example: i = 10 gives 0x02000131 + 2*9 = 0x02000143.
                    index = (uint)(0x02000131 + (i - 8) * 0x09);
                }
                else if (i >= 4)
                {
                    // Example: i = 5 gives 0x020000B1 + 9 = 0x020000BA.
                    index = (uint)(0x020000B1 + (i - 4) * 0x09);
                }
                else
                {
                    // Example: i = 2 gives 0x02000051 + 18 = 0x02000063.
                    index = (uint)(0x02000051 + i * 0x09);
                }

                // Sent only after that slot's zero block, so each slot is filled before it is
                // loaded.
                SendPackage(GetPackage(new byte[] { 0x00, 0x02, 0x00, 0x02, 0x00, 0x00 }, index, 0, 3000), null, false, 3000, 1);//Smart加载芯片
            }

            // Sent once, after all sixteen slots have been loaded.
            SendPackage(GetPackage(new byte[1], 0x03100100, 0, 3000), null, false, 3000, 1);//smart电源板逻辑执行

            return PackageResult.Complete;
        }


        /// <summary>
        /// Returns the accessor's result for writing 0x00 to the mode address EnterSmartMode sets
        /// to 0x01; listEquip is not read.
        /// </summary>
        public PackageResult ExitSmartMode(List<AbstractEquipment> listEquip = null)
        {
            return SendPackage(GetPackage(new byte[1], 0x02000040, 0, 3000), null, false, 3000, 1);//	Smart退出测试模式命令：0x00
        }


        /// <summary>
        /// Chooses between the CBB path and a plain window path; only the plain path sets
        /// _isScreenForm, which IsHitScreenDisplay reports.
        /// </summary>
        public bool SetDVIHitScreenDisplay(AutoSetStepType autoStepType, HitScreenParam hitScreenParam)
        {
            // Chip properties come from the chip type chosen for the next automatic step; a null
            // result falls through to the plain path.
            ChipBaseProp chipBaseProp = NormalSingleton<ChipManager>.Instance.GetChipBaseProp(SmartSettingConstValue.Instance.NextStepParamInstance.ChipType);
            if (chipBaseProp != null && chipBaseProp.SupportCbb)
            {
                // SetCbbHitScreenDisplay checks hitScreenParam for null itself, which is why this
                // hand-off can come before the check below.
                return SetCbbHitScreenDisplay(autoStepType, hitScreenParam);
            }

            // A null parameter returns false without touching the window or the flag.
            if (hitScreenParam == null)
            {
                return false;
            }
            // RGBMapping, AdcTest, ChannelChoice, ADJScanLine and ScanTypeAndBank each build a
            // fresh window at the top-left corner, kept on top, differing only in log text; a step
            // type not listed does nothing but still returns true.
            switch (autoStepType)
            {
                case AutoSetStepType.RGBMapping:
                case AutoSetStepType.AdcTest:
                    _hitScreenForm = new BlankScreen();
                    _hitScreenForm.Left = 0;
                    _hitScreenForm.Top = 0;
                    _hitScreenForm.Topmost = true;
                    // Sizes and colours pass straight from hitScreenParam: background width and
                    // height, middle width and height, then background and middle colour.
                    _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth,
                        hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight,
                        hitScreenParam.BackColor, hitScreenParam.MidColor);//背景,宽度高度,中间区域宽度高度
                    _hitScreenForm.Show();
                    _isScreenForm = true;
                    LogHelper.WriteLog(new MsgInfo() { Content = "RGBMapping开启打屏", ErrLevel = ErrLevel.Info });
                    break;
                case AutoSetStepType.ChannelChoice:
                    _hitScreenForm = new BlankScreen();
                    _hitScreenForm.Left = 0;
                    _hitScreenForm.Top = 0;
                    _hitScreenForm.Topmost = true;
                    _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth,
                       hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight,
                       hitScreenParam.BackColor, hitScreenParam.MidColor);//背景,宽度高度,中间区域宽度高度
                    _hitScreenForm.Show();
                    _isScreenForm = true;
                    LogHelper.WriteLog(new MsgInfo() { Content = "ChannelChoice开启打屏", ErrLevel = ErrLevel.Info });
                    break;
                case AutoSetStepType.ADJScanLine:
                case AutoSetStepType.ScanTypeAndBank:
                    _hitScreenForm = new BlankScreen();
                    _hitScreenForm.Left = 0;
                    _hitScreenForm.Top = 0;
                    _hitScreenForm.Topmost = true;
                    _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth,
                       hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight,
                       hitScreenParam.BackColor, hitScreenParam.MidColor);//背景,宽度高度,中间区域宽度高度
                    _hitScreenForm.Show();
                    _isScreenForm = true;
                    LogHelper.WriteLog(new MsgInfo() { Content = "ScanType开启打屏", ErrLevel = ErrLevel.Info });
                    break;
                case AutoSetStepType.PointDistribute:
                    // A held window is reused, since ExitDVIHitScreenDisplay leaves a
                    // PointDistribute window open; a new one is created only while the field is
                    // still null.
                    if (_hitScreenForm == null)
                    {
                        _hitScreenForm = new BlankScreen();
                    }
                    _hitScreenForm.Left = 0;
                    _hitScreenForm.Top = 0;
                    _hitScreenForm.Topmost = true;

                    _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth,
                       hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight,
                       hitScreenParam.BackColor, hitScreenParam.MidColor);//背景,宽度高度,中间区域宽度高度

                    // Arguments go in height-then-width order, the reverse of SetDVIZoneInfo's
                    // width-then-height.
                    _hitScreenForm.GridSegmentation(hitScreenParam.MidHeight, hitScreenParam.MidWidth);//网格划分

                    _hitScreenForm.AddLightPoint();                     // 添加亮灯点

                    _hitScreenForm.Show();
                    _isScreenForm = true;
                    LogHelper.WriteLog(new MsgInfo() { Content = "PointDistribute开启打屏", ErrLevel = ErrLevel.Info });
                    break;
                default:
                    break;
            }
            return true;
        }

        #region 打屏适应CBB方案

        /// <summary>
        /// 打开打屏设置
        /// </summary>
        /// <param name="autoStepType">当前自动调整类型</param>
        /// <param name="hitScreenParam">打屏参数（背景及中间区域的宽高与颜色）</param>
        /// <returns></returns>
        public bool SetCbbHitScreenDisplay(AutoSetStepType autoStepType, HitScreenParam hitScreenParam)
        {
            // Returns false before any register is written if the parameter is null.
            if (hitScreenParam == null)
            {
                return false;
            }
            //采用的TMD|PointPerChannelConfiguration 下发色深和点数命令
            ModuleScanType moduleScanTypeTemp = (ModuleScanType)(CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].ScanType - 1);
            // The scan type byte is the first module's ScanType minus one, so ModuleInfos needs at
            // least one entry; ScanType 16 is sent as 15. The point count is sent as two bytes,
            // low first: 1000 (0x03E8) becomes E8 03, and bits above 16 are dropped.
            uint PointPerDriveNumberToSet = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam.PointCountPerDriver;

            // Unlike the plain path, no case here logs or sets _isScreenForm.
            switch (autoStepType)
            {
                case AutoSetStepType.RGBMapping:
                case AutoSetStepType.AdcTest:
                    // Five-byte block: 0x0A, the scan type byte, point count low and high byte,
                    // then 0x00. This branch sends it before the 0x21 write; ChannelChoice sends
                    // it after.
                    ScanBoardAccessor.SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0X0A, (byte)moduleScanTypeTemp,
                         (byte)(PointPerDriveNumberToSet & 0xFF), (byte)(PointPerDriveNumberToSet >> 8), 0X00 }, (uint)CommonAddress.ADDR_11CHIP56810);

                    ScanBoardAccessor.SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0X21 }, (uint)CommonAddress.ADDR_OEN7_EN);

                    _hitScreenForm = new BlankScreen();
                    _hitScreenForm.Left = 0;
                    _hitScreenForm.Top = 0;
                    _hitScreenForm.Topmost = true;

                    _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth,
                        hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight,
                        hitScreenParam.BackColor, hitScreenParam.MidColor);//背景,宽度高度,中间区域宽度高度
                    _hitScreenForm.Show();
                    break;

                case AutoSetStepType.ChannelChoice:
                    // Besides the same two writes, ChannelChoice sends 0xE4 to two fixed
                    // addresses, the receiver card's DataRGBCode and ParallelMode bytes, and the
                    // packed chip register groups.
                    ScanBoardAccessor.SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0X21 }, (uint)CommonAddress.ADDR_OEN7_EN);

                    ScanBoardAccessor.SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0X0A, (byte)moduleScanTypeTemp,
                         (byte)(PointPerDriveNumberToSet & 0xFF), (byte)(PointPerDriveNumberToSet >> 8), 0X00 }, (uint)CommonAddress.ADDR_11CHIP56810);

                    ScanBoardAccessor.SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0XE4 }, 0x0200087E);
                    ScanBoardAccessor.SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0XE4 }, 0x020008AE);
                    ScanBoardAccessor.SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam.DataRGBCode }, (uint)CommonAddress.ADDR_GEN4_EN);
                    ScanBoardAccessor.SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam.ParallelMode }, (uint)CommonAddress.ADDR_ONE_CHIP1_EN);
                    // The 1024-byte block from ChipRegValuesToBytes goes to 0x1B000000; with no
                    // groups configured it is all zeros.
                    ScanBoardAccessor.SendScanBoardParameters.Instance.Param.SendSmartColorEn(ChipRegValuesToBytes(CommonConstValue.Instance.ReceiverCardInstance.ConstData.ChipRegisterGroups), 0x1B000000);

                    _hitScreenForm = new BlankScreen();
                    _hitScreenForm.Left = 0;
                    _hitScreenForm.Top = 0;
                    _hitScreenForm.Topmost = true;
                    _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth,
                       hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight,
                       hitScreenParam.BackColor, hitScreenParam.MidColor);//背景,宽度高度,中间区域宽度高度
                    _hitScreenForm.Show();
                    break;
                case AutoSetStepType.ADJScanLine:
                case AutoSetStepType.ScanTypeAndBank:
                    // These steps write 0x71 where the other steps write 0x21 to the same address.
                    ScanBoardAccessor.SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0X71 }, (uint)CommonAddress.ADDR_OEN7_EN);
                    // ADJScanLine sends scan type byte 0, while ScanTypeAndBank sends the first
                    // module's adjusted scan type.
                    ScanBoardAccessor.SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0X0A, (byte)(autoStepType == AutoSetStepType.ADJScanLine ? 0x00 : (byte)moduleScanTypeTemp),
                         (byte)(PointPerDriveNumberToSet & 0xFF), (byte)(PointPerDriveNumberToSet >> 8), 0X00 }, (uint)CommonAddress.ADDR_11CHIP56810);

                    _hitScreenForm = new BlankScreen();
                    _hitScreenForm.Left = 0;
                    _hitScreenForm.Top = 0;
                    _hitScreenForm.Topmost = true;
                    _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth,
                        hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight,
                        hitScreenParam.BackColor, hitScreenParam.MidColor);//背景,宽度高度,中间区域宽度高度

                    _hitScreenForm.Show();
                    break;
                // No register writes here; window handling matches the plain path, including reuse
                // of a held window.
                case AutoSetStepType.PointDistribute:
                    if (_hitScreenForm == null)
                    {
                        _hitScreenForm = new BlankScreen();
                    }
                    _hitScreenForm.Left = 0;
                    _hitScreenForm.Top = 0;
                    _hitScreenForm.Topmost = true;

                    _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth,
                       hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight,
                       hitScreenParam.BackColor, hitScreenParam.MidColor);//背景,宽度高度,中间区域宽度高度

                    _hitScreenForm.GridSegmentation(hitScreenParam.MidHeight, hitScreenParam.MidWidth);//网格划分

                    _hitScreenForm.AddLightPoint();                     // 添加亮灯点

                    _hitScreenForm.Show();
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Packs up to 128 register groups into a fixed 1024-byte buffer, 8 bytes per group at
        /// offset 8*i.
        /// </summary>
        public static byte[] ChipRegValuesToBytes(RegValueGroup[] chipRegGroupList)
        {
            // Null or empty input yields an all-zero buffer of the same size, so callers get 1024
            // bytes either way.
            if (chipRegGroupList == null || chipRegGroupList.Length == 0)
            {
                return new byte[1024];
            }
            var serialization = new byte[1024];
            // More than 128 groups would index past the buffer and throw IndexOutOfRangeException.
            for (var i = 0; i < chipRegGroupList.Length; i++)
            {
                // A null entry keeps its slot: its 8 bytes stay zero and the next group still
                // starts at 8*(i+1).
                if (chipRegGroupList[i] == null)
                {
                    continue;
                }

                // Each value is written low byte first, keeping 16 bits: Red 0x1234 in group 2
                // puts 0x34 at offset 16 and 0x12 at 17; Green, Blue and VRed follow in that
                // order.
                serialization[8 * i + 0] = (byte)((chipRegGroupList[i].Red >> 0) & 0xFF);
                serialization[8 * i + 1] = (byte)((chipRegGroupList[i].Red >> 8) & 0xFF);
                serialization[8 * i + 2] = (byte)((chipRegGroupList[i].Green >> 0) & 0xFF);
                serialization[8 * i + 3] = (byte)((chipRegGroupList[i].Green >> 8) & 0xFF);
                serialization[8 * i + 4] = (byte)((chipRegGroupList[i].Blue >> 0) & 0xFF);
                serialization[8 * i + 5] = (byte)((chipRegGroupList[i].Blue >> 8) & 0xFF);
                serialization[8 * i + 6] = (byte)((chipRegGroupList[i].VRed >> 0) & 0xFF);
                serialization[8 * i + 7] = (byte)((chipRegGroupList[i].VRed >> 8) & 0xFF);
            }
            return serialization;
        }

        #endregion

        /// <summary>
        /// 添加亮灯点
        /// </summary>
        public void AddLightPoint(int count = 1)
        {
            // Does nothing when no window has been opened.
            if (_hitScreenForm != null)
            {
                _hitScreenForm.AddLightPoint(count);
            }
        }

        /// <summary>
        /// 退出打屏模式
        /// </summary>
        /// <param name="autoStepType">当前自动调整类型</param>
        public bool ExitDVIHitScreenDisplay(AutoSetStepType autoStepType)
        {
            // With no window held the call still returns true and leaves the flag as it is.
            if (_hitScreenForm != null)
            {

                LogHelper.WriteLog(new MsgInfo() { Content = $"{autoStepType}退出打屏", ErrLevel = ErrLevel.Info });
                // A PointDistribute window is left open and kept in the field, so the next
                // PointDistribute call reuses it.
                if (autoStepType != AutoSetStepType.PointDistribute)
                {
                    _hitScreenForm?.Close();
                }
                // Cleared even when the window stays open, so IsHitScreenDisplay reports false for
                // a PointDistribute window still on screen.
                _isScreenForm = false;
            }
            return true;
        }

        /// <summary>
        /// 删除屏幕所有亮灯点
        /// </summary>
        public void ClearAllLightPoint()
        {
            // Does nothing when no window is held.
            if (_hitScreenForm != null)
            {
                _hitScreenForm.DeletAllPoint();
            }
        }

        /// <summary>
        /// 删除屏幕根据个数删除亮灯点
        /// </summary>
        /// <param name="count"></param>
        public void RemoveLightPoint(int count = 1)
        {
            if (_hitScreenForm != null)
            {
                // Zero or negative counts remove nothing; otherwise DeletePonit is called once per
                // requested point.
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        _hitScreenForm.DeletePonit();
                    }
                }
            }
        }

        /// <summary>
        /// 组包
        /// </summary>
        /// <param name="data">数据域</param>
        /// <param name="tag">目的标志</param>
        /// <param name="sleepTime">包发送前的延时</param>
        /// <param name="timeout">包发送的超时时间</param>
        /// <param name="afterTimeOut">发送后的延时</param>
        /// <param name="scanboardindex">扫描板索引（-1代表广播）</param>
        /// <returns></returns>
        PackageRequestV3 GetPackage(byte[] data, uint tag, int sleepTime = 0, int timeout = 0, int afterTimeOut = 0, int scanboardindex = 0)
        {
            // Every caller in this class passes sleepTime 0 and timeout 3000 and leaves
            // afterTimeOut and scanboardindex at 0.
            return new PackageRequestV3
            {
                DataThree = data,                  // 这是数据域
                ScanboardAddr = tag,               // 这是目的标志,下发单包一般在尾部
                Timeout = timeout,                 // 设置发送后HostBoard等待回包的超时时间
                SleepTime = sleepTime,             // 发送前延时时间
                ScanBoardIndex = scanboardindex,   // 扫描板索引（-1代表广播）
                AfterTimeout = afterTimeOut        // 设置发送后的延时时间
            };
        }

        /// <summary>
        /// Writes the mode value as one byte to the address EnterSmartMode and ExitSmartMode use;
        /// the cast keeps only the low 8 bits, and listEquip is not read.
        /// </summary>
        public PackageResult SetControlSmartMode(ControlWorkMode mode, List<AbstractEquipment> listEquip = null)
        {
            return SendPackage(GetPackage(new byte[] { (byte)mode }, 0x02000040, 0, 3000), null, false, 3000, 1);
        }

        /// <summary>
        /// 发送包
        /// </summary>
        /// <param name="package"></param>
        /// <param name="listEquipment">返回的结果，作为参数传入</param>
        /// <param name="isBroadcast">是否为广播</param>
        /// <param name="clientTimeout">总超时时间(-1:表示不启用总超时)</param>
        /// <param name="deviceType">1：代表发送给HostBoard</param>
        /// <returns></returns>
        PackageResult SendPackage(IPackage package,
            List<AbstractEquipment> listEquipment = null, bool isBroadcast = false, int clientTimeout = 30000,
            byte deviceType = 1)
        {
            // Returns the accessor's SendDataNew result; the remaining flags passed to it are
            // fixed here rather than taken from the caller.
            return dataAccessor.SendDataNew(package, true, listEquipment, false, clientTimeout, false, deviceType);
        }

        /// <summary>
        /// 记住带点前点数
        /// </summary>
        public void RememberTotalPointBeforeCutMode()
        {
        }

        /// <summary>
        /// 是否打屏
        /// </summary>
        /// <returns></returns>
        public bool IsHitScreenDisplay()
        {
            // Set by SetDVIHitScreenDisplay's plain path and cleared by ExitDVIHitScreenDisplay;
            // the CBB path leaves it unchanged.
            return _isScreenForm;
        }
    }
}
