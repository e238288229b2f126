// Replaces the Delphi for .NET runtime unit RTLConsts (Borland.VclRtl.dll): outside code that the first
// commit uses and does not hold. The first commit names the unit only to run its initialization; these are
// the resource strings of the runtime's Classes errors, one static field each (System.LoadResString finds
// "Borland.Vcl.RTLConsts:Name" as the field Name).
using System;

namespace Borland.Vcl.Units
{
	public static class RTLConsts
	{
		public static string SListIndexError = "List index out of bounds (%d)";
		public static string SSortedListError = "Operation not allowed on sorted list";
		public static string SDuplicateString = "String list does not allow duplicates";
		public static string SReadError = "Stream read error";
		public static string SWriteError = "Stream write error";
		public static string SInvalidPropertyValue = "Invalid property value";
		public static string SAssignError = "Cannot assign a %s to a %s";
		public static string SDuplicateName = "A component named %s already exists";
		public static string SInvalidName = "''%s'' is not a valid component name";
		public static string SResNotFound = "Resource %s not found";
	}
}
