// The Dialogs unit's types that the first commit uses and does not declare.
using System;

namespace Borland.Vcl
{
	/// <summary>Marks an OFNOTIFYEX parameter (the CDN_INCLUDEITEM notification of an open dialog).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class TOFNotifyExAttribute : Attribute { }
}
