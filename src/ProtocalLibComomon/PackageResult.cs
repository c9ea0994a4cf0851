/*
 * Three outcomes a package send can report.
 */
namespace ProtocalLibComomon
{
    /// <summary>
    /// 包发送结果
    /// </summary>
    public enum PackageResult
    {
        Success,
        Complete,
        Failure,
    }
}
