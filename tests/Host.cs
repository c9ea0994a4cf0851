using System;
using System.Collections.Generic;
using System.Linq;
using ControllerLib;
using ScanBoardAccessor;
using SI.ControllerMode;
using SI.ControllerMode.Equipment;
using Singleton;

namespace ControllerParamOperate.Tests
{
    /// <summary>
    /// What the host program does before a step: select the equipment's mode and take the operator.
    /// </summary>
    static class Host
    {
        /// <summary>
        /// The cast holds only because the accessor of SendScanBoardParameters is a
        /// ScanBoardDevice.
        /// </summary>
        public static ScanBoardDevice Device => (ScanBoardDevice)SendScanBoardParameters.Instance.Accessor;

        /// <summary>
        /// The mode must be set before SetCommand, which picks the operator from it. The records
        /// are cleared after SetCommand, so only what the step sends afterwards is compared. They
        /// are shared singletons kept across tests.
        /// </summary>
        public static IControllerParamCommand Select(EquipmentConnectionMode mode)
        {
            NormalSingleton<SelectedEquipmentManager>.Instance.SelectedEquipmentConnectionMode = mode;
            ContrllerParamOperCommon.Instance.SetCommand();
            Device.ReceivedPackages.Clear();
            NormalSingleton<ControlBase>.Instance.Requests.Clear();
            return ContrllerParamOperCommon.Instance.ControllerParamOper;
        }

        /// <summary>
        /// What reached the scan boards, as (address, data in hex).
        /// </summary>
        public static List<(uint, string)> Sent()
        {
            // Convert.ToHexString gives upper-case hex with no separators, so expected data must
            // be written that way, e.g. "E803".
            return Device.ReceivedPackages.Select(p => (p.ScanboardAddr, Convert.ToHexString(p.DataThree))).ToList();
        }
    }
}
