namespace Newtonsoft.Json.Serialization
{
	/// <summary>
	/// Arguments arrive as a params array; T appears nowhere in the signature.
	/// </summary>
	public delegate object ObjectConstructor<T>(params object[] args);
}
