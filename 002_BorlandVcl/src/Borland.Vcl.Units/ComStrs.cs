/*
 * Defines resource-key string constants for the common-control messages, and its static
 * constructor forces the System unit's class constructor to run before calling InitializeComStrs.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
namespace Borland.Vcl.Units
{
	/// <summary>
	/// ComStrs.pas
	/// </summary>
	public sealed class ComStrs
	{
		///<summary>
		///Borland.Vcl.ComStrs:sInvalidOwner
		///</summary>
		[global::Borland.Delphi.TResourceKeyStringAttribute]
		public const string sInvalidOwner = "Borland.Vcl.ComStrs:sInvalidOwner";
		///<summary>
		///Borland.Vcl.ComStrs:sInvalidComCtl32
		///</summary>
		[global::Borland.Delphi.TResourceKeyStringAttribute]
		public const string sInvalidComCtl32 = "Borland.Vcl.ComStrs:sInvalidComCtl32";
		
		/// <summary>
		/// RunClassConstructor runs a type's class constructor at most once, so System is
		/// initialized first no matter which type is touched first.
		/// </summary>
		static ComStrs()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
			InitializeComStrs();
		}
		
		public static void InitializeComStrs()
		{
		}
	}
}
