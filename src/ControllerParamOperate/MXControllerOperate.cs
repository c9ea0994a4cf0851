/*
 * Runs the on-screen test patterns for smart setup, either by sending JSON commands to the
 * controller's hardware screen endpoints or by showing a local BlankScreen window. EnterSmartMode
 * must run first because it sets HwHitScreen, and every later method branches on that flag. The
 * display methods store the current HitScreenParam, which the point methods then reuse to redraw.
 * When the hardware path draws the point map, _drawedTotalPoint is the running count of lit
 * points, and each redraw rebuilds the lit area from that count. RememberTotalPointBeforeCutMode
 * and _totalPointOnCut carry that count across a cut so that the next point-map display can resume
 * from it.
 */
using ControllerLib;
using Nova.DMLayer.Common;
using Nova.DMLayer.Object;
using Nova.DMLayer.Object.ChipManager;
using Nova.SampleFrameWork.Common;
using ProtocalLibComomon;
using ScanBoardAccessor;
using SI.ControllerMode.Equipment;
using SI.ControllerMode.XxController;
using SI.ControllerNetworkLayer;
using Common.Controls;
using Common.Log;
using Common.Params;
using Common.SmartSetting.CommonData;
using Common.SmartSetting.Enum;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Singleton;

namespace ControllerParamOperate
{
    /// <summary>
    /// 卡测试模块
    /// </summary>
    public class MXControllerOperate : AbstractService<MXControllerOperate>, IControllerParamCommand
    {
        private BlankScreen _hitScreenForm = null;//创建打屏窗口
        /// <summary>
        /// Every display, add, remove and clear method picks its path from this flag, so it must
        /// not change between the display call and the later point calls.
        /// </summary>
        public bool HwHitScreen { get; private set; } = true;//使用控件打屏
        private bool _isScreenForm = false;//是否打屏
        private HitScreenParam _hitScreenParam;//打屏信息
        /// <summary>
        /// 已经打在屏幕上的点
        /// </summary>
        private int _drawedTotalPoint = 0;
        /// <summary>
        /// 切图过程中画布的点数
        /// </summary>
        private int _totalPointOnCut = 0;

        #region 智能设置
        /// <summary>
        /// 进入智能设置模式
        /// </summary>
        public PackageResult EnterSmartMode(List<AbstractEquipment> listEquip = null)
        {
            // The hardware capability is read from the first selected equipment, matched to device
            // info by IP address.
            var first = Singleton.NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentList.ElementAtOrDefault(0);
            var dev = Singleton.NormalSingleton<XxDeviceInfoManagerService>.Instance.DeviceInfoList.FirstOrDefault(f => f.Ip == first.IpAddress);
            if (dev != null)
            {
                // If any link in the chain is null, the capability counts as absent and the local
                // window is used.
                HwHitScreen = Singleton.NormalSingleton<XxControllerHwController>.Instance.GetHw(dev)?.Capability?.SmartHWScreen ?? false;
            }
            else
            {
                HwHitScreen = false;
            }
            //只有配置支持控件打屏，才使用控件的打屏功能
            bool.TryParse(ConfigurationManager.AppSettings["SmartSettingHwHitScreen"].ToString(), out var appHit);
            // Hardware drawing needs both the device capability and the app setting, so a false or
            // unparsable setting turns it off.
            HwHitScreen &= appHit;
            if (HwHitScreen)
            {
                // On the hardware path no window is used, so the old reference is dropped.
                _hitScreenForm = null;
                //校正模式开关
                NormalSingleton<ControlBase>.Instance.SendURLData(NormalSingleton<ControlBase>.Instance.GetControlHitScreenEnJsonStr(true), "/api/v1/device/hwscreen/correction");
            }
            return PackageResult.Success;
        }
        /// <summary>
        /// 退出智能设置模式
        /// </summary>
        public PackageResult ExitSmartMode(List<AbstractEquipment> listEquip = null)
        {
            // This must undo what EnterSmartMode turned on: it switches off correction mode for
            // hardware, or closes and releases the window.
            if (HwHitScreen)
            {
                //校正模式开关
                NormalSingleton<ControlBase>.Instance.SendURLData(NormalSingleton<ControlBase>.Instance.GetControlHitScreenEnJsonStr(false), "/api/v1/device/hwscreen/correction");
            }
            else
            {
                if (_hitScreenForm != null)
                {
                    _hitScreenForm?.Close();
                    _hitScreenForm = null;
                }
            }
            return PackageResult.Success;
        }
        /// <summary>
        /// 普通DVI打屏的智能设置
        /// </summary>
        public bool SetDVIHitScreenDisplay(AutoSetStepType autoStepType, HitScreenParam hitScreenParam)
        {
            // The chip type comes from the next step's parameters, not from the selected
            // equipment.
            var chipBaseProp = NormalSingleton<ChipManager>.Instance.GetChipBaseProp(SmartSettingConstValue.Instance.NextStepParamInstance.ChipType);
            //判断是否为CBB模块（UA），是的话要走接收卡产生的数据打屏
            if (chipBaseProp != null && chipBaseProp.SupportCbb)
            {
                return SetCbbHitScreenDisplay(autoStepType, hitScreenParam);
            }
            else
            {
                // A null parameter is rejected before it is stored, so the point methods keep the
                // previous one.
                if (hitScreenParam == null) { return false; }
                // The parameter is saved here because AddLightPoint and RemoveLightPoint redraw
                // from it later.
                _hitScreenParam = hitScreenParam;
                if (HwHitScreen)
                {
                    //先清除画布
                    Clear();
                    //开启校正模式（打屏前置动作）
                    NormalSingleton<ControlBase>.Instance.SendURLData(NormalSingleton<ControlBase>.Instance.GetControlHitScreenEnJsonStr(true), "/api/v1/device/hwscreen/correction");
                }
                // Step types not listed below return true and leave _isScreenForm unchanged; on
                // the hardware path the canvas has still been cleared and correction mode is on.
                switch (autoStepType)
                {
                    case AutoSetStepType.TestWiring:
                    case AutoSetStepType.TestDataCable:
                    case AutoSetStepType.TestModuleRedAndBlue:
                    case AutoSetStepType.TestModRnBnFineAdjustment:
                        if (HwHitScreen)
                        {
                            SetControlHitScreen(hitScreenParam);
                        }
                        else
                        {
                            // These steps build a new window on each call and replace the stored
                            // reference.
                            _hitScreenForm = new BlankScreen();
                            _hitScreenForm.Left = 0;
                            _hitScreenForm.Top = 0;
                            _hitScreenForm.Topmost = true;
                            _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth, hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight, hitScreenParam.BackColor, hitScreenParam.MidColor);
                            _hitScreenForm.Show();
                        }
                        _isScreenForm = true;
                        break;
                    case AutoSetStepType.DrawPointMap:
                        // This restores the count saved by RememberTotalPointBeforeCutMode, then
                        // clears the saved count so that it is used only once. For example, a
                        // saved 15 becomes 15 here, and AddLightPoint(1) then draws 16 points.
                        _drawedTotalPoint = _totalPointOnCut > 0 ? _totalPointOnCut : 0;
                        _totalPointOnCut = 0;
                        if (HwHitScreen)
                        {
                            //打分布屏
                            SetDistributeHitScreenBackGround(hitScreenParam);
                            // This increments the count before drawing, so a fresh map (count 0)
                            // shows its first point.
                            AddLightPoint(1);
                        }
                        else
                        {
                            // Unlike the other steps, the point map reuses an open window so its
                            // points are kept.
                            if (_hitScreenForm == null)
                                _hitScreenForm = new BlankScreen();
                            _hitScreenForm.Left = 0;
                            _hitScreenForm.Top = 0;
                            _hitScreenForm.Topmost = true;
                            _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth, hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight, hitScreenParam.BackColor, hitScreenParam.MidColor);
                            // Height is passed before width here.
                            _hitScreenForm.GridSegmentation(hitScreenParam.MidHeight, hitScreenParam.MidWidth);
                            _hitScreenForm.AddLightPoint();
                            _hitScreenForm.Show();
                        }
                        _isScreenForm = true;
                        break;
                }
                return true;
            }
        }

        /// <summary>
        /// Before drawing, this path also writes scan type and driver point count to scan-board
        /// addresses, so the receiver card produces the pattern data.
        /// </summary>
        public bool SetCbbHitScreenDisplay(AutoSetStepType autoStepType, HitScreenParam hitScreenParam)
        {
            if (hitScreenParam == null) { return false; }
            _hitScreenParam = hitScreenParam;
            if (HwHitScreen)
            {
                //先清除画布
                Clear();
                //开启校正模式（打屏前置动作）
                NormalSingleton<ControlBase>.Instance.SendURLData(NormalSingleton<ControlBase>.Instance.GetControlHitScreenEnJsonStr(true), "/api/v1/device/hwscreen/correction");
            }
            // One is subtracted from the first module's ScanType before the cast; only
            // ModuleInfos[0] is consulted.
            ModuleScanType type = (ModuleScanType)(CommonConstValue.Instance.ReceiverCardInstance.ConstData.CabinetConstructionInfo.ModuleInfos[0].ScanType - 1);
            // This value is sent as two bytes, low byte first; only its low 16 bits are kept. For
            // example, 300 is sent as 0x2C then 0x01.
            uint pointCount = CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam.PointCountPerDriver;
            switch (autoStepType)
            {
                case AutoSetStepType.TestWiring:
                case AutoSetStepType.TestDataCable:
                    // These two register writes come before the pattern is drawn.
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0x0a, (byte)type, (byte)(pointCount), (byte)(pointCount >> 8), 0 }, (uint)CommonAddress.ADDR_11CHIP56810);

                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0x21 }, (uint)CommonAddress.ADDR_OEN7_EN);
                    //发送亮色设置状态
                    if (HwHitScreen)
                    {
                        SetControlHitScreen(hitScreenParam);
                    }
                    else
                    {
                        _hitScreenForm = new BlankScreen();
                        _hitScreenForm.Left = 0;
                        _hitScreenForm.Top = 0;
                        _hitScreenForm.Topmost = true;
                        _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth, hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight, hitScreenParam.BackColor, hitScreenParam.MidColor);
                        _hitScreenForm.Show();
                    }
                    break;
                case AutoSetStepType.DisplayDirection:
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0x21 }, (uint)CommonAddress.ADDR_OEN7_EN);
                    // For this step the OEN write comes before the chip write, which is the
                    // reverse of the wiring case.
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0x0a, (byte)type, (byte)(pointCount), (byte)(pointCount >> 8), 0 }, (uint)CommonAddress.ADDR_11CHIP56810);
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0xe4 }, 0x200087E);
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0xe4 }, 0x20008AE);
                    // The RGB code and parallel mode come from the receiver card's capability data
                    // and are sent without change.
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam.DataRGBCode }, (uint)CommonAddress.ADDR_GEN4_EN);
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { CommonConstValue.Instance.ReceiverCardInstance.ConstData.CapabilityParam.ParallelMode }, (uint)CommonAddress.ADDR_ONE_CHIP1_EN);
                    //发送亮色设置状态
                    if (HwHitScreen)
                    {
                        SetControlHitScreen(hitScreenParam);
                    }
                    else
                    {
                        _hitScreenForm = new BlankScreen();
                        _hitScreenForm.Left = 0;
                        _hitScreenForm.Top = 0;
                        _hitScreenForm.Topmost = true;
                        _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth, hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight, hitScreenParam.BackColor, hitScreenParam.MidColor);
                        _hitScreenForm.Show();
                    }
                    break;
                case AutoSetStepType.TestModuleRedAndBlue:
                case AutoSetStepType.TestModRnBnFineAdjustment:
                    //发送RB交替点亮状态
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { autoStepType == AutoSetStepType.TestDataCable ? (byte)0x21 : (byte)0x71 }, (uint)CommonAddress.ADDR_OEN7_EN);
                    // Only the red/blue test sends the scan type; fine adjustment sends 0 in that
                    // byte.
                    SendScanBoardParameters.Instance.Param.SendSmartColorEn(new byte[] { 0x0a, autoStepType == AutoSetStepType.TestModuleRedAndBlue ? (byte)type : (byte)0, (byte)(pointCount), (byte)(pointCount >> 8), 0 }, (uint)CommonAddress.ADDR_11CHIP56810);

                    if (HwHitScreen)
                    {
                        SetControlHitScreen(hitScreenParam);
                    }
                    else
                    {
                        _hitScreenForm = new BlankScreen();
                        _hitScreenForm.Left = 0;
                        _hitScreenForm.Top = 0;
                        _hitScreenForm.Topmost = true;
                        _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth, hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight, hitScreenParam.BackColor, hitScreenParam.MidColor);
                        _hitScreenForm.Show();
                    }
                    break;
                case AutoSetStepType.DrawPointMap:
                    // Unlike the DVI path, the CBB point map always restarts from zero and ignores
                    // any count saved before a cut.
                    _drawedTotalPoint = 0;
                    if (HwHitScreen)
                    {
                        //打分布屏
                        SetDistributeHitScreenBackGround(hitScreenParam);
                        AddLightPoint(_drawedTotalPoint + 1);
                    }
                    else
                    {
                        if (_hitScreenForm == null)
                            _hitScreenForm = new BlankScreen();
                        _hitScreenForm.Left = 0;
                        _hitScreenForm.Top = 0;
                        _hitScreenForm.Topmost = true;
                        _hitScreenForm.SetDVIZoneInfo(hitScreenParam.BackWidth, hitScreenParam.BackHeight, hitScreenParam.MidWidth, hitScreenParam.MidHeight, hitScreenParam.BackColor, hitScreenParam.MidColor);
                        _hitScreenForm.GridSegmentation(hitScreenParam.MidHeight, hitScreenParam.MidWidth);
                        _hitScreenForm.AddLightPoint();
                        _hitScreenForm.Show();
                    }
                    break;
            }
            return true;
        }
        /// <summary>
        /// On the hardware path the whole lit area is redrawn from the new total each time. The
        /// window path relies on a window that a point-map display has already opened.
        /// </summary>
        public void AddLightPoint(int count = 1)
        {
            if (HwHitScreen)
            {
                _drawedTotalPoint += count;
                SetDistributeControlHitScreen(_hitScreenParam);
            }
            else
            {
                _hitScreenForm.AddLightPoint(count);
            }
        }
        /// <summary>
        /// This always returns true. A failure is only logged.
        /// </summary>
        public bool ExitDVIHitScreenDisplay(AutoSetStepType autoStepType)
        {
            try
            {
                if (HwHitScreen)
                {
                    //打屏后置动作
                    NormalSingleton<ControlBase>.Instance.SendURLData(NormalSingleton<ControlBase>.Instance.GetControlHitScreenEnJsonStr(false), "/api/v1/device/hwscreen/correction");
                }
                // For the point map the window stays open, so its points survive until
                // ExitSmartMode closes it.
                if (autoStepType != AutoSetStepType.DrawPointMap)
                {
                    _hitScreenForm?.Close();
                }
                _isScreenForm = false;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("MXControllerOperate.ExitDVIHitScreenDisplay", ex);
            }
            return true;
        }


        /// <summary>
        /// 清除所有打屏点
        /// </summary>
        public void ClearAllLightPoint()
        {
            // On the hardware path this resets the count to 1 rather than 0 (see
            // ClearAllDistributePoints).
            if (HwHitScreen)
            {
                ClearAllDistributePoints();
            }
            else
            {
                if (_hitScreenForm != null)
                {
                    _hitScreenForm.DeletAllPoint();
                }
            }
        }
        /// <summary>
        /// 减少打屏点（默认一个）
        /// </summary>
        public void RemoveLightPoint(int count = 1)
        {
            if (HwHitScreen)
            {
                // The count is lowered before the check, so when it goes below zero the method
                // returns without redrawing and the count stays negative.
                _drawedTotalPoint -= count;
                if (_drawedTotalPoint < 0)
                {
                    return;
                }
                // Points cannot be removed one by one on the hardware path, so the canvas is
                // cleared and repainted with the smaller count. For example, 23 points minus 1 is
                // redrawn as 22.
                Clear();
                SetDistributeHitScreenBackGround(_hitScreenParam);
                SetDistributeControlHitScreen(_hitScreenParam);
            }
            else
            {
                if (_hitScreenForm != null)
                {
                    if (count > 0)
                    {
                        // A count of zero or less removes nothing.
                        for (int i = 0; i < count; i++)
                        {
                            _hitScreenForm.DeletePonit();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This returns Success without using the mode or the equipment list.
        /// </summary>
        public PackageResult SetControlSmartMode(ControlWorkMode mode, List<AbstractEquipment> listEquip = null)
        {
            return PackageResult.Success;
        }
        /// <summary>
        /// The screen is painted black first. Then a rectangle in the middle color is drawn at the
        /// origin, and the result of that second send is returned.
        /// </summary>
        private PackageResult SetControlHitScreen(HitScreenParam hitScreenParam)
        {
            NormalSingleton<ControlBase>.Instance.SendURLData(NormalSingleton<ControlBase>.Instance.GetControlHitScreenBackGroundJsonStr(System.Drawing.Color.FromArgb(0, 0, 0)), "/api/v1/device/hwscreen/backgroundchanged");

            // The color is rebuilt from RGB only, which drops any alpha from MidColor.
            var mc = System.Drawing.Color.FromArgb(hitScreenParam.MidColor.R, hitScreenParam.MidColor.G, hitScreenParam.MidColor.B);
            var str = NormalSingleton<ControlBase>.Instance.GetControlHitScreenDrawregionJsonStr(mc, 0, 0, hitScreenParam.MidWidth, hitScreenParam.MidHeight);
            return NormalSingleton<ControlBase>.Instance.SendURLData(str, "/api/v1/device/hwscreen/correction/drawregion");
        }
        private PackageResult SetDistributeControlHitScreen(HitScreenParam hitScreenParam)
        {
            if (hitScreenParam == null)
            {
                return PackageResult.Failure;
            }
            try
            {
                System.Drawing.Color backgroundColor = System.Drawing.Color.White;
                System.Drawing.Color color = System.Drawing.Color.Red;
                // For example, with MidWidth 10 and 23 points, x = 2 and y = 2.
                var x = (_drawedTotalPoint - 1) % hitScreenParam.MidWidth;
                // A MidWidth of zero throws here; the catch below logs it and returns Failure.
                var y = (_drawedTotalPoint - 1) / hitScreenParam.MidWidth;
                var totalRect = new ControlBase.RegionRect()
                {
                    x = 0,
                    y = 0,
                    width = hitScreenParam.MidWidth,
                    height = hitScreenParam.MidHeight
                };
                List<ControlBase.RegionRect> regions = new List<ControlBase.RegionRect>();
                //点亮行数大于一行的区域
                if (_drawedTotalPoint - 1 >= hitScreenParam.MidWidth)
                {
                    regions.Add(new ControlBase.RegionRect()
                    {
                        x = 0,
                        y = 0,
                        width = hitScreenParam.MidWidth + 1,
                        height = y
                    });
                }
                //点亮行数不足一行的区域
                regions.Add(new ControlBase.RegionRect()
                {
                    x = 0,
                    y = y,
                    width = x + 1,
                    height = 1
                });

                var str = NormalSingleton<ControlBase>.Instance.GetControlHitScreenDrawMutiRegionJsonStr(backgroundColor, color, totalRect, regions);
                // Unlike the other commands, this one is posted to a screen-level endpoint, and
                // its result is returned to the caller.
                return NormalSingleton<ControlBase>.Instance.PostURLData(str, "/api/v1/screen/hwscreen/correction/drawmultiregion");

            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(new MsgInfo { Content = "打屏异常" + ex.Message });
                return PackageResult.Failure;
            }
        }
        /// <summary>
        /// The whole background is filled with the middle color. It has to be sent before the
        /// multi-region draw, and RemoveLightPoint keeps that order.
        /// </summary>
        private void SetDistributeHitScreenBackGround(HitScreenParam hitScreenParam)
        {
            NormalSingleton<ControlBase>.Instance.SendURLData(NormalSingleton<ControlBase>.Instance.GetControlHitScreenBackGroundJsonStr(System.Drawing.Color.FromArgb(hitScreenParam.MidColor.R, hitScreenParam.MidColor.G, hitScreenParam.MidColor.B)), "/api/v1/device/hwscreen/backgroundchanged");
        }
        /// <summary>
        /// 清除所有分布点
        /// </summary>
        private void ClearAllDistributePoints()
        {
            if (_hitScreenParam == null)
            {
                return;
            }

            // A cleared map keeps one lit point, and later adds continue from 1.
            _drawedTotalPoint = 1;
            //舞台背景颜色
            System.Drawing.Color backgroundColor = System.Drawing.Color.White;
            //点亮的颜色
            System.Drawing.Color color = System.Drawing.Color.Red;

            // 1 % MidWidth is 1 for widths above 1, so one point lights at the origin. With a
            // width of 1 it is 0, and nothing lights.
            var x = _drawedTotalPoint % _hitScreenParam.MidWidth;
            var totalRect = new ControlBase.RegionRect()
            {
                x = 0,
                y = 0,
                width = _hitScreenParam.MidWidth,
                height = _hitScreenParam.MidHeight
            };
            List<ControlBase.RegionRect> regions = new List<ControlBase.RegionRect> { new ControlBase.RegionRect()
                {
                    x = 0,
                    y = 0,
                    width = x,
                    height = 1
                } };
            // The white stage and red points match SetDistributeControlHitScreen, so a later add
            // draws in the same colors.
            var str = NormalSingleton<ControlBase>.Instance.GetControlHitScreenDrawMutiRegionJsonStr(backgroundColor, color, totalRect, regions);
            NormalSingleton<ControlBase>.Instance.PostURLData(str, "/api/v1/screen/hwscreen/correction/drawmultiregion");
        }
        public void Clear()
        {
            // An empty JSON object is enough to clear the canvas. The display methods call this
            // before turning on correction mode, and RemoveLightPoint calls it before repainting.
            NormalSingleton<ControlBase>.Instance.SendURLData("{}", "/api/v1/device/hwscreen/clear");
        }
        /// <summary>
        /// 切图之前先记住打屏的坐标
        /// </summary>
        public void RememberTotalPointBeforeCutMode()
        {
            // This must be called before the cut. The next DVI point-map display reads the saved
            // count once and then sets it back to zero.
            _totalPointOnCut = _drawedTotalPoint;
        }
        #endregion
        public bool IsHitScreenDisplay()
        {
            // This is true from a handled display step until ExitDVIHitScreenDisplay, on either
            // path.
            return _isScreenForm;
        }
    }
}
