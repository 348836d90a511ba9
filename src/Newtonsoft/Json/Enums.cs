using System;

namespace Newtonsoft.Json
{
	public enum NullValueHandling
	{
		Include,
		Ignore
	}

	public enum ObjectCreationHandling
	{
		Auto,
		Reuse,
		Replace
	}

	[Flags]
	public enum PreserveReferencesHandling
	{
		None = 0,
		Objects = 1,
		Arrays = 2,
		All = 3
	}

	public enum ReferenceLoopHandling
	{
		Error,
		Ignore,
		Serialize
	}

	public enum Required
	{
		Default,
		AllowNull,
		Always
	}

	[Flags]
	public enum TypeNameHandling
	{
		None = 0,
		Objects = 1,
		Arrays = 2,
		Auto = 4,
		/// <summary>
		/// All is Objects | Arrays (1 | 2 = 3); it does not include Auto (4).
		/// </summary>
		All = 3
	}
}
