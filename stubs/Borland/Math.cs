// Replaces the Delphi for .NET runtime unit Math (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. Only the members that the first commit calls.
using System;

namespace Borland.Vcl.Units
{
	public static class Math
	{
		public static int Min(int A, int B) { return A < B ? A : B; }
	}
}
