namespace Newtonsoft.Json.Converters
{
	/// <summary>
	/// Version can only be read; Encoding and Standalone can also be set.
	/// </summary>
	internal interface IXmlDeclaration : IXmlNode
	{
		string Version
		{
			get;
		}

		string Encoding
		{
			get;
			set;
		}

		string Standalone
		{
			get;
			set;
		}
	}
}
