using System;

namespace LitJson
{
	/// <summary>
	/// Allows renaming a member when it is being serialized to or deserialized
	/// from JSON. This name can be completely different from what the field or
	/// property is normally named. LitJson can optionally accept the original
	/// member's name whenever this alias is in use.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class JsonAlias : Attribute
	{
		/// <summary>
		/// Create a new alias for a member.
		/// </summary>
		/// <param name="aliasName">What to use in place of the original name of the member.</param>
		/// <param name="acceptOriginalName">If true, the serializer will accept the original name of the member along with the alias.</param>
		public JsonAlias(string aliasName, bool acceptOriginalName = false)
		{
			this.Alias = aliasName;
			this.AcceptOriginal = acceptOriginalName;
		}

		/// <summary>
		/// What to use in place of the original name of the member.
		/// </summary>
		public string Alias { get; private set; }
		/// <summary>
		/// Whether to accept the original name of the member along with the alias while deserializing JSON.
		/// </summary>
		public bool AcceptOriginal { get; private set; }
	}
}
