/*
 * Holds XML node-type and schema type-name tables, plus helpers that build DOM nodes, raise XML
 * errors, detect a stream's character encoding and edit an XML declaration string. Each class's
 * static constructor first fills its own fields, then forces the static constructors of the types
 * it depends on to run in a fixed order, then calls an empty Initialize method. DetectCharEncoding
 * passes one ReadBufferState through ReadBytesAt, BytesMatchAt, DetectFourByteEncoding and
 * DetectBomEncoding, which all read or compare the same four-byte buffer. CheckEncoding uses
 * CopyString, ExtractAttrValue and EncodingMatches to find the encoding attribute, then
 * DeleteString to remove it when its value is not in the allowed list.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DelphiSystem = Borland.Delphi.Units.System;

namespace Borland.Vcl.Units
{
  public sealed class XmlIntf {
    /// <summary>
    /// Node type names by position; index 0 holds an empty string, so the twelve named entries
    /// start at index 1.
    /// </summary>
    public static readonly string[] NodeTypeNames;
    
    /// <summary>
    /// The table is assigned before the RunClassConstructor calls. Each call returns only once that
    /// type's static constructor has finished, or at once if it is already running on this thread.
    /// InitializeXmlIntf runs last.
    /// </summary>
    static XmlIntf() {
      NodeTypeNames = new string[] {"", "Element", "Attribute", "Text", "CDATASection", "EntityRef", "Entity", "ProcessingInstr", "Comment", "Document", "DocumentType", "DocumentFragment", "Notation"};
      RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlDom).TypeHandle);
      InitializeXmlIntf();
    }
    
    /// <summary>
    /// Empty hook called at the end of the static constructor; calling it directly also does
    /// nothing.
    /// </summary>
    public static void InitializeXmlIntf() {
    }
  }

  public sealed class XmlSchemaTags {
    /// <summary>
    /// Forty-six type names in a fixed order; LegacyTypeNames below holds eleven more.
    /// </summary>
    public static readonly string[] BuiltInTypeNames;
    public static readonly string[] LegacyTypeNames;
    
    static XmlSchemaTags() {
      BuiltInTypeNames = new string[] {"string", "boolean", "decimal", "float", "double", "duration", "dateTime", "time", "date", "gYearMonth", "gYear", "gMonthDay", "gDay", "gMonth", "hexBinary", "base64Binary", "anyURI", "QName", "NOTATION", "normalizedString", "token", "language", "IDREFS", "ENTITIES", "NMTOKEN", "NMTOKENS", "Name", "NCName", "ID", "IDREF", "ENTITY", "integer", "nonPositiveInteger", "negativeInteger", "long", "int", "short", "byte", "nonNegativeInteger", "unsignedLong", "unsignedInt", "unsignedShort", "unsignedByte", "positiveInteger", "anySimpleType", "anyType"};
      LegacyTypeNames = new string[] {"timeDuration", "binary", "uriReference", "timeInstant", "recurringDate", "recurringDay", "month", "year", "timePeriod", "recurringDuration", "century"};
      RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
      InitializeXmlSchemaTags();
    }
    
    public static void InitializeXmlSchemaTags() {
    }
  }

  public sealed class XmlSchema {
    /// <summary>
    /// Public, static and not readonly, so any code can reassign it after the static constructor
    /// sets it.
    /// </summary>
    public static string XMLSchemaURI;
    
    /// <summary>
    /// XmlSchema forces XmlDoc's static constructor, and XmlDoc's forces XmlSchema's. The runtime
    /// breaks this cycle by returning from the inner call while the outer constructor is still
    /// running, so which fields are set at that moment depends on which class is touched first.
    /// </summary>
    static XmlSchema() {
      XMLSchemaURI = "http://www.w3.org/2001/XMLSchema";
      RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlDom).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlDoc).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlIntf).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlSchemaTags).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlConst).TypeHandle);
      InitializeXmlSchema();
    }
    
    public static void InitializeXmlSchema() {
    }
  }

  public sealed class XmlDoc {
    internal static readonly string DefaultNodeIndent;
    /// <summary>
    /// Two entries: add-attribute at index 0 and remove-attribute at index 1.
    /// </summary>
    internal static readonly TNodeChange[] AttrChangeTypeMap;
    /// <summary>
    /// These lists have the form EncodingMatches accepts. Its CompareText test ignores case, so
    /// "utf-16" matches "UTF-16".
    /// </summary>
    internal static readonly string[] SingleByteEncodingNames;
    internal static readonly string[] UnicodeEncodingNames;
    
    static XmlDoc() {
      DefaultNodeIndent = "  ";
      AttrChangeTypeMap = new TNodeChange[] {TNodeChange.ncAddAttribute, TNodeChange.ncRemoveAttribute};
      SingleByteEncodingNames = new string[] {"ISO-8859-1", "US-ASCII"};
      UnicodeEncodingNames = new string[] {"UTF-16", "UCS-2", "UNICODE"};
      RuntimeHelpers.RunClassConstructor(typeof(global::Borland.Delphi.Units.System).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlDom).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlIntf).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlSchema).TypeHandle);
      RuntimeHelpers.RunClassConstructor(typeof(XmlConst).TypeHandle);
      InitializeXmlDoc();
    }
    
    /// <summary>
    /// Never returns normally: it always throws EXMLDocError carrying Msg, so code after a call to
    /// it does not run.
    /// </summary>
    public static void XMLDocError(string Msg)
    {
      throw new EXMLDocError(Msg);
    }

    /// <summary>
    /// Passes Msg and Args, with the factory's MessageFormat, to EXMLDocError.CreateFmt and throws
    /// the exception it returns.
    /// </summary>
    public static void XMLDocError(string Msg, params object[] Args)
    {
      throw EXMLDocError.CreateFmt(EXMLDocError.EXMLDocErrorFactory.MessageFormat, Msg, Args);
    }

    /// <summary>
    /// For elements and attributes, AddlData is the namespace URI; a null or empty value selects
    /// the non-namespace create call. For processing instructions it is the data, and other kinds
    /// ignore it. Example: ("item", ntElement, "") calls createElement("item"), while ("item",
    /// ntElement, "ns") calls createElementNS("ns", "item").
    /// </summary>
    public static IDOMNode CreateDOMNode(IDOMDocument Doc, string NameOrData, TNodeType NodeType = TNodeType.ntElement, string AddlData = "")
    {
      IDOMNode Result = default(IDOMNode);
      switch (NodeType)
      {
        case TNodeType.ntElement:
          if (string.IsNullOrEmpty(AddlData))
            Result = Doc.createElement(NameOrData);
          else
            Result = Doc.createElementNS(AddlData, NameOrData);
          break;
        case TNodeType.ntAttribute:
          if (string.IsNullOrEmpty(AddlData))
            Result = Doc.createAttribute(NameOrData);
          else
            Result = Doc.createAttributeNS(AddlData, NameOrData);
          break;
        case TNodeType.ntText:
          Result = Doc.createTextNode(NameOrData);
          break;
        case TNodeType.ntCData:
          Result = Doc.createCDATASection(NameOrData);
          break;
        case TNodeType.ntEntityRef:
          Result = Doc.createEntityReference(NameOrData);
          break;
        case TNodeType.ntProcessingInstr:
          Result = Doc.createProcessingInstruction(NameOrData, AddlData);
          break;
        case TNodeType.ntComment:
          Result = Doc.createComment(NameOrData);
          break;
        case TNodeType.ntDocFragment:
          Result = Doc.createDocumentFragment();
          break;
        // These four kinds cannot be created here and throw through XMLDocError with the loaded
        // resource string. A node type with no case at all leaves Result null.
        case TNodeType.ntReserved:
        case TNodeType.ntEntity:
        case TNodeType.ntDocument:
        case TNodeType.ntDocType:
          XMLDocError(DelphiSystem.LoadResString(typeof(XmlConst), "Borland.Vcl.XmlConst:SInvalidNodeType"));
          break;
      }
      return Result;
    }

    internal static bool IsQuoteChar(char C)
    {
      // True only for the single-quote and double-quote characters.
      bool Result = (C == '\'' || C == '"');
      return Result;
    }

    /// <summary>
    /// Finds AttrName anywhere in AttrLine with the 1-based Pos, scans to the first quote after it,
    /// and takes the text up to the next quote. Default is returned only when the name is absent.
    /// If the name is found but no quote follows before the last character, Result stays null.
    /// </summary>
    internal static string ExtractAttrValue(string AttrName, string AttrLine, string Default = "")
    {
      string Result = default(string);
      int AttrPos = DelphiSystem.Pos(AttrName, AttrLine);
      int Mx = (AttrLine != null) ? AttrLine.Length : 0;
      if (AttrPos > 0)
      {
        int I = AttrPos + ((AttrName != null) ? AttrName.Length : 0);
        while (I < Mx && !IsQuoteChar(AttrLine[I - 1])) { I++; }
        if (I < Mx)
        {
          // J scans for the closing quote the same way but also stops at Mx, so a quote in the
          // last character ends the scan with J == Mx. Continuing the example, Substring(10, 16 -
          // 10 - 1) gives UTF-8, because 0-based index 10 is the character just after the opening
          // quote.
          int J = I + 1;
          while (J < Mx && !IsQuoteChar(AttrLine[J - 1])) { J++; }
          Result = AttrLine.Substring(I, (J - I) - 1);
        }
      }
      else
        Result = Default;
      return Result;
    }

    /// <summary>
    /// Seeks S to the absolute offset At, reads up to four bytes into ARead and returns the count
    /// read. Callers compare ARead only after this returns 4.
    /// </summary>
    internal static int ReadBytesAt(ref ReadBufferState State, int At)
    {
      int Result = default(int);
      State.S.Seek(At, TSeekOrigin.soBeginning);
      Result = State.S.Read(ref State.ARead, 4);
      return Result;
    }

    /// <summary>
    /// Compares the first 1 to 4 bytes of ARead with AArray; a null, empty or longer pattern gives
    /// false. Example: the pattern {0xfe, 0xff} matches whenever ARead starts with those two bytes,
    /// whatever follows.
    /// </summary>
    internal static bool BytesMatchAt(ref ReadBufferState State, params byte[] AArray)
    {
      bool Result = default(bool);
      switch ((AArray != null) ? AArray.Length : 0)
      {
        case 1:
          Result = State.ARead[0] == AArray[0];
          break;
        case 2:
          Result = (State.ARead[0] == AArray[0]) && (State.ARead[1] == AArray[1]);
          break;
        case 3:
          Result = (State.ARead[0] == AArray[0]) && (State.ARead[1] == AArray[1]) && (State.ARead[2] == AArray[2]);
          break;
        case 4:
          Result = (State.ARead[0] == AArray[0]) && (State.ARead[1] == AArray[1]) && (State.ARead[2] == AArray[2]) && (State.ARead[3] == AArray[3]);
          break;
        default:
          Result = false;
          break;
      }
      return Result;
    }

    /// <summary>
    /// Tries fixed four-byte patterns against ARead in order and returns the first hit. The last
    /// two branches call ReadBytesAt at AIndex + 4, + 8 and + 12, which moves the stream and
    /// replaces ARead, so State no longer holds the bytes at AIndex when this returns.
    /// </summary>
    internal static TXMLEncodingType DetectFourByteEncoding(ref ReadBufferState State)
    {
      TXMLEncodingType Result = TXMLEncodingType.xetUnknown;
      if (BytesMatchAt(ref State, new byte[] {0x0, 0x0, 0xfe, 0xff}))
        Result = TXMLEncodingType.xetUCS_4BE;
      else if (BytesMatchAt(ref State, new byte[] {0xff, 0xfe, 0x0, 0x0}))
        Result = TXMLEncodingType.xetUCS_4LE;
      else if (BytesMatchAt(ref State, new byte[] {0x0, 0x0, 0xff, 0xfe}))
        Result = TXMLEncodingType.xetUCS_4Order2134;
      else if (BytesMatchAt(ref State, new byte[] {0xfe, 0xff, 0x0, 0x0}))
        Result = TXMLEncodingType.xetUCS_4Order3412;
      else if (BytesMatchAt(ref State, new byte[] {0x0, 0x3c, 0x0, 0x3f}))
        Result = TXMLEncodingType.xetUTF_16BELike;
      else if (BytesMatchAt(ref State, new byte[] {0x3c, 0x0, 0x3f, 0x0}))
        Result = TXMLEncodingType.xetUTF_16LELike;
      else if (BytesMatchAt(ref State, new byte[] {0x3c, 0x3f, 0x78, 0x6d}))
        Result = TXMLEncodingType.xetUTF_8Like;
      else if (BytesMatchAt(ref State, new byte[] {0x4c, 0x6f, 0xa7, 0x94}))
        Result = TXMLEncodingType.xetEBCDICLike;
      else if (BytesMatchAt(ref State, new byte[] {0x0, 0x0, 0x0, 0x3c}))
      {
        // Reached only when the first block matched. The next block decides between the big-endian
        // result and a wider check of three further blocks, each of which must read fully and
        // match.
        if ((ReadBytesAt(ref State, State.AIndex + 4) == 4)
          && BytesMatchAt(ref State, new byte[] {0x0, 0x0, 0x0, 0x3f}))
          Result = TXMLEncodingType.xetUCS_4BE;
        else if ((ReadBytesAt(ref State, State.AIndex + 4) == 4)
          && BytesMatchAt(ref State, new byte[] {0x3c, 0x0, 0x0, 0x0})
          && (ReadBytesAt(ref State, State.AIndex + 8) == 4)
          && BytesMatchAt(ref State, new byte[] {0x0, 0x0, 0x3c, 0x0})
          && (ReadBytesAt(ref State, State.AIndex + 12) == 4)
          && BytesMatchAt(ref State, new byte[] {0x0, 0x3c, 0x0, 0x0}))
          Result = TXMLEncodingType.xetUCS_4Like;
      }
      else if (BytesMatchAt(ref State, new byte[] {0x3c, 0x0, 0x0, 0x0})
        && (ReadBytesAt(ref State, State.AIndex + 4) == 4)
        && BytesMatchAt(ref State, new byte[] {0x3f, 0x0, 0x0, 0x0}))
        Result = TXMLEncodingType.xetUCS_4LE;
      return Result;
    }

    /// <summary>
    /// Only the block at offset 0 is tested for a byte order mark; at any later AIndex this returns
    /// xetUnknown at once.
    /// </summary>
    internal static TXMLEncodingType DetectBomEncoding(ref ReadBufferState State)
    {
      TXMLEncodingType Result = default(TXMLEncodingType);
      if (State.AIndex != 0)
        return TXMLEncodingType.xetUnknown;
      if (BytesMatchAt(ref State, new byte[] {0xfe, 0xff}))
        Result = TXMLEncodingType.xetUTF_16BE;
      else if (BytesMatchAt(ref State, new byte[] {0xff, 0xfe}))
        Result = TXMLEncodingType.xetUTF_16LE;
      else
        Result = TXMLEncodingType.xetUnknown;
      return Result;
    }

    /// <summary>
    /// Scans the stream from its start one byte offset at a time, stopping when a pattern is
    /// recognised or fewer than four bytes remain from AIndex. A stream shorter than four bytes
    /// returns xetUnknown without any test. The finally block restores the stream position whether
    /// detection succeeds or throws.
    /// </summary>
    public static TXMLEncodingType DetectCharEncoding(TStream S)
    {
      TXMLEncodingType Result = default(TXMLEncodingType);
      ReadBufferState State = new ReadBufferState();
      State.S = S;
      State.ARead = new byte[4];
      Result = TXMLEncodingType.xetUnknown;
      int OldPos = (int)S.Position;
      try
      {
        State.AIndex = 0;
        while ((Result == TXMLEncodingType.xetUnknown) && (ReadBytesAt(ref State, State.AIndex) == 4))
        {
          // Offsets 0 and 2 run the same two checks, offsets 1 and 3 skip them, and every offset
          // then falls through to the three-byte test. Example: at AIndex 6, 6 % 4 is 2, so the
          // four-byte and byte-order-mark checks run.
          int Offset = State.AIndex % 4;
          if (Offset == 0)
          {
            Result = DetectFourByteEncoding(ref State);
            if (Result == TXMLEncodingType.xetUnknown)
              Result = DetectBomEncoding(ref State);
          }
          else if (Offset == 2)
          {
            Result = DetectFourByteEncoding(ref State);
            if (Result == TXMLEncodingType.xetUnknown)
              Result = DetectBomEncoding(ref State);
          }
          if (Result == TXMLEncodingType.xetUnknown)
          {
            // Runs at every offset while the result is still unknown, comparing only the first
            // three bytes of whatever ARead holds at this point.
            if (BytesMatchAt(ref State, new byte[] {0xef, 0xbb, 0xbf}))
              Result = TXMLEncodingType.xetUTF_8;
          }
          
          // Advances one byte, not four, so a pattern starting at any offset is tested on some
          // pass.
          State.AIndex++;
        }
      }
      finally { S.Position = OldPos; }
      return Result;
    }

    /// <summary>
    /// CompareText ignores case, and a null or empty list gives false. Example: "iso-8859-1"
    /// matches "ISO-8859-1".
    /// </summary>
    internal static bool EncodingMatches(string Encoding, params string[] EncodingList)
    {
      int Count = (EncodingList != null) ? EncodingList.Length : 0;
      for (int Index = 0; Index < Count; Index++)
        if (SysUtils.CompareText(EncodingList[Index], Encoding) == 0)
          return true;
      return false;
    }

    /// <summary>
    /// Reads the attribute from the first 50 characters only, but finds "encoding" for deletion
    /// with Pos over the whole string, which gives its first occurrence. XMLData is left unchanged
    /// when the value is empty or missing, or when it is in ValidEncodings.
    /// </summary>
    public static void CheckEncoding(ref string XMLData, params string[] ValidEncodings)
    {
      string E = ExtractAttrValue("encoding", CopyString(XMLData, 1, 50), "");
      if (!string.IsNullOrEmpty(E) && !EncodingMatches(E, ValidEncodings))
      {
        int Index = DelphiSystem.Pos("encoding", XMLData);
        // Removes 12 characters more than the value, starting at the 'e' of encoding. For
        // encoding="UTF-8" that is 5 + 12 = 17 characters: the 16-character attribute plus the
        // character after it. DeleteString takes a 0-based index, hence Index - 1 from the 1-based
        // Pos.
        int Count = E.Length + 12;
        DeleteString(ref XMLData, Index - 1, Count);
      }
    }

    /// <summary>
    /// Keeps one entry per (TagName, NamespaceURI) pair, compared ordinally with null equal to
    /// empty. A match gets NodeClass, or, when NodeClass is null, is removed by shifting later
    /// entries down and shrinking the array. No match appends a new entry, even when NodeClass is
    /// null.
    /// </summary>
    internal static void AddNodeClassInfo(ref TNodeClassInfo[] NodeClasses, TXMLNode.TXMLNodeClass NodeClass, string TagName, string NamespaceURI)
    {
      int OldLen = (NodeClasses != null) ? NodeClasses.Length : 0;
      for (int I = 0; I < OldLen; I++)
      {
        if (StringsEqual(NodeClasses[I].NodeName, TagName) && StringsEqual(NodeClasses[I].NamespaceURI, NamespaceURI))
        {
          if (NodeClass != null)
            NodeClasses[I].NodeClass = NodeClass;
          else
          {
            for (int J = I; J < OldLen - 1; J++)
              NodeClasses[J] = NodeClasses[J + 1];
            Array.Resize<TNodeClassInfo>(ref NodeClasses, OldLen - 1);
          }
          return;
        }
      }
      Array.Resize<TNodeClassInfo>(ref NodeClasses, OldLen + 1);
      NodeClasses[OldLen].NodeName = TagName;
      NodeClasses[OldLen].NodeClass = NodeClass;
      NodeClasses[OldLen].NamespaceURI = NamespaceURI;
    }

    /// <summary>
    /// Example: starting from an empty AttrStr, ("version", "1.0"), then ("encoding", ""), then
    /// ("standalone", "yes") give version="1.0" standalone="yes". An empty value adds nothing, and
    /// the space goes in only when AttrStr already has text.
    /// </summary>
    internal static void AppendItem(ref string AttrStr, string AttrName, string AttrValue)
    {
      if (!string.IsNullOrEmpty(AttrValue))
      {
        if (!string.IsNullOrEmpty(AttrStr))
          AttrStr = AttrStr + " ";
        AttrStr = AttrStr + SysUtils.Format("%s=\"%s\"", new object[] {AttrName, AttrValue});
      }
    }

    /// <summary>
    /// Encoding.UTF8.GetBytes throws ArgumentNullException when S is null.
    /// </summary>
    internal static AnsiString UTF8Encode(string S)
    {
      AnsiString Result = default(AnsiString);
      Result.Data = global::System.Text.Encoding.UTF8.GetBytes(S);
      return Result;
    }

    private static bool StringsEqual(string A, string B)
    {
      // Null and empty compare equal; otherwise the match is exact and case-sensitive.
      return string.CompareOrdinal(A ?? "", B ?? "") == 0;
    }

    /// <summary>
    /// 1-based substring with clamping: an Index below 1 starts at 1, and Count is cut at the end
    /// of S. Example: CopyString(s, 1, 50) on a 30-character s returns all 30 characters. An Index
    /// past the end or a Count of zero or less returns "".
    /// </summary>
    private static string CopyString(string S, int Index, int Count)
    {
      if (S == null || Count <= 0 || Index > S.Length)
        return "";
      if (Index < 1)
        Index = 1;
      if (Count > S.Length - Index + 1)
        Count = S.Length - Index + 1;
      return S.Substring(Index - 1, Count);
    }

    /// <summary>
    /// Unlike CopyString, Index here is 0-based. An out-of-range Index or a Count of zero or less
    /// leaves S unchanged, and Count is cut at the end of S. Example: "abcdef" with Index 4 and
    /// Count 10 becomes "abcd".
    /// </summary>
    private static void DeleteString(ref string S, int Index, int Count)
    {
      if (S == null || Index < 0 || Index >= S.Length || Count <= 0)
        return;
      if (Count > S.Length - Index)
        Count = S.Length - Index;
      S = S.Remove(Index, Count);
    }
    
    public static void InitializeXmlDoc() {
    }
  }

  // The XmlConst unit: the resource strings of the XML units.
  public sealed class XmlConst {
    public static string SMissingNode = "IDOMNode required";
    public static string SNoAttributes = "Attributes are not supported on this node type";
    public static string SInvalidNodeType = "Invalid node type";
    public static string SMismatchedRegItems = "Mismatched paramaters to RegisterChildNodes";
    public static string SNotSingleTextNode = "Element \"%s\" does not contain a single text node";
    public static string SNotActive = "No active document";
    public static string SNodeNotFound = "Node \"%s\" not found";
    public static string SNodeReadOnly = "Node is readonly";
    public static string SNotOnHostedNode = "Invalid operation on a hosted node";
  }

  // The bytes DetectCharEncoding reads at one position of the stream S.
  internal struct ReadBufferState {
    /// <summary>
    /// The stream being inspected; ReadBytesAt seeks it to an absolute offset, so its position
    /// changes on every read.
    /// </summary>
    public TStream S;
    /// <summary>
    /// Four-byte buffer allocated by DetectCharEncoding and overwritten by each ReadBytesAt call.
    /// </summary>
    public byte[] ARead;
    /// <summary>
    /// Offset of the block under test; DetectBomEncoding acts only when it is 0.
    /// </summary>
    public int AIndex;
  }
}
