using System.Collections;
using System.Collections.Generic;

namespace Newtonsoft.Json.Linq
{
	public interface IJEnumerable<out T> : IEnumerable<T>, IEnumerable where T : JToken
	{
		/// <summary>
		/// The indexer always yields a JToken sequence, whatever T is.
		/// </summary>
		IJEnumerable<JToken> this[object key] { get; }
	}
}
