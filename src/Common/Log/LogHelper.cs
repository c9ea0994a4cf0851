using System;
using System.Diagnostics;

namespace Common.Log
{
    /// <summary>
    /// 日志（写入System.Diagnostics.Trace）
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="msgInfo">日志信息</param>
        public static void WriteLog(MsgInfo msgInfo)
        {
            Trace.WriteLine(msgInfo.Content, msgInfo.ErrLevel.ToString());
        }

        /// <summary>
        /// 写异常日志
        /// </summary>
        /// <param name="content">内容</param>
        /// <param name="ex">异常</param>
        public static void WriteLog(string content, Exception ex)
        {
            Trace.TraceError($"{content}: {ex}");
        }
    }
}
