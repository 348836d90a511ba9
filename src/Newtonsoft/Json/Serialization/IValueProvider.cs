using Newtonsoft.Json.Utilities;

namespace Newtonsoft.Json.Serialization
{
	public interface IValueProvider
	{
		/// <summary>
		/// target is the object instance that holds the member being written.
		/// </summary>
		void SetValue(object target, object value);

		object GetValue(object target);
	}
}
