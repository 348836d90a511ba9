using Newtonsoft.Json.Converters;
using System;

namespace Newtonsoft.Json.Serialization
{
	public interface IContractResolver
	{
		/// <summary>
		/// Maps a CLR type to the contract that describes how it is serialized.
		/// </summary>
		JsonContract ResolveContract(Type type);
	}
}
