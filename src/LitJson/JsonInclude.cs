using System;

namespace LitJson
{
	/// <summary>
	/// Used to include private members in JSON serialization and deserialization.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class JsonInclude : Attribute {}
}
