namespace Common.Log
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum ErrLevel
    {
        Info,
    }

    /// <summary>
    /// 日志信息
    /// </summary>
    public class MsgInfo
    {
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 级别
        /// </summary>
        public ErrLevel ErrLevel { get; set; }
    }
}
