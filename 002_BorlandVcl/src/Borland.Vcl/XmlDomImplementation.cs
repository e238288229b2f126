/*
 * Wraps System.Xml nodes, node lists and named node maps so they can be used through the IDOMNode,
 * IDOMNodeList and IDOMNamedNodeMap interfaces, and gives these wrappers and DOMException
 * Delphi-style object helpers. Each wrapper keeps the one CLR object passed to its constructor and
 * forwards its members to it. Arguments that arrive as IDOM nodes are unwrapped with
 * ClrXmlDom.GetCLRNode, and CLR results are wrapped again with ClrXmlDom.MakeNode, MakeNodeList or
 * MakeNamedNodeMap. TCLRDOMNode builds wrappers for its child list, attributes and owner document
 * on first request and reuses them. Every static constructor makes ClrXmlDom, or XmlDom for
 * DOMException, initialize before the class is used.
 */
using Borland.Delphi.Units;
namespace Borland.Vcl
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using Borland.Delphi;
    using Borland.Vcl.Units;

    /// <summary>
    /// Node wrapper: the DOM node calls plus the text, xml and XSLT members of IDOMNodeEx and the
    /// XPath selection of IDOMNodeSelect, all run against the one XmlNode held in FCLRNode.
    /// </summary>
    [TUnitName("Borland.Vcl.ClrXmlDom")]
    public class TCLRDOMNode : TCLRDOMInterface, XmlNodeRef, IDOMNode, IDOMNodeEx, IDOMNodeSelect
    {
        /// <summary>
        /// The wrapped node, set only by the constructor and read through CLRNode; nothing in this
        /// class replaces it later.
        /// </summary>
        internal System.Xml.XmlNode FCLRNode;
        /// <summary>
        /// Filled on the first childNodes request and returned on later ones. XmlNode.ChildNodes is
        /// a live list, so the saved wrapper still reflects children added or removed after it was
        /// made.
        /// </summary>
        internal IDOMNodeList FChildNodes;
        /// <summary>
        /// Stays null for nodes whose Attributes is null (in System.Xml only elements carry an
        /// attribute collection), so for those nodes each request checks again and returns null.
        /// </summary>
        internal IDOMNamedNodeMap FAttributes;
        /// <summary>
        /// Created on the first ownerDocument request; later calls return this same TCLRDOMDocument
        /// instead of making a new wrapper each time.
        /// </summary>
        internal IDOMDocument FOwnerDocument;

        protected internal XmlNode GetXMLDOMNode()
        {
            XmlNode local1 = this.CLRNode;
            return local1;
        }

        XmlNode XmlNodeRef.GetXMLDOMNode()
        {
            return this.GetXMLDOMNode();
        }

        protected internal string get_nodeName()
        {
            string local1 = this.CLRNode.Name;
            return local1;
        }

        protected internal string get_nodeValue()
        {
            string local1 = this.CLRNode.Value;
            return local1;
        }

        protected internal void set_nodeValue(string value)
        {
            this.CLRNode.Value = value;
        }

        protected internal ushort get_nodeType()
        {
            // The XmlNodeType number is passed through unchanged. Element comes out as 1,
            // Attribute as 2 and Text as 3, which match the DOM codes. Types numbered above 12,
            // such as Whitespace (13), have no DOM node-type counterpart.
            ushort local1 = (ushort)(int)this.CLRNode.NodeType;
            return local1;
        }

        protected internal IDOMNode get_parentNode()
        {
            // No cached wrapper is used here. Each call wraps the current parent again, so moving
            // the node gives the new parent.
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNode.ParentNode);
            return local1;
        }

        protected internal IDOMNodeList get_childNodes()
        {
            // The list is built only once per wrapper; code that swaps FCLRNode would also have to
            // clear this field.
            if (this.FChildNodes == null)
            {
                this.FChildNodes = ClrXmlDom.MakeNodeList(this.CLRNode.ChildNodes);
            }
            IDOMNodeList local1 = this.FChildNodes;
            return local1;
        }

        protected internal IDOMNode get_firstChild()
        {
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNode.FirstChild);
            return local1;
        }

        protected internal IDOMNode get_lastChild()
        {
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNode.LastChild);
            return local1;
        }

        protected internal IDOMNode get_previousSibling()
        {
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNode.PreviousSibling);
            return local1;
        }

        protected internal IDOMNode get_nextSibling()
        {
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNode.NextSibling);
            return local1;
        }

        protected internal IDOMNamedNodeMap get_attributes()
        {
            // Both conditions must hold. A cached map is reused, and a node without an attribute
            // collection gets no map at all.
            if ((this.FAttributes == null) && (this.CLRNode.Attributes != null))
            {
                this.FAttributes = ClrXmlDom.MakeNamedNodeMap(this.CLRNode.Attributes);
            }
            IDOMNamedNodeMap local2 = this.FAttributes;
            return local2;
        }

        protected internal IDOMDocument get_ownerDocument()
        {
            if (this.FOwnerDocument == null)
            {
                // Wraps the node's OwnerDocument at the time of the first call. A node later moved
                // into another document keeps the first wrapper.
                this.FOwnerDocument = (IDOMDocument) new TCLRDOMDocument(this.CLRNode.OwnerDocument);
            }
            IDOMDocument local1 = this.FOwnerDocument;
            return local1;
        }

        protected internal string get_namespaceURI()
        {
            string local1 = this.CLRNode.NamespaceURI;
            return local1;
        }

        protected internal string get_prefix()
        {
            string local1 = this.CLRNode.Prefix;
            return local1;
        }

        protected internal string get_localName()
        {
            string local1 = this.CLRNode.LocalName;
            return local1;
        }

        protected internal IDOMNode insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            // Both arguments are unwrapped to their XmlNodes before the CLR call, and the inserted
            // node that System.Xml returns is wrapped again. The caller therefore gets a different
            // wrapper object than the newChild it passed.
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNode.InsertBefore(ClrXmlDom.GetCLRNode(newChild), ClrXmlDom.GetCLRNode(refChild)));
            return local1;
        }

        IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            return this.insertBefore(newChild, refChild);
        }

        protected internal IDOMNode replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            // Same pattern as insertBefore. System.Xml returns the replaced oldChild, which comes
            // back as a new wrapper.
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNode.ReplaceChild(ClrXmlDom.GetCLRNode(newChild), ClrXmlDom.GetCLRNode(oldChild)));
            return local1;
        }

        IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            return this.replaceChild(newChild, oldChild);
        }

        protected internal IDOMNode removeChild(IDOMNode childNode)
        {
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNode.RemoveChild(ClrXmlDom.GetCLRNode(childNode)));
            return local1;
        }

        IDOMNode IDOMNode.removeChild(IDOMNode childNode)
        {
            return this.removeChild(childNode);
        }

        protected internal IDOMNode appendChild(IDOMNode newChild)
        {
            System.Xml.XmlNode local1 = ClrXmlDom.GetCLRNode(newChild);
            System.Xml.XmlNode local2 = this.CLRNode.AppendChild(local1);
            // When AppendChild hands back the very node that was passed in, the caller's own
            // wrapper is returned. That keeps object identity and any child-list or attribute
            // wrappers it has already cached. Only a different returned node gets a fresh wrapper
            // from MakeNode.
            IDOMNode local3 = object.Equals(local2, local1) ? newChild : ClrXmlDom.MakeNode(local2);
            return local3;
        }

        IDOMNode IDOMNode.appendChild(IDOMNode newChild)
        {
            return this.appendChild(newChild);
        }

        protected internal WordBool hasChildNodes()
        {
            // The bool becomes an integer before the WordBool cast: true gives -(1) = -1 and false
            // gives 0.
            WordBool local1 = (WordBool) (-(this.CLRNode.HasChildNodes != false ? 1 : 0));
            return local1;
        }

        WordBool IDOMNode.hasChildNodes()
        {
            return this.hasChildNodes();
        }

        protected internal IDOMNode cloneNode(WordBool deep)
        {
            // Any nonzero WordBool counts as a deep clone, so both 1 and -1 copy the whole subtree
            // and only 0 copies the node alone.
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNode.CloneNode((((uint) deep) != 0) ? true : false));
            return local1;
        }

        IDOMNode IDOMNode.cloneNode(WordBool deep)
        {
            return this.cloneNode(deep);
        }

        protected internal void normalize()
        {
            this.CLRNode.Normalize();
        }

        void IDOMNode.normalize()
        {
            this.normalize();
        }

        protected internal WordBool supports(string feature, string version)
        {
            WordBool local1 = (WordBool) (-(this.CLRNode.Supports(feature, version) != false ? 1 : 0));
            return local1;
        }

        WordBool IDOMNode.supports(string feature, string version)
        {
            return this.supports(feature, version);
        }

        /// <summary>
        /// InnerText joins the text of all descendants. For
        /// &lt;a&gt;x&lt;b&gt;y&lt;/b&gt;&lt;/a&gt; it gives "xy".
        /// </summary>
        protected internal string get_text()
        {
            string local1 = this.CLRNode.InnerText;
            return local1;
        }

        protected internal string get_xml()
        {
            // OuterXml includes the node's own markup, not just its children. For the element
            // above it is the full "<a>x<b>y</b></a>".
            string local1 = this.CLRNode.OuterXml;
            return local1;
        }

        protected internal void transformNode(IDOMNode stylesheet, ref string output)
        {
            // Compiles the stylesheet node, then transforms this node with no XSLT arguments. The
            // result text is collected in memory and handed back through output, replacing
            // whatever the caller passed in.
            XslTransform local1 = new XslTransform();
            local1.Load(ClrXmlDom.GetCLRNode(stylesheet));
            TextWriter local2 = new StringWriter();
            local1.Transform(this.CLRNode, null, local2);
            output = local2.ToString();
        }

        protected internal void transformNode(IDOMNode stylesheet, IDOMDocument output)
        {
            MemoryStream local1;
            // Writes the transform result to a byte stream and loads it into output through
            // IDOMPersist. If output does not implement IDOMPersist, the cast throws
            // InvalidCastException after the transform has already run.
            XslTransform local2 = new XslTransform();
            local2.Load(ClrXmlDom.GetCLRNode(stylesheet));
            local1 = new MemoryStream();
            local2.Transform(this.CLRNode, null, local1);
            // Rewinds the stream the transform just wrote to. Without this step loadFromStream
            // would start reading at the end and find no data.
            local1.Position = 0L;
            ((IDOMPersist) output).loadFromStream(local1);
        }

        void IDOMNodeEx.transformNode(IDOMNode stylesheet, IDOMDocument output)
        {
            this.transformNode(stylesheet, output);
        }

        protected internal IDOMNode selectNode(string nodePath)
        {
            // SelectSingleNode returns null when the XPath matches nothing. That null is returned
            // directly and never reaches MakeNode, so callers must check for it.
            XmlNode node = this.CLRNode.SelectSingleNode(nodePath);
            if (node == null)
            {
                return null;
            }
            return ClrXmlDom.MakeNode(node);
        }

        IDOMNode IDOMNodeSelect.selectNode(string nodePath)
        {
            return this.selectNode(nodePath);
        }

        protected internal IDOMNodeList selectNodes(string nodePath)
        {
            // A non-null list is wrapped even when it has no matches, so an empty result normally
            // arrives as a list of length 0.
            System.Xml.XmlNodeList list = this.CLRNode.SelectNodes(nodePath);
            if (list == null)
            {
                return null;
            }
            return ClrXmlDom.MakeNodeList(list);
        }

        IDOMNodeList IDOMNodeSelect.selectNodes(string nodePath)
        {
            return this.selectNodes(nodePath);
        }

        /// <summary>
        /// Setting InnerText replaces the node's content with the given text. For an element, its
        /// child nodes are replaced by a single text node, and a childNodes wrapper cached earlier
        /// then shows that one child.
        /// </summary>
        protected internal void set_text(string Value)
        {
            this.CLRNode.InnerText = Value;
        }

        /// <summary>
        /// Only stores the node. The cached child-list, attribute and owner-document wrappers stay
        /// null until they are first requested.
        /// </summary>
        public TCLRDOMNode(System.Xml.XmlNode ANode): base()
        {
            this.FCLRNode = ANode;
        }

        [BrowsableAttribute(false)]
        public System.Xml.XmlNode CLRNode
        {
            get
            {
                System.Xml.XmlNode local1 = this.FCLRNode;
                return local1;
            }
        }

        /// <summary>
        /// Forces ClrXmlDom's static constructor to run before any member of this class, so the
        /// wrapping helpers it uses are already set up.
        /// </summary>
        static TCLRDOMNode()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClrXmlDom).TypeHandle);
        }

        // The IDOMNode and IDOMNodeEx properties, read and written through the get_ and set_ methods.
        string IDOMNode.nodeName { get { return this.get_nodeName(); } }
        string IDOMNode.nodeValue { get { return this.get_nodeValue(); } set { this.set_nodeValue(value); } }
        ushort IDOMNode.nodeType { get { return this.get_nodeType(); } }
        IDOMNode IDOMNode.parentNode { get { return this.get_parentNode(); } }
        IDOMNodeList IDOMNode.childNodes { get { return this.get_childNodes(); } }
        IDOMNode IDOMNode.firstChild { get { return this.get_firstChild(); } }
        IDOMNode IDOMNode.lastChild { get { return this.get_lastChild(); } }
        IDOMNode IDOMNode.previousSibling { get { return this.get_previousSibling(); } }
        IDOMNode IDOMNode.nextSibling { get { return this.get_nextSibling(); } }
        IDOMNamedNodeMap IDOMNode.attributes { get { return this.get_attributes(); } }
        IDOMDocument IDOMNode.ownerDocument { get { return this.get_ownerDocument(); } }
        string IDOMNode.namespaceURI { get { return this.get_namespaceURI(); } }
        string IDOMNode.prefix { get { return this.get_prefix(); } }
        string IDOMNode.localName { get { return this.get_localName(); } }
        string IDOMNodeEx.text { get { return this.get_text(); } set { this.set_text(value); } }
        string IDOMNodeEx.xml { get { return this.get_xml(); } }

        void IDOMNodeEx.transformNode(IDOMNode stylesheet, ref string output)
        {
            this.transformNode(stylesheet, ref output);
        }
    }

    [TUnitName("Borland.Vcl.ClrXmlDom")]
    public partial class TCLRDOMInterface
    {
        /// <summary>
        /// Free and the members below only pass this object or the class reference to TObjectHelper
        /// and return its result unchanged.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference local1 = TObjectHelper.ClassType(this);
            return local1;
        }

        /// <summary>
        /// Class-level members take the class reference as Self instead of using an instance;
        /// InterfaceFactory below supplies that reference for this class.
        /// </summary>
        [TMethod(4)]
        public static string ClassName(InterfaceFactory Self)
        {
            string local1 = TObjectHelper.ClassName(Self);
            return local1;
        }

        [TMethod(4)]
        public static bool ClassNameIs(InterfaceFactory Self, string Name)
        {
            bool local1 = TObjectHelper.ClassNameIs(Self, Name);
            return local1;
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(InterfaceFactory Self)
        {
            ClassReference local1 = TObjectHelper.ClassParent(Self);
            return local1;
        }

        [TMethod(4)]
        public static Type ClassInfo(InterfaceFactory Self)
        {
            Type local1 = TObjectHelper.ClassInfo(Self);
            return local1;
        }

        [TMethod(4)]
        public static bool InheritsFrom(InterfaceFactory Self, ClassReference AClass)
        {
            bool local1 = TObjectHelper.InheritsFrom(Self, AClass);
            return local1;
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(InterfaceFactory Self, string AName)
        {
            System.Reflection.MemberInfo local1 = TObjectHelper.MethodAddress(Self, AName);
            return local1;
        }

        [TMethod(4)]
        public static string MethodName(InterfaceFactory Self, System.Reflection.MemberInfo ACode)
        {
            string local1 = TObjectHelper.MethodName(Self, ACode);
            return local1;
        }

        public object FieldAddress(string AName)
        {
            object local1 = TObjectHelper.FieldAddress(this, AName);
            return local1;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TCLRDOMInterface()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClrXmlDom).TypeHandle);
        }

        public TCLRDOMInterface()
        {
        }

        // The class reference of TCLRDOMInterface ("class of TCLRDOMInterface"), the Self of its class methods.
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public class InterfaceFactory : ClassReference
        {
            public InterfaceFactory()
            {
                // Points the reference at TCLRDOMInterface's runtime type, so the class methods
                // given this factory as Self work with that type.
                FInstanceTypeHandle = typeof(TCLRDOMInterface).TypeHandle;
            }
        }
    }

    [TUnitName("Borland.Vcl.ClrXmlDom")]
    public partial class TCLRDOMNodeList : TCLRDOMInterface, IDOMNodeList
    {
        /// <summary>
        /// The wrapped list, set once by the constructor; length and item read it live.
        /// </summary>
        internal System.Xml.XmlNodeList FCLRNodeList;

        /// <summary>
        /// XmlNodeList.Item gives null for an index outside 0..Count-1. For example, index 3 on a
        /// two-item list passes null to MakeNode.
        /// </summary>
        protected internal IDOMNode get_item(int index)
        {
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNodeList.Item(index));
            return local1;
        }

        protected internal int get_length()
        {
            int local1 = this.CLRNodeList.Count;
            return local1;
        }

        public TCLRDOMNodeList(System.Xml.XmlNodeList ANodeList): base()
        {
            this.FCLRNodeList = ANodeList;
        }

        [BrowsableAttribute(false)]
        public System.Xml.XmlNodeList CLRNodeList
        {
            get
            {
                System.Xml.XmlNodeList local1 = this.FCLRNodeList;
                return local1;
            }
        }

        static TCLRDOMNodeList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClrXmlDom).TypeHandle);
        }
    }

    /// <summary>
    /// Attribute-map wrapper. The plain and NS calls map onto the XmlNamedNodeMap overloads, and
    /// every returned node is wrapped again.
    /// </summary>
    [TUnitName("Borland.Vcl.ClrXmlDom")]
    public class TCLRDOMNamedNodeMap : TCLRDOMInterface, IDOMNamedNodeMap
    {
        /// <summary>
        /// The wrapped map, set by the constructor and exposed through CLRNamedNodeMap.
        /// </summary>
        internal System.Xml.XmlNamedNodeMap FCLRNamedNodeMap;

        protected internal IDOMNode get_item(int index)
        {
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNamedNodeMap.Item(index));
            return local1;
        }

        protected internal int get_length()
        {
            int local1 = this.CLRNamedNodeMap.Count;
            return local1;
        }

        protected internal IDOMNode getNamedItem(string name)
        {
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNamedNodeMap.GetNamedItem(name));
            return local1;
        }

        IDOMNode IDOMNamedNodeMap.getNamedItem(string name)
        {
            return this.getNamedItem(name);
        }

        protected internal IDOMNode setNamedItem(IDOMNode newItem)
        {
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNamedNodeMap.SetNamedItem(ClrXmlDom.GetCLRNode(newItem)));
            return local1;
        }

        IDOMNode IDOMNamedNodeMap.setNamedItem(IDOMNode newItem)
        {
            return this.setNamedItem(newItem);
        }

        protected internal IDOMNode removeNamedItem(string name)
        {
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNamedNodeMap.RemoveNamedItem(name));
            return local1;
        }

        IDOMNode IDOMNamedNodeMap.removeNamedItem(string name)
        {
            return this.removeNamedItem(name);
        }

        protected internal IDOMNode getNamedItemNS(string namespaceURI, string localName)
        {
            // The DOM takes (namespaceURI, localName), but XmlNamedNodeMap.GetNamedItem takes
            // localName first. For example, ("urn:x", "id") becomes GetNamedItem("id", "urn:x").
            // The order must stay swapped here and in removeNamedItemNS.
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNamedNodeMap.GetNamedItem(localName, namespaceURI));
            return local1;
        }

        IDOMNode IDOMNamedNodeMap.getNamedItemNS(string namespaceURI, string localName)
        {
            return this.getNamedItemNS(namespaceURI, localName);
        }

        protected internal IDOMNode setNamedItemNS(IDOMNode arg)
        {
            // Uses the same SetNamedItem call as setNamedItem; the node passed in supplies its own
            // name and namespace.
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNamedNodeMap.SetNamedItem(ClrXmlDom.GetCLRNode(arg)));
            return local1;
        }

        IDOMNode IDOMNamedNodeMap.setNamedItemNS(IDOMNode arg)
        {
            return this.setNamedItemNS(arg);
        }

        protected internal IDOMNode removeNamedItemNS(string namespaceURI, string localName)
        {
            // Arguments are swapped into System.Xml order, as in getNamedItemNS. The removed node,
            // or null when none matched, goes to MakeNode.
            IDOMNode local1 = ClrXmlDom.MakeNode(this.CLRNamedNodeMap.RemoveNamedItem(localName, namespaceURI));
            return local1;
        }

        IDOMNode IDOMNamedNodeMap.removeNamedItemNS(string namespaceURI, string localName)
        {
            return this.removeNamedItemNS(namespaceURI, localName);
        }

        public TCLRDOMNamedNodeMap(System.Xml.XmlNamedNodeMap ANamedNodeMap): base()
        {
            this.FCLRNamedNodeMap = ANamedNodeMap;
        }

        [BrowsableAttribute(false)]
        public System.Xml.XmlNamedNodeMap CLRNamedNodeMap
        {
            get
            {
                System.Xml.XmlNamedNodeMap local1 = this.FCLRNamedNodeMap;
                return local1;
            }
        }

        static TCLRDOMNamedNodeMap()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ClrXmlDom).TypeHandle);
        }

        /// <summary>
        /// The indexer and length below read from the map at call time, so they follow attributes
        /// added or removed through any path.
        /// </summary>
        IDOMNode IDOMNamedNodeMap.this[int index]
        {
            get { return this.get_item(index); }
        }

        int IDOMNamedNodeMap.length
        {
            get { return this.get_length(); }
        }
    }

    [TUnitName("Borland.Vcl.XmlDom")]
    public partial class DOMException : Exception
    {
        /// <summary>
        /// Public error code field. No constructor shown here sets it, so it stays 0 unless the
        /// code that raises the exception assigns it.
        /// </summary>
        public ushort code;

        /// <summary>
        /// The Create helpers forward the class reference Self and the message data to
        /// ExceptionHelper and return whatever exception it builds.
        /// </summary>
        [TMethod(4)]
        public static Exception CreateFmt(DomExceptionFactory Self, string Msg, params object[] Args)
        {
            Exception local1 = ExceptionHelper.CreateFmt(Self, Msg, Args);
            return local1;
        }

        [TMethod(4)]
        public static Exception CreateHelp(DomExceptionFactory Self, string Msg, int AHelpContext)
        {
            Exception local1 = ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
            return local1;
        }

        [TMethod(4)]
        public static Exception CreateFmtHelp(DomExceptionFactory Self, string Msg, object[] Args, int AHelpContext)
        {
            Exception local1 = ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
            return local1;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference local1 = TObjectHelper.ClassType(this);
            return local1;
        }

        [TMethod(4)]
        public static string ClassName(DomExceptionFactory Self)
        {
            string local1 = TObjectHelper.ClassName(Self);
            return local1;
        }

        [TMethod(4)]
        public static bool ClassNameIs(DomExceptionFactory Self, string Name)
        {
            bool local1 = TObjectHelper.ClassNameIs(Self, Name);
            return local1;
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(DomExceptionFactory Self)
        {
            ClassReference local1 = TObjectHelper.ClassParent(Self);
            return local1;
        }

        [TMethod(4)]
        public static Type ClassInfo(DomExceptionFactory Self)
        {
            Type local1 = TObjectHelper.ClassInfo(Self);
            return local1;
        }

        [TMethod(4)]
        public static bool InheritsFrom(DomExceptionFactory Self, ClassReference AClass)
        {
            bool local1 = TObjectHelper.InheritsFrom(Self, AClass);
            return local1;
        }

        [TMethod(4)]
        public static System.Reflection.MemberInfo MethodAddress(DomExceptionFactory Self, string AName)
        {
            System.Reflection.MemberInfo local1 = TObjectHelper.MethodAddress(Self, AName);
            return local1;
        }

        [TMethod(4)]
        public static string MethodName(DomExceptionFactory Self, System.Reflection.MemberInfo ACode)
        {
            string local1 = TObjectHelper.MethodName(Self, ACode);
            return local1;
        }

        public object FieldAddress(string AName)
        {
            object local1 = TObjectHelper.FieldAddress(this, AName);
            return local1;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces XmlDom's static constructor to run before this exception class is used.
        /// </summary>
        static DOMException()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(XmlDom).TypeHandle);
        }

        /// <summary>
        /// These constructors only pass message and inner exception to System.Exception and leave
        /// code at 0.
        /// </summary>
        public DOMException(): base()
        {
        }

        public DOMException(string message): base(message)
        {
        }

        public DOMException(string message, Exception innerException): base(message, innerException)
        {
        }
    }
}
