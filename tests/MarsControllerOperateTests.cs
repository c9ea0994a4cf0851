/*
 * Checks the Mars operator's full package sequence. Entering smart mode sends work mode 01, two
 * setup writes, three writes for each of 16 indexes and one closing write, and returns Complete.
 */
using System.Collections.Generic;
using Common.SmartSetting.Enum;
using ProtocalLibComomon;
using SI.ControllerMode;
using Xunit;

namespace ControllerParamOperate.Tests
{
    public class MarsControllerOperateTests
    {
        [Fact]
        public void SmartModePackagesReachTheScanBoards()
        {
            var oper = Host.Select(EquipmentConnectionMode.MarsHubByRj45);

            Assert.Equal(PackageResult.Complete, oper.EnterSmartMode());

            var expected = new List<(uint, string)> { (0x02000040, "01"), (0x02000028, "00000000"), (0x02000024, "00020002") };
            for (int i = 0; i < 16; i++)
            {
                // For each index, the first address steps by 0x20 in two banks of eight, and the
                // third steps by 9 in banks of four, four and eight; for example, index 5 gives
                // 0x020000BA.
                expected.Add(((uint)(i < 8 ? 0x31000000 + i * 0x20 : 0x31000200 + (i - 8) * 0x20), "E803"));
                expected.Add(((uint)(0x04000000 + i * 0x1000), new string('0', 4000)));
                expected.Add(((uint)(i < 4 ? 0x02000051 + i * 9 : i < 8 ? 0x020000B1 + (i - 4) * 9 : 0x02000131 + (i - 8) * 9), "000200020000"));
            }
            expected.Add((0x03100100, "00"));
            Assert.Equal(expected, Host.Sent());

            Host.Device.ReceivedPackages.Clear();
            oper.SetControlSmartMode(ControlWorkMode.TestMode);
            Assert.Equal(PackageResult.Success, oper.ExitSmartMode());
            Assert.Equal(new List<(uint, string)> { (0x02000040, "01"), (0x02000040, "00") }, Host.Sent());
        }
    }
}
