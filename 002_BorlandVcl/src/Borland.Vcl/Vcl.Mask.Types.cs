// The Mask unit's types that the first commit uses and does not declare.
using System;

namespace Borland.Vcl
{
	/// <summary>Marks a string that is an edit mask.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TEditMaskAttribute : Attribute { }

	/// <summary>Marks a string that is a masked edit's text, literals and blanks included.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TMaskedTextAttribute : Attribute { }
}
