namespace PrivoTia.Config
{
    /// <summary>
    /// 含有識別名稱的物件
    /// </summary>
    public interface IObjectWithName
    {
        /// <summary>
        /// 取得識別名稱
        /// </summary>
        string Name { get; }
    }
}
