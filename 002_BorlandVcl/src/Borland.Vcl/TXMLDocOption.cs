/*
 * Six XML document options as ordinals 0 to 5, paired with a flags set whose values are their bit
 * masks.
 */
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.XmlIntf")]
    public enum TXMLDocOption : byte
    {
        doNodeAutoCreate = 0,
        doNodeAutoIndent = 1,
        doAttrNull = 2,
        doAutoPrefix = 3,
        doNamespaceDecl = 4,
        doAutoSave = 5
    }
}

namespace Borland.Vcl
{
    /// <summary>
    /// Each mask is 1 shifted left by the matching ordinal, so doAutoPrefix (3) gives 8, and
    /// doNodeAutoCreate plus doAutoSave gives 0x21.
    /// </summary>
    [Serializable]
    [TUnitName("Borland.Vcl.XmlIntf")]
    [Flags]
    [TSetElementType(typeof(TXMLDocOption))]
    public enum TXMLDocOptions : byte
    {
        doNodeAutoCreate = 1,
        doNodeAutoIndent = 2,
        doAttrNull = 4,
        doAutoPrefix = 8,
        doNamespaceDecl = 0x10,
        doAutoSave = 0x20
    }
}
