using System.Drawing;

namespace Common.SmartSetting.CommonData
{
    /// <summary>
    /// 打屏参数（背景及中间区域的宽高与颜色）
    /// </summary>
    public class HitScreenParam
    {
        /// <summary>
        /// 背景宽度
        /// </summary>
        public int BackWidth { get; set; }
        /// <summary>
        /// 背景高度
        /// </summary>
        public int BackHeight { get; set; }
        /// <summary>
        /// 中间区域宽度
        /// </summary>
        public int MidWidth { get; set; }
        /// <summary>
        /// 中间区域高度
        /// </summary>
        public int MidHeight { get; set; }
        /// <summary>
        /// 背景颜色
        /// </summary>
        public Color BackColor { get; set; }
        /// <summary>
        /// 中间区域颜色
        /// </summary>
        public Color MidColor { get; set; }
    }
}
