/*
 * Wraps System.Xml nodes behind the IDOM* interfaces for five node kinds: document fragments,
 * comments, general character data, text and CDATA sections. Each wrapper receives an XmlNode in
 * its constructor and hands it to its base class. Nearly every member here hides an inherited
 * member with `new` and simply calls the base version. Each explicit interface implementation
 * calls the class's own protected internal method, so calls through an interface and calls on the
 * class run the same code. TCLRDOMCharacterData does the real work for character data by casting
 * the wrapped node to XmlCharacterData. TCLRDOMText.splitText cuts text nodes in two, and each
 * static constructor makes sure the ClrXmlDom unit is initialized before the type is used.
 */
using System.ComponentModel;
using System.Xml;
using System.Xml.Schema;
using Borland.Delphi;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
  /// <summary>
  /// Wrapper for a document-fragment XmlNode. It adds no behaviour of its own: child management,
  /// cloning and the read-only node properties all come from TCLRDOMNode through the forwarding
  /// members below.
  /// </summary>
  [TUnitName("Borland.Vcl.ClrXmlDom")]
  public class TCLRDOMDocumentFragment : TCLRDOMNode, IDOMDocumentFragment, IDOMNode
  {
    /// <summary>
    /// Forces the static constructor of the ClrXmlDom unit class to run before this type is used,
    /// so unit-level setup is done first. RunClassConstructor runs a class constructor at most
    /// once, so repeating it in every wrapper type costs nothing after the first.
    /// </summary>
    static TCLRDOMDocumentFragment()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ClrXmlDom).TypeHandle);
    }

    /// <summary>
    /// Nothing in this constructor checks which kind of XmlNode it receives. Whatever is passed is
    /// handed unchanged to TCLRDOMNode.
    /// </summary>
    public TCLRDOMDocumentFragment(XmlNode ANode) : base(ANode)
    {
    }

    /// <summary>
    /// `new` hides the inherited member of the same name rather than overriding it. A call through
    /// a TCLRDOMNode reference still reaches the base version, but both return the same value here
    /// because this body only calls base.
    /// </summary>
    new protected internal string get_nodeName()
    {
      string Result = base.get_nodeName();
      return Result;
    }

    new protected internal string get_nodeValue()
    {
      string Result = base.get_nodeValue();
      return Result;
    }

    new protected internal void set_nodeValue(string value)
    {
      base.set_nodeValue(value);
    }

    new protected internal ushort get_nodeType()
    {
      ushort Result = base.get_nodeType();
      return Result;
    }

    new protected internal IDOMNode get_parentNode()
    {
      IDOMNode Result = base.get_parentNode();
      return Result;
    }

    new protected internal IDOMNodeList get_childNodes()
    {
      IDOMNodeList Result = base.get_childNodes();
      return Result;
    }

    new protected internal IDOMNode get_firstChild()
    {
      IDOMNode Result = base.get_firstChild();
      return Result;
    }

    new protected internal IDOMNode get_lastChild()
    {
      IDOMNode Result = base.get_lastChild();
      return Result;
    }

    new protected internal IDOMNode get_previousSibling()
    {
      IDOMNode Result = base.get_previousSibling();
      return Result;
    }

    new protected internal IDOMNode get_nextSibling()
    {
      IDOMNode Result = base.get_nextSibling();
      return Result;
    }

    new protected internal IDOMNamedNodeMap get_attributes()
    {
      IDOMNamedNodeMap Result = base.get_attributes();
      return Result;
    }

    new protected internal IDOMDocument get_ownerDocument()
    {
      IDOMDocument Result = base.get_ownerDocument();
      return Result;
    }

    new protected internal string get_namespaceURI()
    {
      string Result = base.get_namespaceURI();
      return Result;
    }

    new protected internal string get_prefix()
    {
      string Result = base.get_prefix();
      return Result;
    }

    new protected internal string get_localName()
    {
      string Result = base.get_localName();
      return Result;
    }

    /// <summary>
    /// Passes both nodes straight to the base implementation and returns whatever node it reports
    /// as inserted.
    /// </summary>
    new protected internal IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
    {
      IDOMNode Result = base.insertBefore(newChild, refChild);
      return Result;
    }
    /// <summary>
    /// Calls made through an IDOMNode reference arrive here and are routed to the protected
    /// internal insertBefore above. The interface path and the class path therefore share one body.
    /// </summary>
    IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
    {
      return insertBefore(newChild, refChild);
    }

    new protected internal IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
    {
      IDOMNode Result = base.replaceChild(newChild, oldChild);
      return Result;
    }
    IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
    {
      return replaceChild(newChild, oldChild);
    }

    new protected internal IDOMNode removeChild([In] IDOMNode childNode)
    {
      IDOMNode Result = base.removeChild(childNode);
      return Result;
    }
    IDOMNode IDOMNode.removeChild(IDOMNode childNode)
    {
      return removeChild(childNode);
    }

    new protected internal IDOMNode appendChild([In] IDOMNode newChild)
    {
      IDOMNode Result = base.appendChild(newChild);
      return Result;
    }
    IDOMNode IDOMNode.appendChild(IDOMNode newChild)
    {
      return appendChild(newChild);
    }

    new protected internal WordBool hasChildNodes()
    {
      WordBool Result = base.hasChildNodes();
      return Result;
    }
    WordBool IDOMNode.hasChildNodes()
    {
      return hasChildNodes();
    }

    /// <summary>
    /// The deep flag is passed through unchanged, so whether child nodes are copied is decided
    /// entirely by the base cloneNode.
    /// </summary>
    new protected internal IDOMNode cloneNode(WordBool deep)
    {
      IDOMNode Result = base.cloneNode(deep);
      return Result;
    }
    IDOMNode IDOMNode.cloneNode(WordBool deep)
    {
      return cloneNode(deep);
    }

    new protected internal void normalize()
    {
      base.normalize();
    }
    void IDOMNode.normalize()
    {
      normalize();
    }

    /// <summary>
    /// The feature and version strings are passed through unchanged. This class answers feature
    /// queries no differently from a plain node.
    /// </summary>
    new protected internal WordBool supports([In] string feature, [In] string version)
    {
      WordBool Result = base.supports(feature, version);
      return Result;
    }
    WordBool IDOMNode.supports(string feature, string version)
    {
      return supports(feature, version);
    }

  }

  /// <summary>
  /// Wrapper for a comment node. Its character-data operations (data, length, substring, insert,
  /// delete, replace) come from TCLRDOMCharacterData. Like the fragment wrapper, it only forwards.
  /// </summary>
  [TUnitName("Borland.Vcl.ClrXmlDom")]
  public class TCLRDOMComment : TCLRDOMCharacterData, IDOMComment, IDOMNode, IDOMCharacterData
  {
    /// <summary>
    /// Runs the ClrXmlDom unit initialization first, as every wrapper type in this file does.
    /// </summary>
    static TCLRDOMComment()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ClrXmlDom).TypeHandle);
    }

    /// <summary>
    /// The node is expected to be an XmlCharacterData. The cast in TCLRDOMCharacterData only checks
    /// this on the first character-data call, not here.
    /// </summary>
    public TCLRDOMComment(XmlNode ANode) : base(ANode)
    {
    }

    /// <summary>
    /// Reaches TCLRDOMCharacterData.get_data, which reads XmlCharacterData.Data of the wrapped
    /// comment, so the comment text comes back without the surrounding markup.
    /// </summary>
    new protected internal string get_data()
    {
      string Result = base.get_data();
      return Result;
    }

    new protected internal void set_data([In] string data)
    {
      base.set_data(data);
    }

    new protected internal int get_length()
    {
      int Result = base.get_length();
      return Result;
    }

    /// <summary>
    /// Forwards to the XmlCharacterData-based substring, so offsets count UTF-16 characters of the
    /// comment text.
    /// </summary>
    new protected internal string substringData(int offset, int count)
    {
      string Result = base.substringData(offset, count);
      return Result;
    }
    /// <summary>
    /// Interface calls through IDOMCharacterData land here and go to the forwarding method above.
    /// </summary>
    string IDOMCharacterData.substringData(int offset, int count)
    {
      return substringData(offset, count);
    }

    new protected internal void appendData([In] string data)
    {
      base.appendData(data);
    }
    void IDOMCharacterData.appendData(string data)
    {
      appendData(data);
    }

    new protected internal void insertData(int offset, [In] string data)
    {
      base.insertData(offset, data);
    }
    void IDOMCharacterData.insertData(int offset, string data)
    {
      insertData(offset, data);
    }

    new protected internal void deleteData(int offset, int count)
    {
      base.deleteData(offset, count);
    }
    void IDOMCharacterData.deleteData(int offset, int count)
    {
      deleteData(offset, count);
    }

    /// <summary>
    /// Replacing count characters at offset is done in one call in TCLRDOMCharacterData, not as a
    /// delete followed by an insert at this level.
    /// </summary>
    new protected internal void replaceData(int offset, int count, [In] string data)
    {
      base.replaceData(offset, count, data);
    }
    void IDOMCharacterData.replaceData(int offset, int count, string data)
    {
      replaceData(offset, count, data);
    }

    /// <summary>
    /// Node-level properties such as the name are left to TCLRDOMNode; only character data is
    /// handled by the intermediate class.
    /// </summary>
    new protected internal string get_nodeName()
    {
      string Result = base.get_nodeName();
      return Result;
    }

    new protected internal string get_nodeValue()
    {
      string Result = base.get_nodeValue();
      return Result;
    }

    new protected internal void set_nodeValue(string value)
    {
      base.set_nodeValue(value);
    }

    new protected internal ushort get_nodeType()
    {
      ushort Result = base.get_nodeType();
      return Result;
    }

    new protected internal IDOMNode get_parentNode()
    {
      IDOMNode Result = base.get_parentNode();
      return Result;
    }

    new protected internal IDOMNodeList get_childNodes()
    {
      IDOMNodeList Result = base.get_childNodes();
      return Result;
    }

    new protected internal IDOMNode get_firstChild()
    {
      IDOMNode Result = base.get_firstChild();
      return Result;
    }

    new protected internal IDOMNode get_lastChild()
    {
      IDOMNode Result = base.get_lastChild();
      return Result;
    }

    new protected internal IDOMNode get_previousSibling()
    {
      IDOMNode Result = base.get_previousSibling();
      return Result;
    }

    new protected internal IDOMNode get_nextSibling()
    {
      IDOMNode Result = base.get_nextSibling();
      return Result;
    }

    new protected internal IDOMNamedNodeMap get_attributes()
    {
      IDOMNamedNodeMap Result = base.get_attributes();
      return Result;
    }

    new protected internal IDOMDocument get_ownerDocument()
    {
      IDOMDocument Result = base.get_ownerDocument();
      return Result;
    }

    new protected internal string get_namespaceURI()
    {
      string Result = base.get_namespaceURI();
      return Result;
    }

    new protected internal string get_prefix()
    {
      string Result = base.get_prefix();
      return Result;
    }

    new protected internal string get_localName()
    {
      string Result = base.get_localName();
      return Result;
    }

    new protected internal IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
    {
      IDOMNode Result = base.insertBefore(newChild, refChild);
      return Result;
    }
    IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
    {
      return insertBefore(newChild, refChild);
    }

    new protected internal IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
    {
      IDOMNode Result = base.replaceChild(newChild, oldChild);
      return Result;
    }
    IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
    {
      return replaceChild(newChild, oldChild);
    }

    new protected internal IDOMNode removeChild([In] IDOMNode childNode)
    {
      IDOMNode Result = base.removeChild(childNode);
      return Result;
    }
    IDOMNode IDOMNode.removeChild(IDOMNode childNode)
    {
      return removeChild(childNode);
    }

    new protected internal IDOMNode appendChild([In] IDOMNode newChild)
    {
      IDOMNode Result = base.appendChild(newChild);
      return Result;
    }
    IDOMNode IDOMNode.appendChild(IDOMNode newChild)
    {
      return appendChild(newChild);
    }

    new protected internal WordBool hasChildNodes()
    {
      WordBool Result = base.hasChildNodes();
      return Result;
    }
    WordBool IDOMNode.hasChildNodes()
    {
      return hasChildNodes();
    }

    /// <summary>
    /// Cloning goes through TCLRDOMNode unchanged. Whether the copy is wrapped as a comment again
    /// depends on the base, not on this class.
    /// </summary>
    new protected internal IDOMNode cloneNode(WordBool deep)
    {
      IDOMNode Result = base.cloneNode(deep);
      return Result;
    }
    IDOMNode IDOMNode.cloneNode(WordBool deep)
    {
      return cloneNode(deep);
    }

    new protected internal void normalize()
    {
      base.normalize();
    }
    void IDOMNode.normalize()
    {
      normalize();
    }

    new protected internal WordBool supports([In] string feature, [In] string version)
    {
      WordBool Result = base.supports(feature, version);
      return Result;
    }
    /// <summary>
    /// The last interface bridge in this class. Like the others, it exists only so that
    /// IDOMNode.supports reaches the hiding method.
    /// </summary>
    WordBool IDOMNode.supports(string feature, string version)
    {
      return supports(feature, version);
    }

  }

  /// <summary>
  /// Shared base for comment, text and CDATA wrappers. It maps the IDOMCharacterData operations one
  /// to one onto the XmlCharacterData methods of the wrapped node. Each operation re-casts CLRNode
  /// when it is called, so no separate reference to the character data is stored.
  /// </summary>
  [TUnitName("Borland.Vcl.ClrXmlDom")]
  public class TCLRDOMCharacterData : TCLRDOMNode, IDOMCharacterData, IDOMNode
  {
    /// <summary>
    /// A direct cast, not `as`. If the wrapped node is not an XmlCharacterData, this throws
    /// InvalidCastException. If CLRNode is null, the cast yields null and the caller's member
    /// access then throws NullReferenceException.
    /// </summary>
    internal XmlCharacterData GetCLRCharacterData()
    {
      XmlCharacterData Result = (XmlCharacterData)(CLRNode);
      return Result;
    }

    /// <summary>
    /// Hidden from designers and property grids by Browsable(false). It is still usable from code
    /// to reach the System.Xml node directly.
    /// </summary>
    [Browsable(false)]
    public XmlCharacterData CLRCharacterData
    {
      get
      {
        XmlCharacterData Result = GetCLRCharacterData();
        return Result;
      }
    }

    /// <summary>
    /// Returns XmlCharacterData.Data, the raw text of the node; for a comment this excludes the
    /// delimiters.
    /// </summary>
    new protected internal string get_data()
    {
      string Result = CLRCharacterData.Data;
      return Result;
    }

    /// <summary>
    /// Assigning Data replaces the whole content of the node in place. The node keeps its position
    /// in the tree.
    /// </summary>
    new protected internal void set_data([In] string data)
    {
      CLRCharacterData.Data = data;
    }

    /// <summary>
    /// Length counts UTF-16 code units of Data. For example, "abcdef" gives 6, and this is the
    /// range the offset arguments below are measured against.
    /// </summary>
    new protected internal int get_length()
    {
      int Result = CLRCharacterData.Length;
      return Result;
    }

    /// <summary>
    /// Substring takes a start offset and a character count. Example: on "abcdef", substringData(1,
    /// 3) returns "bcd".
    /// </summary>
    new protected internal string substringData(int offset, int count)
    {
      // Goes through the current cast on every call, so the method always reads the live content
      // of the wrapped node.
      string Result = CLRCharacterData.Substring(offset, count);
      return Result;
    }
    string IDOMCharacterData.substringData(int offset, int count)
    {
      return substringData(offset, count);
    }

    /// <summary>
    /// Adds the given text at the end of the current data. For example, "abc" plus "def" becomes
    /// "abcdef".
    /// </summary>
    new protected internal void appendData([In] string data)
    {
      CLRCharacterData.AppendData(data);
    }
    void IDOMCharacterData.appendData(string data)
    {
      appendData(data);
    }

    /// <summary>
    /// Inserts at a character offset. Example: on "abef", insertData(2, "cd") gives "abcdef".
    /// </summary>
    new protected internal void insertData(int offset, [In] string data)
    {
      CLRCharacterData.InsertData(offset, data);
    }
    void IDOMCharacterData.insertData(int offset, string data)
    {
      insertData(offset, data);
    }

    /// <summary>
    /// Removes count characters starting at offset. Example: on "abcdef", deleteData(1, 2) leaves
    /// "adef".
    /// </summary>
    new protected internal void deleteData(int offset, int count)
    {
      CLRCharacterData.DeleteData(offset, count);
    }
    void IDOMCharacterData.deleteData(int offset, int count)
    {
      deleteData(offset, count);
    }

    /// <summary>
    /// Replaces count characters at offset with the new text in one call. Example: on "abcdef",
    /// replaceData(1, 2, "XY") yields "aXYdef".
    /// </summary>
    new protected internal void replaceData(int offset, int count, [In] string data)
    {
      CLRCharacterData.ReplaceData(offset, count, data);
    }
    /// <summary>
    /// Interface calls through IDOMCharacterData reach the mapping above through this bridge.
    /// </summary>
    void IDOMCharacterData.replaceData(int offset, int count, string data)
    {
      replaceData(offset, count, data);
    }

    /// <summary>
    /// Unit initialization runs before the type is used, as with the other wrappers.
    /// </summary>
    static TCLRDOMCharacterData()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ClrXmlDom).TypeHandle);
    }

    /// <summary>
    /// The cast to XmlCharacterData is not checked here. A node of the wrong kind is only detected
    /// by the first call that uses CLRCharacterData.
    /// </summary>
    public TCLRDOMCharacterData(XmlNode ANode) : base(ANode)
    {
    }

    /// <summary>
    /// The node-level members from here on do not touch XmlCharacterData; they only forward to
    /// TCLRDOMNode.
    /// </summary>
    new protected internal string get_nodeName()
    {
      string Result = base.get_nodeName();
      return Result;
    }

    new protected internal string get_nodeValue()
    {
      string Result = base.get_nodeValue();
      return Result;
    }

    new protected internal void set_nodeValue(string value)
    {
      base.set_nodeValue(value);
    }

    new protected internal ushort get_nodeType()
    {
      ushort Result = base.get_nodeType();
      return Result;
    }

    new protected internal IDOMNode get_parentNode()
    {
      IDOMNode Result = base.get_parentNode();
      return Result;
    }

    new protected internal IDOMNodeList get_childNodes()
    {
      IDOMNodeList Result = base.get_childNodes();
      return Result;
    }

    new protected internal IDOMNode get_firstChild()
    {
      IDOMNode Result = base.get_firstChild();
      return Result;
    }

    new protected internal IDOMNode get_lastChild()
    {
      IDOMNode Result = base.get_lastChild();
      return Result;
    }

    new protected internal IDOMNode get_previousSibling()
    {
      IDOMNode Result = base.get_previousSibling();
      return Result;
    }

    new protected internal IDOMNode get_nextSibling()
    {
      IDOMNode Result = base.get_nextSibling();
      return Result;
    }

    new protected internal IDOMNamedNodeMap get_attributes()
    {
      IDOMNamedNodeMap Result = base.get_attributes();
      return Result;
    }

    new protected internal IDOMDocument get_ownerDocument()
    {
      IDOMDocument Result = base.get_ownerDocument();
      return Result;
    }

    new protected internal string get_namespaceURI()
    {
      string Result = base.get_namespaceURI();
      return Result;
    }

    new protected internal string get_prefix()
    {
      string Result = base.get_prefix();
      return Result;
    }

    new protected internal string get_localName()
    {
      string Result = base.get_localName();
      return Result;
    }

    /// <summary>
    /// Child-management calls are forwarded unchanged. Whether a character-data node accepts
    /// children is left to the base and to System.Xml.
    /// </summary>
    new protected internal IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
    {
      IDOMNode Result = base.insertBefore(newChild, refChild);
      return Result;
    }
    IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
    {
      return insertBefore(newChild, refChild);
    }

    new protected internal IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
    {
      IDOMNode Result = base.replaceChild(newChild, oldChild);
      return Result;
    }
    IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
    {
      return replaceChild(newChild, oldChild);
    }

    new protected internal IDOMNode removeChild([In] IDOMNode childNode)
    {
      IDOMNode Result = base.removeChild(childNode);
      return Result;
    }
    IDOMNode IDOMNode.removeChild(IDOMNode childNode)
    {
      return removeChild(childNode);
    }

    new protected internal IDOMNode appendChild([In] IDOMNode newChild)
    {
      IDOMNode Result = base.appendChild(newChild);
      return Result;
    }
    IDOMNode IDOMNode.appendChild(IDOMNode newChild)
    {
      return appendChild(newChild);
    }

    new protected internal WordBool hasChildNodes()
    {
      WordBool Result = base.hasChildNodes();
      return Result;
    }
    WordBool IDOMNode.hasChildNodes()
    {
      return hasChildNodes();
    }

    new protected internal IDOMNode cloneNode(WordBool deep)
    {
      IDOMNode Result = base.cloneNode(deep);
      return Result;
    }
    IDOMNode IDOMNode.cloneNode(WordBool deep)
    {
      return cloneNode(deep);
    }

    new protected internal void normalize()
    {
      base.normalize();
    }
    void IDOMNode.normalize()
    {
      normalize();
    }

    new protected internal WordBool supports([In] string feature, [In] string version)
    {
      WordBool Result = base.supports(feature, version);
      return Result;
    }
    /// <summary>
    /// The final bridge of the character-data wrapper. It keeps IDOMNode.supports pointing at this
    /// class's hiding method.
    /// </summary>
    WordBool IDOMNode.supports(string feature, string version)
    {
      return supports(feature, version);
    }

  }

  /// <summary>
  /// Wrapper for a CDATA section. It inherits from TCLRDOMText, so splitText and every
  /// character-data operation come from that class and, through it, from TCLRDOMCharacterData.
  /// </summary>
  [TUnitName("Borland.Vcl.ClrXmlDom")]
  public class TCLRDOMCDATASection : TCLRDOMText, IDOMCDATASection, IDOMCharacterData, IDOMNode, IDOMText
  {
    /// <summary>
    /// Unit initialization runs first, as for every wrapper in this file.
    /// </summary>
    static TCLRDOMCDATASection()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ClrXmlDom).TypeHandle);
    }

    /// <summary>
    /// The node goes up through TCLRDOMText and TCLRDOMCharacterData to TCLRDOMNode without being
    /// checked or converted.
    /// </summary>
    public TCLRDOMCDATASection(XmlNode ANode) : base(ANode)
    {
    }

    /// <summary>
    /// Uses TCLRDOMText.splitText. If the wrapped node is not an XmlText, that method builds the
    /// tail as a new CDATA section and inserts it after this one.
    /// </summary>
    new protected internal IDOMText splitText(int offset)
    {
      IDOMText Result = base.splitText(offset);
      return Result;
    }
    /// <summary>
    /// Interface calls to IDOMText.splitText are routed to the hiding method above, so both paths
    /// end in TCLRDOMText.splitText.
    /// </summary>
    IDOMText IDOMText.splitText(int offset)
    {
      return splitText(offset);
    }

    /// <summary>
    /// Node properties are inherited unchanged through the text and character-data layers.
    /// </summary>
    new protected internal string get_nodeName()
    {
      string Result = base.get_nodeName();
      return Result;
    }

    new protected internal string get_nodeValue()
    {
      string Result = base.get_nodeValue();
      return Result;
    }

    new protected internal void set_nodeValue(string value)
    {
      base.set_nodeValue(value);
    }

    new protected internal ushort get_nodeType()
    {
      ushort Result = base.get_nodeType();
      return Result;
    }

    new protected internal IDOMNode get_parentNode()
    {
      IDOMNode Result = base.get_parentNode();
      return Result;
    }

    new protected internal IDOMNodeList get_childNodes()
    {
      IDOMNodeList Result = base.get_childNodes();
      return Result;
    }

    new protected internal IDOMNode get_firstChild()
    {
      IDOMNode Result = base.get_firstChild();
      return Result;
    }

    new protected internal IDOMNode get_lastChild()
    {
      IDOMNode Result = base.get_lastChild();
      return Result;
    }

    new protected internal IDOMNode get_previousSibling()
    {
      IDOMNode Result = base.get_previousSibling();
      return Result;
    }

    new protected internal IDOMNode get_nextSibling()
    {
      IDOMNode Result = base.get_nextSibling();
      return Result;
    }

    new protected internal IDOMNamedNodeMap get_attributes()
    {
      IDOMNamedNodeMap Result = base.get_attributes();
      return Result;
    }

    new protected internal IDOMDocument get_ownerDocument()
    {
      IDOMDocument Result = base.get_ownerDocument();
      return Result;
    }

    new protected internal string get_namespaceURI()
    {
      string Result = base.get_namespaceURI();
      return Result;
    }

    new protected internal string get_prefix()
    {
      string Result = base.get_prefix();
      return Result;
    }

    new protected internal string get_localName()
    {
      string Result = base.get_localName();
      return Result;
    }

    new protected internal IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
    {
      IDOMNode Result = base.insertBefore(newChild, refChild);
      return Result;
    }
    IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
    {
      return insertBefore(newChild, refChild);
    }

    new protected internal IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
    {
      IDOMNode Result = base.replaceChild(newChild, oldChild);
      return Result;
    }
    IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
    {
      return replaceChild(newChild, oldChild);
    }

    new protected internal IDOMNode removeChild([In] IDOMNode childNode)
    {
      IDOMNode Result = base.removeChild(childNode);
      return Result;
    }
    IDOMNode IDOMNode.removeChild(IDOMNode childNode)
    {
      return removeChild(childNode);
    }

    new protected internal IDOMNode appendChild([In] IDOMNode newChild)
    {
      IDOMNode Result = base.appendChild(newChild);
      return Result;
    }
    IDOMNode IDOMNode.appendChild(IDOMNode newChild)
    {
      return appendChild(newChild);
    }

    new protected internal WordBool hasChildNodes()
    {
      WordBool Result = base.hasChildNodes();
      return Result;
    }
    WordBool IDOMNode.hasChildNodes()
    {
      return hasChildNodes();
    }

    new protected internal IDOMNode cloneNode(WordBool deep)
    {
      IDOMNode Result = base.cloneNode(deep);
      return Result;
    }
    IDOMNode IDOMNode.cloneNode(WordBool deep)
    {
      return cloneNode(deep);
    }

    new protected internal void normalize()
    {
      base.normalize();
    }
    void IDOMNode.normalize()
    {
      normalize();
    }

    new protected internal WordBool supports([In] string feature, [In] string version)
    {
      WordBool Result = base.supports(feature, version);
      return Result;
    }
    WordBool IDOMNode.supports(string feature, string version)
    {
      return supports(feature, version);
    }

    /// <summary>
    /// get_data resolves to TCLRDOMCharacterData.get_data through TCLRDOMText, so the result is the
    /// unescaped section content.
    /// </summary>
    new protected internal string get_data()
    {
      string Result = base.get_data();
      return Result;
    }

    new protected internal void set_data([In] string data)
    {
      base.set_data(data);
    }

    new protected internal int get_length()
    {
      int Result = base.get_length();
      return Result;
    }

    /// <summary>
    /// Offsets are counted on the section content itself, not on its markup.
    /// </summary>
    new protected internal string substringData(int offset, int count)
    {
      string Result = base.substringData(offset, count);
      return Result;
    }
    string IDOMCharacterData.substringData(int offset, int count)
    {
      return substringData(offset, count);
    }

    new protected internal void appendData([In] string data)
    {
      base.appendData(data);
    }
    void IDOMCharacterData.appendData(string data)
    {
      appendData(data);
    }

    new protected internal void insertData(int offset, [In] string data)
    {
      base.insertData(offset, data);
    }
    void IDOMCharacterData.insertData(int offset, string data)
    {
      insertData(offset, data);
    }

    new protected internal void deleteData(int offset, int count)
    {
      base.deleteData(offset, count);
    }
    void IDOMCharacterData.deleteData(int offset, int count)
    {
      deleteData(offset, count);
    }

    /// <summary>
    /// As with the other character-data members, the replacement is done in a single
    /// XmlCharacterData.ReplaceData call on the wrapped node.
    /// </summary>
    new protected internal void replaceData(int offset, int count, [In] string data)
    {
      base.replaceData(offset, count, data);
    }
    void IDOMCharacterData.replaceData(int offset, int count, string data)
    {
      replaceData(offset, count, data);
    }

  }

  /// <summary>
  /// Wrapper for text nodes and the base of the CDATA wrapper. Besides forwarding, it adds
  /// splitText, which cuts one node into two adjacent character-data nodes and returns a wrapper
  /// for the second part.
  /// </summary>
  [TUnitName("Borland.Vcl.ClrXmlDom")]
  public class TCLRDOMText : TCLRDOMCharacterData, IDOMText, IDOMNode, IDOMCharacterData
  {
    /// <summary>
    /// Splits at a character offset. The wrapped node keeps the text before the offset, and the
    /// returned node holds the rest. Example: "abcdef" split at 2 leaves "ab" here and returns a
    /// node holding "cdef".
    /// </summary>
    protected internal IDOMText splitText(int offset)
    {
      XmlNode NewNode;
      // An XmlText node splits itself: XmlText.SplitText shortens this node, creates the tail
      // node, and places it right after this one in the parent.
      if (CLRNode is XmlText)
        NewNode = ((XmlText)(CLRNode)).SplitText(offset);
      else
      {
        // Any other character data, such as the CDATA node behind TCLRDOMCDATASection, is split by
        // hand with the steps below.
        XmlCharacterData Data = CLRCharacterData;
        // The tail must be copied before it is deleted, or it would be lost. For "abcdef" with
        // offset 2, this takes Substring(2, 4) = "cdef".
        string Tail = Data.Substring(offset, Data.Length - offset);
        // Length is read again here but has not changed, because Substring does not modify the
        // node, so the same 4 characters are removed and "ab" remains.
        Data.DeleteData(offset, Data.Length - offset);
        // The tail always becomes a CDATA section of the same document, whatever the kind of the
        // original non-text node.
        NewNode = Data.OwnerDocument.CreateCDataSection(Tail);
        // A node with no parent cannot have a next sibling. The new node is then returned
        // detached, still owned by the document but not placed in the tree.
        if (Data.ParentNode != null)
          Data.ParentNode.InsertAfter(NewNode, Data);
      }
      // Both branches leave NewNode set before this point. MakeNode builds the wrapper, and the
      // cast requires that wrapper to implement IDOMText; otherwise it throws
      // InvalidCastException.
      IDOMText Result = (IDOMText)(Borland.Vcl.Units.ClrXmlDom.MakeNode(NewNode));
      return Result;
    }
    /// <summary>
    /// Calls through IDOMText reach the splitting logic above through this bridge.
    /// </summary>
    IDOMText IDOMText.splitText(int offset)
    {
      return splitText(offset);
    }

    /// <summary>
    /// Unit initialization runs before this type, and therefore also before the CDATA wrapper
    /// derived from it, is used.
    /// </summary>
    static TCLRDOMText()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ClrXmlDom).TypeHandle);
    }

    /// <summary>
    /// splitText checks the node kind later, with `is XmlText`. The constructor accepts any
    /// XmlNode.
    /// </summary>
    public TCLRDOMText(XmlNode ANode) : base(ANode)
    {
    }

    /// <summary>
    /// Character-data members are forwarded to TCLRDOMCharacterData, which works on the
    /// XmlCharacterData behind this text node.
    /// </summary>
    new protected internal string get_data()
    {
      string Result = base.get_data();
      return Result;
    }

    new protected internal void set_data([In] string data)
    {
      base.set_data(data);
    }

    new protected internal int get_length()
    {
      int Result = base.get_length();
      return Result;
    }

    new protected internal string substringData(int offset, int count)
    {
      string Result = base.substringData(offset, count);
      return Result;
    }
    string IDOMCharacterData.substringData(int offset, int count)
    {
      return substringData(offset, count);
    }

    new protected internal void appendData([In] string data)
    {
      base.appendData(data);
    }
    void IDOMCharacterData.appendData(string data)
    {
      appendData(data);
    }

    new protected internal void insertData(int offset, [In] string data)
    {
      base.insertData(offset, data);
    }
    void IDOMCharacterData.insertData(int offset, string data)
    {
      insertData(offset, data);
    }

    new protected internal void deleteData(int offset, int count)
    {
      base.deleteData(offset, count);
    }
    void IDOMCharacterData.deleteData(int offset, int count)
    {
      deleteData(offset, count);
    }

    new protected internal void replaceData(int offset, int count, [In] string data)
    {
      base.replaceData(offset, count, data);
    }
    void IDOMCharacterData.replaceData(int offset, int count, string data)
    {
      replaceData(offset, count, data);
    }

    /// <summary>
    /// Node-level properties come from TCLRDOMNode, the same for text as for other nodes.
    /// </summary>
    new protected internal string get_nodeName()
    {
      string Result = base.get_nodeName();
      return Result;
    }

    new protected internal string get_nodeValue()
    {
      string Result = base.get_nodeValue();
      return Result;
    }

    new protected internal void set_nodeValue(string value)
    {
      base.set_nodeValue(value);
    }

    new protected internal ushort get_nodeType()
    {
      ushort Result = base.get_nodeType();
      return Result;
    }

    new protected internal IDOMNode get_parentNode()
    {
      IDOMNode Result = base.get_parentNode();
      return Result;
    }

    new protected internal IDOMNodeList get_childNodes()
    {
      IDOMNodeList Result = base.get_childNodes();
      return Result;
    }

    new protected internal IDOMNode get_firstChild()
    {
      IDOMNode Result = base.get_firstChild();
      return Result;
    }

    new protected internal IDOMNode get_lastChild()
    {
      IDOMNode Result = base.get_lastChild();
      return Result;
    }

    new protected internal IDOMNode get_previousSibling()
    {
      IDOMNode Result = base.get_previousSibling();
      return Result;
    }

    new protected internal IDOMNode get_nextSibling()
    {
      IDOMNode Result = base.get_nextSibling();
      return Result;
    }

    new protected internal IDOMNamedNodeMap get_attributes()
    {
      IDOMNamedNodeMap Result = base.get_attributes();
      return Result;
    }

    new protected internal IDOMDocument get_ownerDocument()
    {
      IDOMDocument Result = base.get_ownerDocument();
      return Result;
    }

    new protected internal string get_namespaceURI()
    {
      string Result = base.get_namespaceURI();
      return Result;
    }

    new protected internal string get_prefix()
    {
      string Result = base.get_prefix();
      return Result;
    }

    new protected internal string get_localName()
    {
      string Result = base.get_localName();
      return Result;
    }

    /// <summary>
    /// Insertion is forwarded unchanged; this class does not handle insertion on a text node
    /// itself.
    /// </summary>
    new protected internal IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
    {
      IDOMNode Result = base.insertBefore(newChild, refChild);
      return Result;
    }
    IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
    {
      return insertBefore(newChild, refChild);
    }

    new protected internal IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
    {
      IDOMNode Result = base.replaceChild(newChild, oldChild);
      return Result;
    }
    IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
    {
      return replaceChild(newChild, oldChild);
    }

    new protected internal IDOMNode removeChild([In] IDOMNode childNode)
    {
      IDOMNode Result = base.removeChild(childNode);
      return Result;
    }
    IDOMNode IDOMNode.removeChild(IDOMNode childNode)
    {
      return removeChild(childNode);
    }

    new protected internal IDOMNode appendChild([In] IDOMNode newChild)
    {
      IDOMNode Result = base.appendChild(newChild);
      return Result;
    }
    IDOMNode IDOMNode.appendChild(IDOMNode newChild)
    {
      return appendChild(newChild);
    }

    new protected internal WordBool hasChildNodes()
    {
      WordBool Result = base.hasChildNodes();
      return Result;
    }
    WordBool IDOMNode.hasChildNodes()
    {
      return hasChildNodes();
    }

    /// <summary>
    /// Cloning is left to the base. A split and a clone are separate operations, and neither is
    /// used by the other here.
    /// </summary>
    new protected internal IDOMNode cloneNode(WordBool deep)
    {
      IDOMNode Result = base.cloneNode(deep);
      return Result;
    }
    IDOMNode IDOMNode.cloneNode(WordBool deep)
    {
      return cloneNode(deep);
    }

    new protected internal void normalize()
    {
      base.normalize();
    }
    void IDOMNode.normalize()
    {
      normalize();
    }

    /// <summary>
    /// Feature queries are forwarded unchanged. This is the last bridge in the file and follows the
    /// same pattern as the others.
    /// </summary>
    new protected internal WordBool supports([In] string feature, [In] string version)
    {
      WordBool Result = base.supports(feature, version);
      return Result;
    }
    WordBool IDOMNode.supports(string feature, string version)
    {
      return supports(feature, version);
    }

  }

}
