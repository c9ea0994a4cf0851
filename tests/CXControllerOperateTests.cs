/*
 * Checks the CX operator, which is picked for the card connection modes, by the scan-board
 * packages it sends for CBB hit-screen steps. It also checks the chip register byte packing that
 * it shares with the Mars operator. The constructor rewrites the shared singletons before every
 * test, and each test then gets its operator through Host.Select, which empties the recorded
 * packages first.
 */
using System;
using System.Collections.Generic;
using Common.Params;
using Common.SmartSetting.CommonData;
using Common.SmartSetting.Enum;
using Nova.DMLayer.Object.ChipManager;
using Nova.DMLayer.Object.ReceivingCardManager;
using Nova.DMLayer.Object.RegValue;
using ScanBoardAccessor;
using SI.ControllerMode;
using Xunit;

namespace ControllerParamOperate.Tests
{
    public class CXControllerOperateTests
    {
        public CXControllerOperateTests()
        {
            ChipManager.Instance.ChipBasePropList.Clear();
            ChipManager.Instance.ChipBasePropList.Add(new ChipBaseProp
            {
                ChipType = "CBB", SupportCbb = true, ChipTypeValue = 0x15, MaxChipCountPerDriver = 4, MinChipCountPerDriver = 1, ScanLength = 8,
            });
            ConstFunctionList.Instance.IsSupportScanCbb = true;
            var nextStep = SmartSettingConstValue.Instance.NextStepParamInstance;
            nextStep.ChipType = "CBB";
            nextStep.ModuleGroup = 2;
            nextStep.ChipNumPerColor = 1;
            var constData = CommonConstValue.Instance.ReceiverCardInstance.ConstData;
            // The expected bytes below come from these values: ScanType 4 goes out as 03,
            // PointCountPerDriver 0x0140 goes out as low byte 40 then high byte 01, and the
            // module's DataRGBCode 0x24 and ParallelMode 0x02 go out as 24 and 02.
            constData.CabinetConstructionInfo.ModuleInfos = new[] { new ModuleInfo { ScanType = 4, DataRGBCode = 0x24, ParallelMode = 0x02 } };
            constData.CapabilityParam.PointCountPerDriver = 0x0140;
            constData.CapabilityParam.DataRGBCode = 0x06;
        }

        [Fact]
        public void CbbHitScreenSendsScanTypeAndPointCountThenFinishes()
        {
            var oper = Host.Select(EquipmentConnectionMode.CardByRj45);

            Assert.True(oper.SetCbbHitScreenDisplay(AutoSetStepType.FoundLongestLine, new HitScreenParam()));
            Assert.True(oper.SetCbbHitScreenDisplay(AutoSetStepType.SetFinished, new HitScreenParam()));

            // The first step sends the 0x21 color state and then the scan-type command; the
            // finishing step sends 0x71 and then three zero bytes to the draw-point address.
            Assert.Equal(new List<(uint, string)>
            {
                (0x02000104, "21"), (0x02000188, "0A03400101"),
                (0x02000104, "71"), (SmartParam.SmartDrawPointAddress, "000000"),
            }, Host.Sent());
        }

        [Fact]
        public void CbbLoadCompSendsTheRegisteredChipAndReceiverCardCodes()
        {
            var oper = Host.Select(EquipmentConnectionMode.CardByUsb2);

            Assert.True(oper.SetCbbHitScreenDisplay(AutoSetStepType.DetermineLoadComp, new HitScreenParam()));

            // The order is chip type value 0x15, then receiver-card capability code 06, then
            // module code 24, and last the parallel mode 02 at the next register.
            Assert.Equal(new List<(uint, string)> { (0x020008B8, "15"), (0x020008B8, "06"), (0x020008B8, "24"), (0x020008B9, "02") }, Host.Sent());
        }

        [Fact]
        public void CbbHitScreenWithoutParamSendsNothing()
        {
            var oper = Host.Select(EquipmentConnectionMode.CardByRj45);

            // A null parameter is refused before any package goes out.
            Assert.False(oper.SetCbbHitScreenDisplay(AutoSetStepType.FoundLongestLine, null));
            Assert.Empty(Host.Sent());
        }

        [Fact]
        public void ChipRegValuesToBytesPacksEachGroupLittleEndian()
        {
            var groups = new[] { new RegValueGroup { Red = 0x0102, Green = 0x0304, Blue = 0x0506, VRed = 0x0708 }, null };
            var expected = new byte[1024];
            new byte[] { 2, 1, 4, 3, 6, 5, 8, 7 }.CopyTo(expected, 0);

            // Both operators must give the same 1024-byte buffer: each group is written as Red,
            // Green, Blue, VRed in little-endian byte pairs, and null entries or null or empty
            // arrays leave zeros.
            foreach (var toBytes in new Func<RegValueGroup[], byte[]>[] { CXControllerOperate.ChipRegValuesToBytes, MarsControllerOperate.ChipRegValuesToBytes })
            {
                Assert.Equal(expected, toBytes(groups));
                Assert.Equal(new byte[1024], toBytes(null));
                Assert.Equal(new byte[1024], toBytes(new RegValueGroup[0]));
            }
        }
    }
}
