namespace Nova.DMLayer.Common
{
    /// <summary>
    /// 模组扫描类型，值为扫描数减一，按字节下发
    /// </summary>
    public enum ModuleScanType
    {
    }
}
