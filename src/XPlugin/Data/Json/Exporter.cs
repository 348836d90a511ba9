using LitJson;
using UnityEngine;

namespace XPlugin.Data.Json
{
    /// <summary>
    /// Untyped form of ExporterFunc&lt;T&gt;: obj arrives as a plain object.
    /// </summary>
    internal delegate void ExporterFunc(object obj, JsonWriter writer);

    /// <summary>
    /// 导出委托
    /// </summary>
    /// <typeparam name="T">实体类</typeparam>
    /// <param name="obj">实体类引用</param>
    /// <param name="writer">JsonWriter</param>
    public delegate void ExporterFunc<T>(T obj, JsonWriter writer);
}
