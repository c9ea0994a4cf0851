/*
 * Holds a chip catalog that callers fill and then search by name. Instance delegates to
 * NormalSingleton, so both ways of reaching it share one list.
 */
using System.Collections.Generic;
using System.Linq;
using Singleton;

namespace Nova.DMLayer.Object.ChipManager
{
    /// <summary>
    /// 芯片管理
    /// </summary>
    public class ChipManager
    {
        /// <summary>
        /// 获得实例（与NormalSingleton&lt;ChipManager&gt;.Instance为同一对象）
        /// </summary>
        public static ChipManager Instance => NormalSingleton<ChipManager>.Instance;

        /// <summary>
        /// 芯片目录（由主程序填写）
        /// </summary>
        public List<ChipBaseProp> ChipBasePropList { get; } = new List<ChipBaseProp>();

        /// <summary>
        /// 按芯片名称获取芯片基本属性
        /// </summary>
        /// <param name="chipType">芯片名称</param>
        /// <returns>未知芯片返回null</returns>
        public ChipBaseProp GetChipBaseProp(string chipType)
        {
            // The comparison is ordinal and case-sensitive, and with duplicate names the earliest
            // added entry wins.
            return ChipBasePropList.FirstOrDefault(p => p.ChipType == chipType);
        }
    }
}
