// Stand-in for the MX controller's web API (a device): the JSON bodies are composed from
// their arguments, and each request that would reach the controller is kept, in order,
// as (verb, url, body) and answered with Success.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ProtocalLibComomon;

namespace ControllerLib
{
    /// <summary>
    /// MX控制器接口
    /// </summary>
    public class ControlBase
    {
        /// <summary>
        /// 区域
        /// </summary>
        public class RegionRect
        {
            public int x { get; set; }
            public int y { get; set; }
            public int width { get; set; }
            public int height { get; set; }
        }

        /// <summary>
        /// 已到达控制器的请求，按到达顺序
        /// </summary>
        public List<(string Verb, string Url, string Body)> Requests { get; } = new List<(string Verb, string Url, string Body)>();

        /// <summary>
        /// 校正模式开关
        /// </summary>
        public string GetControlHitScreenEnJsonStr(bool enable)
        {
            return $"{{\"enable\":{(enable ? "true" : "false")}}}";
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        public string GetControlHitScreenBackGroundJsonStr(Color color)
        {
            return $"{{\"color\":{ToJson(color)}}}";
        }

        /// <summary>
        /// 绘制单个区域
        /// </summary>
        public string GetControlHitScreenDrawregionJsonStr(Color color, int x, int y, int width, int height)
        {
            return $"{{\"color\":{ToJson(color)},\"region\":{ToJson(new RegionRect { x = x, y = y, width = width, height = height })}}}";
        }

        /// <summary>
        /// 绘制多个区域
        /// </summary>
        public string GetControlHitScreenDrawMutiRegionJsonStr(Color background, Color color, RegionRect totalRect, List<RegionRect> regions)
        {
            return $"{{\"background\":{ToJson(background)},\"color\":{ToJson(color)},\"totalRect\":{ToJson(totalRect)},\"regions\":[{string.Join(",", regions.Select(ToJson))}]}}";
        }

        /// <summary>
        /// 发送数据（PUT）
        /// </summary>
        public PackageResult SendURLData(string json, string url)
        {
            Requests.Add(("PUT", url, json));
            return PackageResult.Success;
        }

        /// <summary>
        /// 发送数据（POST）
        /// </summary>
        public PackageResult PostURLData(string json, string url)
        {
            Requests.Add(("POST", url, json));
            return PackageResult.Success;
        }

        private static string ToJson(Color color)
        {
            return $"{{\"r\":{color.R},\"g\":{color.G},\"b\":{color.B}}}";
        }

        private static string ToJson(RegionRect rect)
        {
            return $"{{\"x\":{rect.x},\"y\":{rect.y},\"width\":{rect.width},\"height\":{rect.height}}}";
        }
    }
}
