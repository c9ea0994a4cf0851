/*
 * Checks that the operator picked for the hub-over-RJ45 mode clears the hardware screen with one
 * PUT that has an empty JSON body.
 */
using ControllerLib;
using SI.ControllerMode;
using Singleton;
using Xunit;

namespace ControllerParamOperate.Tests
{
    public class MXControllerOperateTests
    {
        [Fact]
        public void ClearReachesTheController()
        {
            var oper = (MXControllerOperate)Host.Select(EquipmentConnectionMode.HubByRj45);

            oper.Clear();

            Assert.Equal(new[] { ("PUT", "/api/v1/device/hwscreen/clear", "{}") }, NormalSingleton<ControlBase>.Instance.Requests);
        }
    }
}
