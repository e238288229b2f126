/*
 * Holds the single static reference to the published-games form. When the class is first used, it
 * forces the static initialization of the UI, HTTP client, XML, math and game units it depends on,
 * in a listed order, and then calls an empty initializer.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Vcl.Units;

namespace PublishedGamesUnit.Units
{
  public sealed class PublishedGamesUnit {
    /// <summary>
    /// No initializer, so it stays null until code outside this class assigns it.
    /// </summary>
    public static global::PublishedGamesUnit.TfrmPublished frmPublished;

    /// <summary>
    /// Each RunClassConstructor call returns once that type's static constructor has finished. It
    /// returns at once if that constructor already ran, or is still running on this thread because
    /// it forced this class first.
    /// </summary>
    static PublishedGamesUnit() {
      RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Grids).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::TypesUnit.Units.TypesUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::IdBaseComponent.Units.IdBaseComponent).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::IdComponent.Units.IdComponent).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::IdTCPConnection.Units.IdTCPConnection).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::IdTCPClient.Units.IdTCPClient).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::IdHTTP.Units.IdHTTP).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::MiscFuncs.Units.MiscFuncs).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Vcl.Units.Math).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlDom).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlIntf).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::StringConstsUnit.Units.StringConstsUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::GamePrefsUnit.Units.GamePrefsUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::ConstsUnit.Units.ConstsUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlDoc).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(global::MainUnit.Units.MainUnit).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
      InitializeUnitDependencies();
    }
    
    /// <summary>
    /// Empty; the static constructor calls it last, and calling it again does nothing.
    /// </summary>
    public static void InitializeUnitDependencies() {
    }
  }
}
