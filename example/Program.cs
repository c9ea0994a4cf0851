/*
 * Parses a connection mode and a smart-setting step from the command line, then fills shared
 * singletons with one selected device, one chip and receiving-card constants. It then drives the
 * controller parameter operation object through entering smart mode, a DVI hit-screen display with
 * light points, and the matching exits. Finally it prints the scan-board packages and controller
 * requests collected along the way. Exit code 1 means bad arguments and 0 means the run completed.
 */
using System;
using System.Drawing;
using Common.SmartSetting.CommonData;
using Common.SmartSetting.Enum;
using ControllerLib;
using Nova.DMLayer.Object.ChipManager;
using Nova.DMLayer.Object.ReceivingCardManager;
using ScanBoardAccessor;
using SI.ControllerMode;
using SI.ControllerMode.Equipment;
using SI.ControllerMode.XxController;
using Singleton;

namespace ControllerParamOperate.Example
{
    /// <summary>
    /// 示例：主程序选择设备并执行一个智能设置步骤
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // Short-circuiting keeps args[1] from being read when fewer than two arguments exist;
            // names must match enum members exactly in case, so "CardByUsb2 PointDistribute"
            // parses but "cardbyusb2" fails.
            if (args.Length < 2
                || !Enum.TryParse(args[0], out EquipmentConnectionMode mode)
                || !Enum.TryParse(args[1], out AutoSetStepType step))
            {
                Console.WriteLine("usage: Example <CardByRj45|CardByUsb2|HubByRj45|MarsHubByRj45> <step, e.g. PointDistribute>");
                return 1;
            }

            //选中设备
            var equipment = new AbstractEquipment { IpAddress = "127.0.0.1" };
            // NormalSingleton hands out one instance per type, so any later reader of the same
            // Instance sees this mode and list.
            NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentConnectionMode = mode;
            NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentList.Add(equipment);

            //芯片与接收卡参数
            ChipManager.Instance.ChipBasePropList.Add(new ChipBaseProp { ChipType = "ExampleChip" });
            // Must equal the name added just above, since GetChipBaseProp matches with == and
            // returns null for any unknown name.
            SmartSettingConstValue.Instance.NextStepParamInstance.ChipType = "ExampleChip";
            SmartSettingConstValue.Instance.NextStepParamInstance.ModuleGroup = 1;
            SmartSettingConstValue.Instance.NextStepParamInstance.ChipNumPerColor = 1;
            var constData = CommonConstValue.Instance.ReceiverCardInstance.ConstData;
            constData.CabinetConstructionInfo.ModuleInfos = new[] { new ModuleInfo { ScanType = 16 } };
            constData.CapabilityParam.PointCountPerDriver = 0x0140;

            //MX设备及其能力
            var device = new XxDeviceInfo { Ip = equipment.IpAddress };
            // The Ip is copied from the selected equipment, so both records carry the same
            // address.
            NormalSingleton<XxDeviceInfoManagerService>.Instance.DeviceInfoList.Add(device);
            // The hardware entry is keyed by the device object itself, not by its Ip.
            NormalSingleton<XxControllerHwController>.Instance.HwList[device] = new XxControllerHw { Capability = new XxControllerCapability { SmartHWScreen = true } };

            var oper = ContrllerParamOperCommon.Instance.ControllerParamOper;
            var hitScreenParam = new HitScreenParam { BackWidth = 1920, BackHeight = 1080, MidWidth = 64, MidHeight = 32, BackColor = Color.Black, MidColor = Color.White };
            oper.EnterSmartMode();
            oper.SetDVIHitScreenDisplay(step, hitScreenParam);
            oper.AddLightPoint(2);
            oper.RemoveLightPoint();
            oper.ClearAllLightPoint();
            oper.ExitDVIHitScreenDisplay(step);
            oper.ExitSmartMode();

            foreach (var package in ((ScanBoardDevice)SendScanBoardParameters.Instance.Accessor).ReceivedPackages)
            {
                // Short payloads print as hex pairs, so {1,2,3,4} gives "01-02-03-04"; a 20-byte
                // payload prints as "20 bytes".
                var data = package.DataThree.Length > 16 ? $"{package.DataThree.Length} bytes" : BitConverter.ToString(package.DataThree);
                // X8 pads to eight uppercase hex digits, e.g. 0x1F prints as 0x0000001F.
                Console.WriteLine($"scan board 0x{package.ScanboardAddr:X8}: {data}");
            }
            foreach (var request in NormalSingleton<ControlBase>.Instance.Requests)
            {
                Console.WriteLine($"controller {request.Verb} {request.Url} {request.Body}");
            }
            return 0;
        }
    }
}
