namespace XPlugin.Data.Json
{
    /// <summary>
    /// Untyped form of ImporterFunc&lt;TJson, TValue&gt;: both the input and the result are plain
    /// objects.
    /// </summary>
    internal delegate object ImporterFunc(object input);

    /// <summary>
    /// 导入委托
    /// </summary>
    /// <typeparam name="TJson">源对象类型( JSON对象)</typeparam>
    /// <typeparam name="TValue">转换之后的类型</typeparam>
    /// <param name="input">JSON对象</param>
    /// <returns>转换之后的实体类</returns>
    public delegate TValue ImporterFunc<TJson, TValue>(TJson input);
}
