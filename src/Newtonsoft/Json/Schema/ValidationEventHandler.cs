namespace Newtonsoft.Json.Schema
{
	/// <summary>
	/// Handlers take the usual sender and event-args pair and attach with +=.
	/// </summary>
	public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
}
