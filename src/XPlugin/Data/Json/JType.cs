/*
 * Seven JSON value kinds; None (0) is distinct from the JSON Null kind (1).
 */
namespace XPlugin.Data.Json
{
    public enum JType
    {
        None,
        Null,
        Bool,
        Number,
        String,
        Object,
        Array,
    }
}
