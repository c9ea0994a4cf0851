/*
 * Checks that SetCommand picks the operator class from the connection mode stored in the shared
 * SelectedEquipmentManager, with both card modes giving the CX operator. Test parallelization is
 * turned off because every test in the assembly reads and writes the same singletons.
 */
using System;
using ControllerParamOperate;
using SI.ControllerMode;
using SI.ControllerMode.Equipment;
using Singleton;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ControllerParamOperate.Tests
{
    public class SelectionTests
    {
        [Theory]
        [InlineData(EquipmentConnectionMode.CardByRj45, typeof(CXControllerOperate))]
        [InlineData(EquipmentConnectionMode.CardByUsb2, typeof(CXControllerOperate))]
        [InlineData(EquipmentConnectionMode.HubByRj45, typeof(MXControllerOperate))]
        [InlineData(EquipmentConnectionMode.MarsHubByRj45, typeof(MarsControllerOperate))]
        public void SetCommandPicksTheOperatorOfTheSelectedConnectionMode(EquipmentConnectionMode mode, Type operatorType)
        {
            NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentConnectionMode = mode;

            ContrllerParamOperCommon.Instance.SetCommand();

            Assert.IsType(operatorType, ContrllerParamOperCommon.Instance.ControllerParamOper);
        }
    }
}
