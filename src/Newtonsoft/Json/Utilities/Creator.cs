/*
 * Parameterless generic factory delegate; covariant T lets Creator<string> serve as
 * Creator<object>.
 */
namespace Newtonsoft.Json.Utilities
{
	internal delegate T Creator<out T>();
}
