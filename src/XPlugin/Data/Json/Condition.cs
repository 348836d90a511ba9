/*
 * Internal enum of five states, InArray through Value, numbered 0 to 4.
 */
namespace XPlugin.Data.Json
{
    internal enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
