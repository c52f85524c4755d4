using System;
using System.Collections.Generic;

namespace LitJson
{
	/// <summary>
	/// Specifies fields and properties that should be skipped during Serialization and Deserialization
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class JsonIgnore : Attribute
	{
		/// <summary>
		/// Explicitly ignores this type or member both serializing and deserializing.
		/// </summary>
		public JsonIgnore()
		{
			this.Usage = JsonIgnoreWhen.Serializing | JsonIgnoreWhen.Deserializing;
		}

		/// <summary>
		/// Explicitly specifies when to ignore a type or member
		/// </summary>
		public JsonIgnore(JsonIgnoreWhen usage)
		{
			this.Usage = usage;
		}

		/// <summary>
		/// When to ignore a type or member.
		/// </summary>
		public JsonIgnoreWhen Usage { get; private set; }
	}

	/// <summary>
	/// Specify additional member names to ignore using strings
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
	public class JsonIgnoreMember : Attribute
	{
		/// <summary>
		/// Explicitly ignores this member(s) both serializing and deserializing.
		/// </summary>
		public JsonIgnoreMember(params string[] members) : this((ICollection<string>)members) {}

		/// <summary>
		/// Explicitly ignores this member(s) both serializing and deserializing.
		/// </summary>
		public JsonIgnoreMember(ICollection<string> members)
		{
			this.Members = new HashSet<string>(members);
		}

		public HashSet<string> Members { get; private set; }
	}

	/// <summary>
	/// Specify when to ignore a type or member.
	/// </summary>
	public enum JsonIgnoreWhen
	{
		/// <summary>
		/// Ignore when serializing.
		/// </summary>
		Serializing = 0x01,
		/// <summary>
		/// Ignore when deserializing.
		/// </summary>
		Deserializing = 0x02,
	}
}
