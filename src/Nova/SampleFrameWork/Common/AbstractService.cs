namespace Nova.SampleFrameWork.Common
{
    /// <summary>
    /// 服务基类
    /// </summary>
    /// <typeparam name="T">服务类型</typeparam>
    public abstract class AbstractService<T>
    {
    }
}
