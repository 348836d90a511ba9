namespace Newtonsoft.Json.Schema
{
	/// <summary>
	/// None is 0, the default for an unset field of this type.
	/// </summary>
	public enum UndefinedSchemaIdHandling
	{
		None,
		UseTypeName,
		UseAssemblyQualifiedName
	}
}
