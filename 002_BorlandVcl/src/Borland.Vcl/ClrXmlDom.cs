/*
 * Adapts the System.Xml DOM to the IDOM* interfaces by wrapping an XmlDocument, an XmlDocumentType
 * and an XmlImplementation, with ClrXmlDom turning XmlNode values into wrappers and back. Loading
 * always takes the same path: load, loadxml and both loadFromStream overloads build an
 * XmlTextReader and hand it to InternalLoad. InternalLoad applies the FValidate and
 * FResolveExternals flags and records any failure in FParseError, which the parse-error getters
 * read afterwards. The flags therefore have to be set before a load to affect it. The prolog
 * accessors work only on an XmlDeclaration that is the document's first child. Most members are
 * explicit interface implementations that forward to protected internal methods of the same name.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
    /// <summary>
    /// Wrapper exposing an XmlDocument through IDOMDocument and its parse-option, persistence,
    /// parse-error and prolog interfaces. The XmlDocument itself is the node held by the base
    /// class, and every operation here reads or changes that one object.
    /// </summary>
    [TUnitName("Borland.Vcl.ClrXmlDom")]
    public class TCLRDOMDocument : TCLRDOMNode, IDOMDocument, IDOMParseOptions, IDOMPersist, IDOMParseError, IDOMXMLProlog
    {
        // private fields
        internal bool FValidate;
        /// <summary>
        /// FValidate and FResolveExternals are stored here and read only by InternalLoad, so
        /// changing them affects the next load, not the content already loaded.
        /// </summary>
        internal bool FResolveExternals;
        /// <summary>
        /// Holds the exception from the last failed load. The error getters use its runtime type
        /// (XmlException or XmlSchemaException) to pick line, position and message. A successful
        /// load does not reset it here.
        /// </summary>
        internal SystemException FParseError;

        // private methods
        internal XmlDocument GetCLRDocument()
        {
            // The explicit cast throws InvalidCastException if the base node is not an
            // XmlDocument. MakeNode only builds this class for nodes of type Document.
            return (XmlDocument) CLRNode;
        }
        
        /// <summary>
        /// Shared loader behind every load entry point. It may replace Reader with a validating
        /// wrapper, loads the document from it, and turns any SystemException into a false result.
        /// The caller keeps ownership of the reader it passed in and closes it.
        /// </summary>
        internal WordBool InternalLoad(XmlReader Reader) 
        {
            try
            {
                // Only an XmlTextReader gets its resolver cleared here; any other reader type
                // keeps whatever resolver it already had.
                if (!FResolveExternals && Reader is XmlTextReader)
                    ((XmlTextReader) Reader).XmlResolver = null;
                if (FValidate) 
                {
                    // The validating reader reads through the original reader. Because of that,
                    // the resolver has to be cleared on both readers when external resolution is
                    // off.
                    Reader = new XmlValidatingReader(Reader);
                    if (!FResolveExternals)
                        ((XmlValidatingReader) Reader).XmlResolver = null;
                }
                // XmlDocument.Load discards the document's existing children before parsing. A
                // failed load can therefore leave the document different from how it was before
                // the call.
                CLRDocument.Load(Reader);
                return true;
            }
            catch (SystemException E)
            {
                // XmlException and XmlSchemaException both derive from SystemException, so parse
                // and validation errors end up here. I/O errors do as well. Exceptions outside
                // SystemException still propagate to the caller.
                FParseError = E;
                return false;
            }
        }

        //protected members
        protected internal IDOMDocumentType get_doctype()
        {
            // MakeNode returns null when the document has no DOCTYPE, so this returns null in that
            // case as well.
            return (IDOMDocumentType) ClrXmlDom.MakeNode(CLRDocument.DocumentType);
        }

        protected internal IDOMImplementation get_domImplementation()
        {
            // A new wrapper is built on every call. Two calls return different objects over the
            // same XmlImplementation.
            return new TCLRDOMImplementation(CLRDocument.Implementation);
        }

        protected internal IDOMElement get_documentElement()
        {
            // Returns null while the document has no root element.
            return (IDOMElement) ClrXmlDom.MakeNode(CLRDocument.DocumentElement);
        }

        /// <summary>
        /// Replaces the root: any existing root is removed first, then docElement is appended. A
        /// null docElement just leaves the document without a root. A wrapper around a non-element
        /// node fails at the XmlElement cast.
        /// </summary>
        protected internal void set_documentElement([In] IDOMElement docElement)
        {
            if (CLRDocument.DocumentElement != null)
                CLRDocument.RemoveChild(CLRDocument.DocumentElement);
            if (docElement != null)
                CLRDocument.AppendChild((XmlElement) ClrXmlDom.GetCLRNode(docElement));
        }

        protected internal IDOMElement createElement([In] string tagName)
        {
            return  (IDOMElement) ClrXmlDom.MakeNode(CLRDocument.CreateElement(tagName));
        }

        /// <summary>
        /// Explicit interface implementations like this one only forward to the protected internal
        /// member of the same name, so the work lives in one place.
        /// </summary>
        IDOMElement IDOMDocument.createElement(string tagName)
        {
            return createElement(tagName);
        }

        protected internal IDOMDocumentFragment createDocumentFragment()
        {
            return new TCLRDOMDocumentFragment(CLRDocument.CreateDocumentFragment());
        }

        IDOMDocumentFragment IDOMDocument.createDocumentFragment()
        {
            return createDocumentFragment();
        }

        protected internal IDOMText createTextNode([In] string data)
        {
            return (IDOMText) ClrXmlDom.MakeNode(CLRDocument.CreateTextNode(data));
        }

        IDOMText IDOMDocument.createTextNode(string data)
        {
            return createTextNode(data);
        }

        protected internal IDOMComment createComment([In] string data)
        {
            return new TCLRDOMComment(CLRDocument.CreateComment(data));
        }

        IDOMComment IDOMDocument.createComment(string data)
        {
            return createComment(data);
        }

        protected internal IDOMCDATASection createCDATASection([In] string data)
        {
            return new TCLRDOMCDATASection(CLRDocument.CreateCDataSection(data));
        }

        IDOMCDATASection IDOMDocument.createCDATASection(string data)
        {
            return createCDATASection(data);
        }

        protected internal IDOMProcessingInstruction createProcessingInstruction([In] string target, [In] string data)
        {
            return new TCLRDOMProcessingInstruction(CLRDocument.CreateProcessingInstruction(target, data));
        }

        IDOMProcessingInstruction IDOMDocument.createProcessingInstruction(string target, string data)
        {
            return createProcessingInstruction(target, data);
        }

        protected internal IDOMAttr createAttribute([In] string name)
        {
            return (IDOMAttr) ClrXmlDom.MakeNode(CLRDocument.CreateAttribute(name));
        }

        IDOMAttr IDOMDocument.createAttribute(string name)
        {
            return createAttribute(name);
        }

        protected internal IDOMEntityReference createEntityReference([In] string name)
        {
            return new TCLRDOMEntityReference(CLRDocument.CreateEntityReference(name));
        }

        IDOMEntityReference IDOMDocument.createEntityReference(string name)
        {
            return createEntityReference(name);
        }

        protected internal IDOMNodeList getElementsByTagName([In] string tagName)
        {
            return ClrXmlDom.MakeNodeList(CLRDocument.GetElementsByTagName(tagName));
        }

        IDOMNodeList IDOMDocument.getElementsByTagName(string tagName)
        {
            return getElementsByTagName(tagName);
        }

        protected internal IDOMNode importNode(IDOMNode importedNode, WordBool deep)
        {
            // Any nonzero WordBool counts as a deep import. The imported node belongs to this
            // document but has no parent until someone inserts it.
            return ClrXmlDom.MakeNode(CLRDocument.ImportNode(ClrXmlDom.GetCLRNode(importedNode), ((uint) deep) != 0));
        }

        IDOMNode IDOMDocument.importNode(IDOMNode importedNode, WordBool deep)
        {
            return importNode(importedNode, deep);
        }

        protected internal IDOMElement createElementNS([In] string namespaceURI, [In] string qualifiedName)
        {
            // The IDOM order is (namespaceURI, qualifiedName), while XmlDocument.CreateElement
            // takes (qualifiedName, namespaceURI), so the arguments are passed swapped on purpose.
            return (IDOMElement) ClrXmlDom.MakeNode(CLRDocument.CreateElement(qualifiedName, namespaceURI));
        }

        IDOMElement IDOMDocument.createElementNS(string namespaceURI, string qualifiedName)
        {
            return createElementNS(namespaceURI, qualifiedName);
        }

        protected internal IDOMAttr createAttributeNS([In] string namespaceURI, [In] string qualifiedName)
        {
            // The argument order is swapped for the same reason as in createElementNS.
            return (IDOMAttr) ClrXmlDom.MakeNode(CLRDocument.CreateAttribute(qualifiedName, namespaceURI));
        }

        IDOMAttr IDOMDocument.createAttributeNS(string namespaceURI, string qualifiedName)
        {
            return createAttributeNS(namespaceURI, qualifiedName);
        }

        protected internal IDOMNodeList getElementsByTagNameNS([In] string namespaceURI, [In] string localName)
        {
            // XmlDocument.GetElementsByTagName takes the local name first and the namespace
            // second, the reverse of the IDOM signature.
            return ClrXmlDom.MakeNodeList(CLRDocument.GetElementsByTagName(localName, namespaceURI));
        }

        IDOMNodeList IDOMDocument.getElementsByTagNameNS(string namespaceURI, string localName)
        {
            return getElementsByTagNameNS(namespaceURI, localName);
        }

        protected internal IDOMElement getElementById([In] string elementId)
        {
            // XmlDocument.GetElementById matches only attributes declared as ID types in a DTD.
            // Without such a declaration the result is null.
            return (IDOMElement) ClrXmlDom.MakeNode(CLRDocument.GetElementById(elementId));
        }

        IDOMElement IDOMDocument.getElementById(string elementId)
        {
            return getElementById(elementId);
        }

        protected internal bool get_async()
        {
            // Loading is always synchronous, so this reports false whatever was set.
            return false;
        }

        protected internal bool get_preserveWhiteSpace()
        {
            return CLRDocument.PreserveWhitespace;
        }

        protected internal bool get_resolveExternals()
        {
            return FResolveExternals;
        }

        protected internal bool get_validate()
        {
            return FValidate;
        }

        protected internal void set_async(bool Value)
        {
            // Setting false is accepted silently. Only a request for asynchronous loading is
            // reported as unsupported.
            if (Value)
                XmlDom.DOMVendorNotSupported("set_async", "CLRXML");
        }

        protected internal void set_preserveWhiteSpace(bool Value)
        {
            // Stored on the XmlDocument itself, so it affects both later loads and saves.
            CLRDocument.PreserveWhitespace = Value;
        }

        protected internal void set_resolveExternals(bool Value)
        {
            // Read by InternalLoad on the next load. When false, both the text reader and any
            // validating reader get a null XmlResolver.
            FResolveExternals = Value;
        }

        protected internal void set_validate(bool Value)
        {
              // When true, the next load runs through an XmlValidatingReader, and validation
              // errors then surface through the parse-error getters.
              FValidate = Value;
        }

        protected internal string get_xml()
        {
            // Serializes the whole document into memory through a StringWriter and returns the
            // text.
            StringWriter sw = new StringWriter();
            CLRDocument.Save(sw);
            return sw.ToString();
        }

        protected internal int asyncLoadState()
        {
            // Always 0, because no asynchronous load can be in progress.
            return 0;
        }
        int IDOMPersist.asyncLoadState()
        {
            return asyncLoadState();
        }

        protected internal virtual WordBool load([OleVariant] object source)
        {
            // Only a source whose VarType is 0x8 is read. It is turned into a string with VarToStr
            // and given to XmlTextReader as a location to open. Any other variant returns false
            // without setting FParseError.
            if (Variants.VarType(source) == 0x8) 
            {
                XmlTextReader Reader = new XmlTextReader(Variants.VarToStr(source));
                try
                {
                    return InternalLoad(Reader);
                }
                finally
                {
                    // The reader is closed even if InternalLoad lets an exception through.
                    Reader.Close();
                }
            }
            else
            {
                return false;    
            }
        }

        WordBool IDOMPersist.load(object source)
        {
            return load(source);
        }

        protected internal WordBool loadFromStream([In] TStream stream)
        {
            // Wraps the VCL stream as a System.IO.Stream, and overload resolution then sends the
            // call to the Stream-based loadFromStream.
            WordBool result = loadFromStream(TStreamToCLRStream.GetStream(stream));
            return result;
        }

        WordBool IDOMPersist.loadFromStream(TStream stream)
        {
            return loadFromStream(stream);
        }

        protected internal WordBool loadxml([In] string Value)
        {
            // Parses the string directly through a StringReader, so the text is treated as the XML
            // content itself, not as a location.
            XmlTextReader Reader = new XmlTextReader(new StringReader(Value));
            try
            {
                return InternalLoad(Reader);
            }
            finally
            {
                Reader.Close();
            }
        }

        WordBool IDOMPersist.loadxml(string Value)
        {
            return loadxml(Value);
        }

        protected internal virtual void save([OleVariant] object destination)
        {
            if (Variants.VarType(destination) == 0x8) 
            {
                // Only a destination whose VarType is 0x8 is saved, to the location given by its
                // string value. Any other destination is ignored without error.
                CLRDocument.Save(Variants.VarToStr(destination));    
            }
        }

        void IDOMPersist.save(object destination)
        {
            save(destination);
        }

        protected internal void saveToStream([In] TStream stream)
        {
            // Adapts the VCL stream and saves through the System.IO.Stream overload of
            // XmlDocument.Save.
            CLRDocument.Save(TStreamToCLRStream.GetStream(stream));
        }

        void IDOMPersist.saveToStream(TStream stream)
        {
            saveToStream(stream);
        }

        protected internal void set_OnAsyncLoad([In] object Sender, TAsyncEventHandler EventHandler)
        {
            // Always reports unsupported. The sender and handler are not stored.
            XmlDom.DOMVendorNotSupported("set_OnAsyncLoad", "CLRXML");
        }

        void IDOMPersist.set_OnAsyncLoad(object Sender, TAsyncEventHandler EventHandler)
        {
            set_OnAsyncLoad(Sender, EventHandler);
        }

        protected internal WordBool loadFromStream([In] System.IO.Stream stream)
        {
            // The reader reads the stream from its current position. It is closed in the finally
            // block whatever InternalLoad returns.
            XmlTextReader Reader = new XmlTextReader(stream);

            try
            {
                return InternalLoad(Reader);
            }
            finally
            {
                Reader.Close();
            }
        }

        WordBool IDOMPersist.loadFromStream(System.IO.Stream stream)
        {
            return loadFromStream(stream);
        }

        protected internal void saveToStream([In] System.IO.Stream stream)
        {
            // Writes the document to the stream as is. The stream stays with the caller.
            CLRDocument.Save(stream);
        }

        void IDOMPersist.saveToStream(System.IO.Stream stream)
        {
            saveToStream(stream);
        }

        protected internal int get_errorCode()
        {
            // Always -1, because exceptions do not carry a numeric error code here.
            return -1;
        }

        protected internal string get_url()
        {
            // Only an XmlSchemaException supplies a source URI. An XmlException, any other error,
            // or no error at all gives null.
            string Result = null;
            if (FParseError is XmlSchemaException)
                Result = ((XmlSchemaException) FParseError).SourceUri;
            return Result;
        }

        protected internal string get_reason()
        {
            // Gives the message only for XML parse and schema errors. Another SystemException,
            // such as an I/O failure, or no error at all, gives null.
            string Result = null;
            if (FParseError is XmlException)
                Result = (((XmlException) FParseError).Message);
            else
                if (FParseError is XmlSchemaException)
                    Result = (((XmlSchemaException) FParseError).Message);
            return Result;
        }

        protected internal string get_srcText()
        {
            // Always empty, because the text of the failing line is not kept.
            return "";
        }

        protected internal int get_line()
        {
            // Gives the one-based line from the stored exception, or -1 when there is no error or
            // the error is not an XML or schema exception.
            if (FParseError is XmlException)
                return ((XmlException) FParseError).LineNumber;
            else
                if (FParseError is XmlSchemaException)
                    return ((XmlSchemaException) FParseError).LineNumber;
                else
                    return -1;
        }

        /// <summary>
        /// Gives the position within the line, from the same exception types as get_line, with -1
        /// otherwise.
        /// </summary>
        int IDOMParseError.linePos
        {
            get
            {
                if (FParseError is XmlException)
                    return ((XmlException) FParseError).LinePosition;
                else
                    if (FParseError is XmlSchemaException)
                        return ((XmlSchemaException) FParseError).LinePosition;
                    else
                        return -1;
            }
        }

        /// <summary>
        /// Always -1, because no absolute character offset is tracked.
        /// </summary>
        int IDOMParseError.filePos
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// The prolog getters look only at the first child. If it is not an XmlDeclaration, as in a
        /// document loaded without one, they return null.
        /// </summary>
        protected internal string get_Encoding()
        {
            string Result = null;
            if (CLRDocument.FirstChild is XmlDeclaration)
                Result = ((XmlDeclaration) CLRDocument.FirstChild).Encoding;
            return Result;
        }

        protected internal string get_Standalone()
        {
            string Result = null;
            if (CLRDocument.FirstChild is XmlDeclaration)
                Result = ((XmlDeclaration) CLRDocument.FirstChild).Standalone;
            return Result;
        }

        protected internal string get_Version()
        {
            string Result = null;
            if (CLRDocument.FirstChild is XmlDeclaration)
                Result = ((XmlDeclaration) CLRDocument.FirstChild).Version;
            return Result;
        }

        /// <summary>
        /// If a declaration exists, only its encoding changes, including to empty. Otherwise a
        /// non-empty Value inserts a new first child, so set_Encoding("UTF-8") on a bare document
        /// gives &lt;?xml version="1.0" encoding="UTF-8"?&gt;. An empty Value creates nothing.
        /// </summary>
        protected internal void set_Encoding([In] string Value)
        {
            if (CLRDocument.FirstChild is XmlDeclaration)
                ((XmlDeclaration) CLRDocument.FirstChild).Encoding = (Value);
            else
                if (!string.IsNullOrEmpty(Value))
                    CLRDocument.InsertBefore(CLRDocument.CreateXmlDeclaration("1.0", Value, ""),
                    CLRDocument.FirstChild);
        }

        /// <summary>
        /// Works like set_Encoding. An existing declaration gets the new standalone value, and a
        /// missing one is created with version "1.0", empty encoding and standalone set to Value.
        /// </summary>
        protected internal void set_Standalone([In] string Value)
        {
            if (CLRDocument.FirstChild is XmlDeclaration)
                ((XmlDeclaration) CLRDocument.FirstChild).Standalone = Value;
            else
                if (!string.IsNullOrEmpty(Value))
                    CLRDocument.InsertBefore(CLRDocument.CreateXmlDeclaration("1.0", "", Value),
                    CLRDocument.FirstChild);
        }

        /// <summary>
        /// With no declaration, a non-empty Value inserts one carrying that version and empty
        /// encoding and standalone. An existing declaration is never given a new version here; the
        /// only change made to it is removing it.
        /// </summary>
        protected internal void set_Version([In] string Value)
        {
            if (CLRDocument.FirstChild is XmlDeclaration)
            {
                XmlDeclaration decl = (XmlDeclaration) CLRDocument.FirstChild;
                // The declaration is removed only when all three parts are empty. For example,
                // with encoding "" and standalone "", set_Version("") removes it, but if the
                // encoding is "UTF-8" the declaration stays.
                if (string.IsNullOrEmpty(Value) &&
                    string.IsNullOrEmpty(decl.Standalone) &&
                    string.IsNullOrEmpty(decl.Encoding))
                    CLRDocument.RemoveChild(CLRDocument.FirstChild);
            }
            else
                if (!string.IsNullOrEmpty(Value))
                    CLRDocument.InsertBefore(CLRDocument.CreateXmlDeclaration(Value, "", ""),
                    CLRDocument.FirstChild);
        }

        // public members
        [System.ComponentModel.BrowsableAttribute(false)]
        public XmlDocument CLRDocument
        {
            get
            {
                // Typed view of the wrapped node, which callers can use for direct System.Xml
                // access.
                return GetCLRDocument();
            }
        }

        // constructor
        static TCLRDOMDocument()
        {
            // Makes sure the type initializer of Borland.Vcl.Units.ClrXmlDom has run before this
            // class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ClrXmlDom).TypeHandle);
        }

        /// <summary>
        /// ANode should be an XmlDocument. Other node types fail only later, when CLRDocument casts
        /// the node.
        /// </summary>
        public TCLRDOMDocument(XmlNode ANode) : base(ANode)
        {
            
        }

        /// <summary>
        /// These new members hide the inherited ones with methods that just call the base. The
        /// explicit IDOMNode implementations below are bound to them.
        /// </summary>
        protected internal new string get_nodeName()
        {
            return base.get_nodeName();
        }

        protected internal new string get_nodeValue()
        {
            return base.get_nodeValue();
        }

        protected internal new void set_nodeValue(string value)
        {
            base.set_nodeValue(value);
        }

        protected internal new ushort get_nodeType()
        {
            return base.get_nodeType();
        }

        protected internal new IDOMNode get_parentNode()
        {
            return base.get_parentNode();
        }

        protected internal new IDOMNodeList get_childNodes()
        {
            return base.get_childNodes();
        }

        protected internal new IDOMNode get_firstChild()
        {
            return base.get_firstChild();
        }

        protected internal new IDOMNode get_lastChild()
        {
            return base.get_lastChild();
        }

        protected internal new IDOMNode get_previousSibling()
        {
            return base.get_previousSibling();
        }

        protected internal new IDOMNode get_nextSibling()
        {
            return base.get_nextSibling();
        }

        protected internal new IDOMNamedNodeMap get_attributes()
        {
            return base.get_attributes();
        }

        protected internal new IDOMDocument get_ownerDocument()
        {
            return base.get_ownerDocument();
        }

        protected internal new string get_namespaceURI()
        {
            return base.get_namespaceURI();
        }

        protected internal new string get_prefix()
        {
            return base.get_prefix();
        }

        protected internal new string get_localName()
        {
            return base.get_localName();
        }

        protected internal new IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
        {
            return base.insertBefore(newChild, refChild);
        }

        /// <summary>
        /// This class re-implements IDOMNode explicitly, so interface calls land here and then pass
        /// through to the base behaviour.
        /// </summary>
        IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            return insertBefore(newChild, refChild);
        }

        protected internal new IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
        {
            return base.replaceChild(newChild, oldChild);
        }

        IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            return replaceChild(newChild, oldChild);
        }

        protected internal new IDOMNode removeChild([In] IDOMNode childNode)
        {
            return base.removeChild(childNode);
        }

        IDOMNode IDOMNode.removeChild(IDOMNode childNode)
        {
            return removeChild(childNode);
        }

        protected internal new IDOMNode appendChild([In] IDOMNode newChild)
        {
            return base.appendChild(newChild);
        }

        IDOMNode IDOMNode.appendChild(IDOMNode newChild)
        {
            return appendChild(newChild);
        }

        protected internal new WordBool hasChildNodes()
        {
            return base.hasChildNodes();
        }

        WordBool IDOMNode.hasChildNodes()
        {
            return hasChildNodes();
        }

        protected internal new IDOMNode cloneNode(WordBool deep)
        {
            return base.cloneNode(deep);
        }

        IDOMNode IDOMNode.cloneNode(WordBool deep)
        {
            return cloneNode(deep);
        }

        protected internal new void normalize()
        {
            base.normalize();
        }

        void IDOMNode.normalize()
        {
            normalize();
        }

        protected internal new WordBool supports([In] string feature, [In] string version)
        {
            return base.supports(feature, version);
        }

        WordBool IDOMNode.supports(string feature, string version)
        {
            return supports(feature, version);
        }
    }

    /// <summary>
    /// Wrapper exposing an XmlDocumentType through IDOMDocumentType. The entity and notation maps
    /// are wrapped lazily and cached.
    /// </summary>
    [TUnitName("Borland.Vcl.ClrXmlDom")]
    public class TCLRDOMDocumentType : TCLRDOMNode, IDOMDocumentType
    {
        // private fields
        internal IDOMNamedNodeMap FEntities;

        /// <summary>
        /// Caches the notations wrapper, as FEntities does for entities. Both stay null until their
        /// getter first runs.
        /// </summary>
        internal IDOMNamedNodeMap FNotations;

        // private methods
        internal XmlDocumentType GetCLRDocumentType()
        {
            // Throws InvalidCastException if the wrapped node is not an XmlDocumentType.
            return (XmlDocumentType) CLRNode;
        }

        // protected members
        protected internal string get_name()
        {
            return CLRDocumentType.Name;
        }

        protected internal IDOMNamedNodeMap get_entities()
        {
            // Built once and reused afterwards, so repeated calls return the same wrapper. If
            // MakeNamedNodeMap returns null, the field stays null and the next call tries again.
            if (FEntities == null)
                FEntities = ClrXmlDom.MakeNamedNodeMap(CLRDocumentType.Entities);
            return FEntities;
        }

        protected internal IDOMNamedNodeMap get_notations()
        {
            // Cached on first use in the same way as get_entities.
            if (FNotations == null)
                FNotations = ClrXmlDom.MakeNamedNodeMap(CLRDocumentType.Notations);
            return FNotations;
        }

        protected internal string get_publicId()
        {
            return CLRDocumentType.PublicId;
        }

        protected internal string get_systemId()
        {
            return CLRDocumentType.SystemId;
        }

        protected internal string get_internalSubset()
        {
            // Returns the DOCTYPE's internal subset as the XmlDocumentType holds it.
            return CLRDocumentType.InternalSubset;
        }

        // public members
        [System.ComponentModel.BrowsableAttribute(false)]
        public XmlDocumentType CLRDocumentType
        {
            get
            {
                return GetCLRDocumentType();
            }
        }

        // constructor
        static TCLRDOMDocumentType()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ClrXmlDom).TypeHandle);
        }

        /// <summary>
        /// ANode should be an XmlDocumentType, which MakeNode guarantees for DocumentType nodes.
        /// </summary>
        public TCLRDOMDocumentType(XmlNode ANode) : base(ANode)
        {
            
        }

        /// <summary>
        /// Hides the inherited member and forwards to it, just as in TCLRDOMDocument.
        /// </summary>
        protected internal new string get_nodeName()
        {
            return base.get_nodeName();
        }

        protected internal new string get_nodeValue()
        {
            return base.get_nodeValue();
        }

        protected internal new void set_nodeValue(string value)
        {
            base.set_nodeValue(value);
        }

        protected internal new ushort get_nodeType()
        {
            return base.get_nodeType();
        }

        protected internal new IDOMNode get_parentNode()
        {
            return base.get_parentNode();
        }

        protected internal new IDOMNodeList get_childNodes()
        {
            return base.get_childNodes();
        }

        protected internal new IDOMNode get_firstChild()
        {
            return base.get_firstChild();
        }

        protected internal new IDOMNode get_lastChild()
        {
            return base.get_lastChild();
        }

        protected internal new IDOMNode get_previousSibling()
        {
            return base.get_previousSibling();
        }

        protected internal new IDOMNode get_nextSibling()
        {
            return base.get_nextSibling();
        }

        protected internal new IDOMNamedNodeMap get_attributes()
        {
            return base.get_attributes();
        }

        protected internal new IDOMDocument get_ownerDocument()
        {
            return base.get_ownerDocument();
        }

        protected internal new string get_namespaceURI()
        {
            return base.get_namespaceURI();
        }

        protected internal new string get_prefix()
        {
            return base.get_prefix();
        }

        protected internal new string get_localName()
        {
            return base.get_localName();
        }

        protected internal new IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
        {
            return base.insertBefore(newChild, refChild);
        }

        /// <summary>
        /// Explicit IDOMNode implementation bound to the hiding member above it.
        /// </summary>
        IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
        {
            return insertBefore(newChild, refChild);
        }

        protected internal new IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
        {
            return base.replaceChild(newChild, oldChild);
        }

        IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
        {
            return replaceChild(newChild, oldChild);
        }

        protected internal new IDOMNode removeChild([In] IDOMNode childNode)
        {
            return base.removeChild(childNode);
        }

        IDOMNode IDOMNode.removeChild(IDOMNode childNode)
        {
            return removeChild(childNode);
        }

        protected internal new IDOMNode appendChild([In] IDOMNode newChild)
        {
            return base.appendChild(newChild);
        }

        IDOMNode IDOMNode.appendChild(IDOMNode newChild)
        {
            return appendChild(newChild);
        }

        protected internal new WordBool hasChildNodes()
        {
            return base.hasChildNodes();
        }

        WordBool IDOMNode.hasChildNodes()
        {
            return hasChildNodes();
        }

        protected internal new IDOMNode cloneNode(WordBool deep)
        {
            return base.cloneNode(deep);
        }

        IDOMNode IDOMNode.cloneNode(WordBool deep)
        {
            return cloneNode(deep);
        }

        protected internal new void normalize()
        {
            base.normalize();
        }

        void IDOMNode.normalize()
        {
            normalize();
        }

        protected internal new WordBool supports([In] string feature, [In] string version)
        {
            return base.supports(feature, version);
        }

        WordBool IDOMNode.supports(string feature, string version)
        {
            return supports(feature, version);
        }
    }

    /// <summary>
    /// Wrapper exposing an XmlImplementation through IDOMImplementation, the factory for documents
    /// and document types.
    /// </summary>
    [TUnitName("Borland.Vcl.ClrXmlDom")]
    public class TCLRDOMImplementation : TCLRDOMInterface, IDOMImplementation
    {
        // private fields
        internal XmlImplementation FCLRDOMImpl;

        // protected members
        protected internal WordBool hasFeature([In] string feature, [In] string version)
        {
            // If the wrapper was built with null, a fresh XmlImplementation is created and kept in
            // the field, so later calls reuse it.
            if (FCLRDOMImpl == null)
                FCLRDOMImpl = new XmlImplementation();
            // The Boolean becomes -1 for true and 0 for false before the WordBool cast. So a
            // supported feature gives -1 and an unsupported one gives 0.
            return (WordBool) (-((CLRDOMImpl.HasFeature(feature, version)) ? 1 : 0));
        }

        WordBool IDOMImplementation.hasFeature(string feature, string version)
        {
            return hasFeature(feature, version);
        }

        protected internal IDOMDocumentType createDocumentType([In] string qualifiedName, [In] string publicId,
            [In] string systemId)
        {
            // Reports the operation as unsupported. If that call returns, the method gives null.
            XmlDom.DOMVendorNotSupported("createDocumentType", "CLRXML");
            IDOMDocumentType result = default(IDOMDocumentType);
            return result;
        }

        IDOMDocumentType IDOMImplementation.createDocumentType(string qualifiedName, string publicId,
            string systemId)
        {
            return createDocumentType(qualifiedName, publicId, systemId);
        }

        protected internal IDOMDocument createDocument([In] string namespaceURI, [In] string qualifiedName,
            IDOMDocumentType doctype)
        {
            // All three arguments are ignored. The result is an empty XmlDocument with no root, no
            // DOCTYPE and its own implementation object.
            return new TCLRDOMDocument(new XmlDocument());
        }

        IDOMDocument IDOMImplementation.createDocument(string namespaceURI, string qualifiedName,
            IDOMDocumentType doctype)
        {
            return createDocument(namespaceURI, qualifiedName, doctype);
        }

        // public members
        [System.ComponentModel.BrowsableAttribute(false)]
        public XmlImplementation CLRDOMImpl
        {
            get
            {
                // Returns the raw field, which is null if the constructor got null and hasFeature
                // has not run yet.
                return FCLRDOMImpl;
            }
        }

        // constructor
        static TCLRDOMImplementation()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ClrXmlDom).TypeHandle);
        }

        /// <summary>
        /// DOMImpl may be null; hasFeature fills the field on demand.
        /// </summary>
        public TCLRDOMImplementation(XmlImplementation DOMImpl)
        {
            FCLRDOMImpl = DOMImpl;
        }
    }
}

namespace Borland.Vcl.Units
{
    // The ClrXmlDom unit: the IDOM* wrappers of System.Xml nodes, and back.
    public sealed class ClrXmlDom
    {
        // The wrapper of the node's kind (nil for nil).
        public static IDOMNode MakeNode(XmlNode ANode)
        {
            // A null input gives null. Otherwise a new wrapper is built on every call, so wrapping
            // the same XmlNode twice gives two distinct objects.
            if (ANode == null)
                return null;
            switch (ANode.NodeType)
            {
                case XmlNodeType.Element:
                    return new TCLRDOMElement(ANode);
                case XmlNodeType.Attribute:
                    return new TCLRDOMAttr(ANode);
                case XmlNodeType.Text:
                    return new TCLRDOMText(ANode);
                case XmlNodeType.CDATA:
                    return new TCLRDOMCDATASection(ANode);
                // Whitespace and significant whitespace nodes both get the generic character-data
                // wrapper.
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    return new TCLRDOMCharacterData(ANode);
                case XmlNodeType.EntityReference:
                    return new TCLRDOMEntityReference(ANode);
                case XmlNodeType.ProcessingInstruction:
                    return new TCLRDOMProcessingInstruction(ANode);
                case XmlNodeType.Comment:
                    return new TCLRDOMComment(ANode);
                case XmlNodeType.Document:
                    return new TCLRDOMDocument(ANode);
                case XmlNodeType.DocumentType:
                    return new TCLRDOMDocumentType(ANode);
                case XmlNodeType.DocumentFragment:
                    return new TCLRDOMDocumentFragment(ANode);
                default:
                    // Every other node type gets the plain node wrapper, for example an
                    // XmlDeclaration, an entity or a notation.
                    return new TCLRDOMNode(ANode);
            }
        }

        public static XmlNode GetCLRNode(IDOMNode ANode)
        {
            if (ANode == null)
                return null;
            // Unwraps through XmlNodeRef. Any IDOMNode that does not implement XmlNodeRef throws
            // InvalidCastException at this cast.
            return ((XmlNodeRef) ANode).GetXMLDOMNode();
        }

        public static IDOMNodeList MakeNodeList(XmlNodeList ANodeList)
        {
            // Passes null through and otherwise wraps the list.
            return ANodeList == null ? null : new TCLRDOMNodeList(ANodeList);
        }

        public static IDOMNamedNodeMap MakeNamedNodeMap(XmlNamedNodeMap ANamedNodeMap)
        {
            // Passes null through, which lets callers such as get_entities leave their cache
            // empty.
            return ANamedNodeMap == null ? null : new TCLRDOMNamedNodeMap(ANamedNodeMap);
        }
    }
}
