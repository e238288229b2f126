/*
 * Wraps a System.Xml XmlElement behind the IDOMElement and IDOMNode interfaces. Most attribute
 * methods call the matching XmlElement method directly on CLRElement. Node-returning results are
 * wrapped with ClrXmlDom.MakeNode or MakeNodeList, and incoming IDOMAttr arguments are unwrapped
 * with ClrXmlDom.GetCLRNode. Namespace-aware lookups pass local name and namespace in the order
 * System.Xml expects, and setAttributeNS builds its own prefixed attribute node when needed. The
 * general node operations are re-declared with new and forward to TCLRDOMNode, except normalize,
 * which calls the CLR element directly. Explicit interface implementations route every interface
 * call to these methods.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Xml;
using Borland.Delphi.Units;
using System.Runtime.InteropServices;
using Variants = Borland.Vcl.Units.Variants;
namespace Borland.Vcl
{
	/// <summary>
	/// Element node wrapper; its only state is the XmlNode held by the base class.
	/// </summary>
	[TUnitName("Borland.Vcl.ClrXmlDom")]
	public class TCLRDOMElement : TCLRDOMNode, IDOMElement, IDOMNode
	{
		/// <summary>
		/// Casts the base class's node to XmlElement; a wrapper built around any other node kind
		/// makes this throw InvalidCastException.
		/// </summary>
		internal XmlElement GetCLRElement()
		{
			XmlElement Result = (XmlElement)CLRNode;
			return Result;
		}

		/// <summary>
		/// Returns the qualified name, so a prefixed element yields prefix:localName.
		/// </summary>
		protected internal string get_tagName()
		{
			string Result = CLRElement.Name;
			return Result;
		}

		protected internal virtual string getAttribute([In] string name)
		{
			// XmlElement.GetAttribute returns an empty string for a missing attribute, so a
			// missing attribute reads as "". The value is passed through a variant and back to a
			// wide string.
			string Result = Variants.VarToWideStr(VariantHelper.op_Implicit(CLRElement.GetAttribute(name)));
			return Result;
		}

		string IDOMElement.getAttribute(string name)
		{
			return getAttribute(name);
		}

		protected internal void setAttribute([In] string name, [In] string value)
		{
			CLRElement.SetAttribute(name, value);
		}

		void IDOMElement.setAttribute(string name, string value)
		{
			setAttribute(name, value);
		}

		protected internal void removeAttribute([In] string name)
		{
			CLRElement.RemoveAttribute(name);
		}

		void IDOMElement.removeAttribute(string name)
		{
			removeAttribute(name);
		}

		protected internal IDOMAttr getAttributeNode([In] string name)
		{
			// Wraps the CLR attribute node with MakeNode; GetAttributeNode yields null when no
			// attribute has that name.
			IDOMAttr Result = (IDOMAttr)ClrXmlDom.MakeNode(CLRElement.GetAttributeNode(name));
			return Result;
		}

		IDOMAttr IDOMElement.getAttributeNode(string name)
		{
			return getAttributeNode(name);
		}

		protected internal IDOMAttr setAttributeNode([In] IDOMAttr newAttr)
		{
			// Unwraps the given IDOMAttr to its XmlAttribute, attaches it, and wraps the result.
			// XmlElement.SetAttributeNode returns the attribute that was replaced, or null if none
			// had the same name.
			IDOMAttr Result = (IDOMAttr)ClrXmlDom.MakeNode(CLRElement.SetAttributeNode((XmlAttribute)ClrXmlDom.GetCLRNode(newAttr)));
			return Result;
		}

		IDOMAttr IDOMElement.setAttributeNode(IDOMAttr newAttr)
		{
			return setAttributeNode(newAttr);
		}

		protected internal IDOMAttr removeAttributeNode([In] IDOMAttr oldAttr)
		{
			// Unwraps the given IDOMAttr, removes it from the element and wraps the XmlAttribute
			// that RemoveAttributeNode returns.
			IDOMAttr Result = (IDOMAttr)ClrXmlDom.MakeNode(CLRElement.RemoveAttributeNode((XmlAttribute)ClrXmlDom.GetCLRNode(oldAttr)));
			return Result;
		}

		IDOMAttr IDOMElement.removeAttributeNode(IDOMAttr oldAttr)
		{
			return removeAttributeNode(oldAttr);
		}

		protected internal IDOMNodeList getElementsByTagName([In] string name)
		{
			// The element list from System.Xml is wrapped by MakeNodeList rather than copied here.
			IDOMNodeList Result = ClrXmlDom.MakeNodeList(CLRElement.GetElementsByTagName(name));
			return Result;
		}

		IDOMNodeList IDOMElement.getElementsByTagName(string name)
		{
			return getElementsByTagName(name);
		}

		protected internal virtual string getAttributeNS([In] string namespaceURI, [In] string localName)
		{
			string Result;
			// Reads through the attribute node so both paths share one lookup. When no node
			// matches the local name and namespace, the result is "" rather than null.
			IDOMAttr A = getAttributeNodeNS(namespaceURI, localName);
			if (A != null)
			{
				Result = Variants.VarToWideStr(VariantHelper.op_Implicit(A.nodeValue));
			}
			else
			{
				Result = "";
			}
			return Result;
		}

		string IDOMElement.getAttributeNS(string namespaceURI, string localName)
		{
			return getAttributeNS(namespaceURI, localName);
		}

		/// <summary>
		/// Sets a namespaced attribute from a qualified name split into prefix and local name by
		/// the XmlDom helpers.
		/// </summary>
		protected internal void setAttributeNS([In] string namespaceURI, [In] string qualifiedName, [In] string value)
		{
			
			XmlAttribute NewAttr; 
			string prefix = XmlDom.ExtractPrefix(qualifiedName);

			// With no prefix, the three-argument SetAttribute overload is enough. That overload
			// takes no prefix, so a prefixed name needs the node-creating branch below to keep the
			// requested prefix.
			if (string.IsNullOrEmpty(prefix))
			{
				CLRElement.SetAttribute(XmlDom.ExtractLocalName(qualifiedName), namespaceURI, value);
			}
			else
			{
				// Creates the attribute in the element's own document, which System.Xml requires
				// before the node can be attached. SetAttributeNode then replaces any attribute
				// with the same identity.
				NewAttr = (XmlAttribute)CLRNode.OwnerDocument.CreateNode(XmlNodeType.Attribute, prefix,
					XmlDom.ExtractLocalName(qualifiedName), namespaceURI);
				NewAttr.Value = value;
				CLRElement.SetAttributeNode(NewAttr);
			}
		}

		void IDOMElement.setAttributeNS(string namespaceURI, string qualifiedName, string value)
		{
			setAttributeNS(namespaceURI, qualifiedName, value);
		}

		protected internal void removeAttributeNS([In] string namespaceURI, [In] string localName)
		{
			// System.Xml takes the local name first and the namespace second, the reverse of the
			// DOM parameter order.
			CLRElement.RemoveAttribute(localName, namespaceURI);
		}

		void IDOMElement.removeAttributeNS(string namespaceURI, string localName)
		{
			removeAttributeNS(namespaceURI, localName);
		}

		protected internal IDOMAttr getAttributeNodeNS([In] string namespaceURI, [In] string localName)
		{
			// Looks in the element's attribute map by local name and namespace, again in
			// System.Xml argument order.
			IDOMAttr Result = (IDOMAttr)ClrXmlDom.MakeNode(CLRElement.Attributes.GetNamedItem(localName, namespaceURI));
			return Result;
		}

		IDOMAttr IDOMElement.getAttributeNodeNS(string namespaceURI, string localName)
		{
			return getAttributeNodeNS(namespaceURI, localName);
		}

		protected internal IDOMAttr setAttributeNodeNS([In] IDOMAttr newAttr)
		{
			// Delegates to setAttributeNode, so the namespaced and plain forms attach the
			// attribute the same way.
			IDOMAttr Result = setAttributeNode(newAttr);
			return Result;
		}

		IDOMAttr IDOMElement.setAttributeNodeNS(IDOMAttr newAttr)
		{
			return setAttributeNodeNS(newAttr);
		}

		protected internal IDOMNodeList getElementsByTagNameNS([In] string namespaceURI, [In] string localName)
		{
			IDOMNodeList Result = ClrXmlDom.MakeNodeList(CLRElement.GetElementsByTagName(localName, namespaceURI));
			return Result;
		}

		IDOMNodeList IDOMElement.getElementsByTagNameNS(string namespaceURI, string localName)
		{
			return getElementsByTagNameNS(namespaceURI, localName);
		}

		protected internal WordBool hasAttribute([In] string name)
		{
			// Converts the CLR boolean to WordBool: true gives -1 and false gives 0.
			WordBool Result = (WordBool)(-(CLRElement.HasAttribute(name) == true ? 1 : 0));
			return Result;
		}

		WordBool IDOMElement.hasAttribute(string name)
		{
			return hasAttribute(name);
		}

		protected internal WordBool hasAttributeNS([In] string namespaceURI, [In] string localName)
		{
			// Same -1/0 conversion for the namespace-aware test; the local name is passed before
			// the namespace.
			WordBool Result = (WordBool)(-(CLRElement.HasAttribute(localName, namespaceURI) == true ? 1 : 0));
			return Result;
		}

		WordBool IDOMElement.hasAttributeNS(string namespaceURI, string localName)
		{
			return hasAttributeNS(namespaceURI, localName);
		}

		/// <summary>
		/// Unlike the other node operations, this calls XmlElement.Normalize directly instead of
		/// the base class. That merges adjacent text nodes in the element's subtree.
		/// </summary>
		protected internal void normalize()
		{
			CLRElement.Normalize();
		}

		/// <summary>
		/// Interface calls to normalize land on the element-specific version above.
		/// </summary>
		void IDOMNode.normalize()
		{
			normalize();
		}

		/// <summary>
		/// Typed access to the wrapped element for CLR code; Browsable(false) hides it from the
		/// designer.
		/// </summary>
		[Browsable(false)]
		public XmlElement CLRElement
		{
			get
			{
				XmlElement Result = GetCLRElement();
				return Result;
			}

		}

		/// <summary>
		/// Runs the ClrXmlDom class constructor before this type is used, so that unit's static
		/// setup is complete first.
		/// </summary>
		static TCLRDOMElement()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ClrXmlDom).TypeHandle);
		}

		public TCLRDOMElement(XmlNode ANode) : base(ANode)
		{
		}

		/// <summary>
		/// This accessor and the re-declared node accessors below hide the inherited ones with new
		/// and return the base result unchanged.
		/// </summary>
		protected internal new string get_nodeName()
		{
			string Result = base.get_nodeName();
			return Result;
		}

		protected internal new string get_nodeValue()
		{
			string Result = base.get_nodeValue();
			return Result;
		}

		protected internal new void set_nodeValue(string value)
		{
			base.set_nodeValue(value);
		}

		protected internal new ushort get_nodeType()
		{
			ushort Result = base.get_nodeType();
			return Result;
		}

		protected internal new IDOMNode get_parentNode()
		{
			IDOMNode Result = base.get_parentNode();
			return Result;
		}

		protected internal new IDOMNodeList get_childNodes()
		{
			IDOMNodeList Result = base.get_childNodes();
			return Result;
		}

		protected internal new IDOMNode get_firstChild()
		{
			IDOMNode Result = base.get_firstChild();
			return Result;
		}

		protected internal new IDOMNode get_lastChild()
		{
			IDOMNode Result = base.get_lastChild();
			return Result;
		}

		protected internal new IDOMNode get_previousSibling()
		{
			IDOMNode Result = base.get_previousSibling();
			return Result;
		}

		protected internal new IDOMNode get_nextSibling()
		{
			IDOMNode Result = base.get_nextSibling();
			return Result;
		}

		protected internal new IDOMNamedNodeMap get_attributes()
		{
			IDOMNamedNodeMap Result = base.get_attributes();
			return Result;
		}

		protected internal new IDOMDocument get_ownerDocument()
		{
			IDOMDocument Result = base.get_ownerDocument();
			return Result;
		}

		protected internal new string get_namespaceURI()
		{
			string Result = base.get_namespaceURI();
			return Result;
		}

		protected internal new string get_prefix()
		{
			string Result = base.get_prefix();
			return Result;
		}

		protected internal new string get_localName()
		{
			string Result = base.get_localName();
			return Result;
		}

		#region IDOMElement Members

		/// <summary>
		/// Each explicit IDOMNode member forwards to the re-declared method of the same name, which
		/// calls the base implementation.
		/// </summary>
		IDOMNode IDOMNode.insertBefore(IDOMNode newChild, IDOMNode refChild)
		{
			return insertBefore(newChild, refChild);
		}

		protected internal new IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild)
		{
			IDOMNode Result = base.insertBefore(newChild, refChild);
			return Result;
		}

		IDOMNode IDOMNode.replaceChild(IDOMNode newChild, IDOMNode oldChild)
		{
			return replaceChild(newChild, oldChild);
		}

		protected internal new IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild)
		{
			IDOMNode Result = base.replaceChild(newChild, oldChild);
			return Result;
		}

		IDOMNode IDOMNode.removeChild(IDOMNode childNode)
		{
			return removeChild(childNode);
		}

		protected internal new IDOMNode removeChild([In] IDOMNode childNode)
		{
			IDOMNode Result = base.removeChild(childNode);
			return Result;
		}

		IDOMNode IDOMNode.appendChild(IDOMNode newChild)
		{
			return appendChild(newChild);
		}

		protected internal new IDOMNode appendChild([In] IDOMNode newChild)
		{
			IDOMNode Result = base.appendChild(newChild);
			return Result;
		}

		WordBool IDOMNode.hasChildNodes()
		{
			return hasChildNodes();
		}

		protected internal new WordBool hasChildNodes()
		{
			WordBool Result = base.hasChildNodes();
			return Result;
		}

		IDOMNode IDOMNode.cloneNode(WordBool deep)
		{
			return cloneNode(deep);
		}

		protected internal new IDOMNode cloneNode(WordBool deep)
		{
			IDOMNode Result = base.cloneNode(deep);
			return Result;
		}

		WordBool IDOMNode.supports([In] string feature, [In] string version)
		{
			return supports(feature, version);
		}

		protected internal new WordBool supports([In] string feature, [In] string version)
		{
			WordBool Result = base.supports(feature, version);
			return Result;
		}

		#endregion
	}
}
