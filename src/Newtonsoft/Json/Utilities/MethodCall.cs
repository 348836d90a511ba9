/*
 * Delegate calling a method on a target with params arguments; TResult is covariant.
 */
namespace Newtonsoft.Json.Utilities
{
	internal delegate TResult MethodCall<T, out TResult>(T target, params object[] args);
}
