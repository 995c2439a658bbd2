namespace Thesis.Utility
{
    /// <summary>
    /// 连接字符串的 HDR：第一行是否为列名
    /// </summary>
    public enum ProviderHDR
    {
        Yes,
        No
    }

    /// <summary>
    /// 连接字符串的 IMEX 模式
    /// </summary>
    public enum ProviderIMEX
    {
        Write = 0,
        Read = 1,
        Linked = 2
    }
}
