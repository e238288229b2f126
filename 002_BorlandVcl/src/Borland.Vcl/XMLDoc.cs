/*
 * Wraps a single DOM node (IDOMNode) and exposes it through the IXMLNode and IXMLNodeAccess
 * interfaces, whose explicit members each forward to a protected internal method of the same name.
 * Child and attribute wrapper lists are built lazily from the DOM on first access and cached in
 * FChildNodes and FAttributeNodes. Setting a cache to null makes the next access rebuild it. Edits
 * made through those lists come back through ChildListNotify and AttributeListNotify, which apply
 * them to the DOM and pass them on to hosted nodes. A node with a HostNode delegates its lists and
 * child class registrations to that host, and the host pushes its list changes down to its hosted
 * nodes. Each mutation is bracketed by DoNodeChange(before) and DoNodeChange(after), and the
 * before call is where read-only nodes are rejected.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	[TUnitNameAttribute("Borland.Vcl.XmlDoc")]
	public partial class TXMLNode : IXMLNode, IXMLNodeAccess, IDisposable
	{
		/// <summary>
		/// Cached wrapper list over the DOM attributes. Null means GetAttributeNodes builds it
		/// again from the DOM on next access. It is only read directly when HostNode is null.
		/// </summary>
		internal IXMLNodeList FAttributeNodes;
		
		/// <summary>
		/// Cached wrapper list over the DOM children. Null means GetChildNodes rebuilds it on next
		/// access, so every DOM edit that bypasses the list clears it.
		/// </summary>
		internal IXMLNodeList FChildNodes;
		
		internal TXMLNodeCollection FCollection;
		
		/// <summary>
		/// The wrapped DOM node, set once by the constructor. Nearly every getter reads through it.
		/// </summary>
		internal IDOMNode FDOMNode;
		
		/// <summary>
		/// When set, GetChildNodes, GetAttributeNodes, GetChildNodeClasses and RegisterChildNode
		/// all defer to this node instead of using this node's own fields.
		/// </summary>
		internal TXMLNode FHostNode;
		
		internal TXMLNode FParentNode;
		
		/// <summary>
		/// Nodes that use this node as their host. AddHostedNode grows it and RemoveHostedNode
		/// shrinks it one entry at a time. It is null until the first AddHostedNode, and only
		/// Dispose sets it back to null.
		/// </summary>
		internal TXMLNode[] FHostedNodes;
		
		/// <summary>
		/// True only when the parent wraps the document node and this node is an element, i.e. this
		/// is the document element.
		/// </summary>
		internal bool FIsDocElement;
		
		/// <summary>
		/// Checked by CheckReadOnly, which DoNodeChange calls before each value, attribute or child
		/// change.
		/// </summary>
		internal bool FReadOnly;
		
		/// <summary>
		/// Handler a host calls from its ChildListNotify, so a hosted node sees its host's child
		/// list operations both before and after they happen.
		/// </summary>
		internal TNodeListNotification FOnHostChildNotify;
		
		internal TNodeListNotification FOnHostAttrNotify;
		
		/// <summary>
		/// Set at the end of Dispose so that a second Dispose call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		
		[return: OleVariant]
		protected internal virtual object GetAttribute([In] string AttrName)
		{
			// Elements read the attribute through the DOM element; other node types look it up in
			// the attribute wrapper list. A missing attribute yields Null when there is no owner
			// document or doAttrNull is set, and an empty string otherwise.
			object result;
			if (HasAttribute(AttrName))
			{
				if (GetNodeType() == TNodeType.ntElement)
					result = DOMElement().getAttribute(AttrName);
				else
					result = AttributeNodes.FindNode(AttrName).NodeValue;
			}
			else if (OwnerDocument == null || (OwnerDocument.Options & TXMLDocOptions.doAttrNull) != 0)
				result = Variants.Null();
			else
				result = "";
			return result;
		}
		
		object IXMLNode.GetAttribute(string AttrName)
		{
			return this.GetAttribute(AttrName);
		}
		
		protected internal IXMLNodeList GetAttributeNodes()
		{
			IXMLNodeList result;
			// Hosted nodes return their host's list, so a host and its hosted nodes share one
			// attribute list.
			if (HostNode != null)
				result = HostNode.GetAttributeNodes();
			else
			{
				if (FAttributeNodes == null)
					SetAttributeNodes(CreateAttributeList());
				result = FAttributeNodes;
			}
			return result;
		}
		
		IXMLNodeList IXMLNode.GetAttributeNodes()
		{
			return this.GetAttributeNodes();
		}
		
		[return: OleVariant]
		protected internal virtual object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
		{
			object result;
			// Always goes through DOMElement, so on a non-element node it reports SNoAttributes
			// instead of falling back to the attribute list. The missing-attribute result follows
			// the same Null-or-empty rule as GetAttribute.
			if ((int)DOMElement().hasAttributeNS(NamespaceURI, AttrName) != 0)
				result = DOMElement().getAttributeNS(NamespaceURI, AttrName);
			else if (OwnerDocument == null || (OwnerDocument.Options & TXMLDocOptions.doAttrNull) != 0)
				result = Variants.Null();
			else
				result = "";
			return result;
		}
		
		object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
		{
			return this.GetAttributeNS(AttrName, NamespaceURI);
		}
		
		protected internal IXMLNodeList GetChildNodes()
		{
			IXMLNodeList result;
			if (HostNode != null)
				result = HostNode.GetChildNodes();
			else
			{
				if (FChildNodes == null)
					SetChildNodes(CreateChildList());
				result = FChildNodes;
			}
			return result;
		}
		
		IXMLNodeList IXMLNode.GetChildNodes()
		{
			return this.GetChildNodes();
		}
		
		[return: OleVariant]
		protected internal virtual object GetChildValue([In] [OleVariant] object IndexOrName)
		{
			object result;
			IXMLNode childNode;
			// Integer-typed keys pick a child by position. Any other value, strings included, is
			// converted to a wide string and matched by name. For example, 2 reads the third child
			// and "title" reads the child named title.
			if (IndexOrName is int || IndexOrName is short || IndexOrName is byte || IndexOrName is sbyte || IndexOrName is ushort || IndexOrName is uint || IndexOrName is long)
				childNode = ChildNodes[Convert.ToInt32(IndexOrName)];
			else
				childNode = ChildNodes.FindNode(Variants.VarToWideStr(IndexOrName));
			// A missing named child gives Null rather than an error.
			if (childNode != null)
				result = childNode.NodeValue;
			else
				result = Variants.Null();
			return result;
		}
		
		object IXMLNode.GetChildValue(object IndexOrName)
		{
			return this.GetChildValue(IndexOrName);
		}
		
		protected internal IXMLNodeCollection GetCollection()
		{
			IXMLNodeCollection result;
			result = FCollection;
			return result;
		}
		
		IXMLNodeCollection IXMLNode.GetCollection()
		{
			return this.GetCollection();
		}
		
		protected internal IDOMNode GetDOMNode()
		{
			IDOMNode result;
			result = FDOMNode;
			return result;
		}
		
		IDOMNode IXMLNode.GetDOMNode()
		{
			return this.GetDOMNode();
		}
		
		protected internal bool GetHasChildNodes()
		{
			bool result;
			// hasChildNodes returns a WordBool, so any nonzero value counts as true.
			result = (int)DOMNode.hasChildNodes() != 0;
			return result;
		}
		
		bool IXMLNode.GetHasChildNodes()
		{
			return this.GetHasChildNodes();
		}
		
		protected internal bool GetIsTextElement()
		{
			bool result;
			// node type 3 is a text node
			result = GetNodeType() == TNodeType.ntElement && DOMNode.childNodes.length == 1 && DOMNode.childNodes[0].nodeType == 3;
			return result;
		}
		
		bool IXMLNode.GetIsTextElement()
		{
			return this.GetIsTextElement();
		}
		
		protected internal string GetLocalName()
		{
			string result;
			result = DOMNode.localName;
			return result;
		}
		
		string IXMLNode.GetLocalName()
		{
			return this.GetLocalName();
		}
		
		protected internal string GetNamespaceURI()
		{
			string result;
			result = DOMNode.namespaceURI;
			return result;
		}
		
		string IXMLNode.GetNamespaceURI()
		{
			return this.GetNamespaceURI();
		}
		
		protected internal string GetNodeName()
		{
			string result;
			result = DOMNode.nodeName;
			return result;
		}
		
		string IXMLNode.GetNodeName()
		{
			return this.GetNodeName();
		}
		
		protected internal TNodeType GetNodeType()
		{
			TNodeType result;
			// The numeric DOM nodeType is cast straight to TNodeType, so the enum ordinals must
			// follow the DOM node type numbering.
			result = (TNodeType)(byte)(DOMNode.nodeType);
			return result;
		}
		
		TNodeType IXMLNode.GetNodeType()
		{
			return this.GetNodeType();
		}
		
		[return: OleVariant]
		protected internal virtual object GetNodeValue()
		{
			object result;
			// Reading an empty element's value goes through GetText, which calls CheckTextNode, so
			// it appends an empty text node to the DOM before returning Null.
			result = GetText();
			// Both a null and an empty string become Null. For example, an element whose text is
			// "" reports Null, not "".
			if (string.IsNullOrEmpty((string)result))
				result = Variants.Null();
			return result;
		}
		
		object IXMLNode.GetNodeValue()
		{
			return this.GetNodeValue();
		}
		
		protected internal IXMLDocument GetOwnerDocument()
		{
			IXMLDocument result = default;
			if (FDocument != null)
				result = FDocument;
			return result;
		}
		
		IXMLDocument IXMLNode.GetOwnerDocument()
		{
			return this.GetOwnerDocument();
		}
		
		protected internal IXMLNode GetParentNode()
		{
			IXMLNode result;
			result = FParentNode;
			return result;
		}
		
		IXMLNode IXMLNode.GetParentNode()
		{
			return this.GetParentNode();
		}
		
		protected internal string GetPrefix()
		{
			string result;
			result = DOMNode.prefix;
			return result;
		}
		
		string IXMLNode.GetPrefix()
		{
			return this.GetPrefix();
		}
		
		protected internal bool GetReadOnly()
		{
			bool result;
			result = FReadOnly;
			return result;
		}
		
		bool IXMLNode.GetReadOnly()
		{
			return this.GetReadOnly();
		}
		
		protected internal string GetText()
		{
			string result;
			// For an element, CheckTextNode first makes sure there is exactly one text or CDATA
			// child, adding an empty one if needed, and that child's value is the text. Every
			// other node type returns its own nodeValue.
			if (GetNodeType() == TNodeType.ntElement)
			{
				CheckTextNode();
				result = DOMNode.childNodes[0].nodeValue;
			}
			else
				result = DOMNode.nodeValue;
			return result;
		}
		
		string IXMLNode.GetText()
		{
			return this.GetText();
		}
		
		protected internal string GetXML()
		{
			string result;
			// Serialises this node and its subtree via the extended DOM node's xml property.
			result = XmlDom.GetDOMNodeEx(DOMNode).xml;
			return result;
		}
		
		string IXMLNode.GetXML()
		{
			return this.GetXML();
		}
		
		protected internal virtual void SetAttribute([In] string AttrName, [In] [OleVariant] object Value)
		{
			// A Null value selects entry 1 of AttrChangeTypeMap and any other value selects entry
			// 0. The branches below set the attribute when the chosen change is ncAddAttribute and
			// remove it otherwise.
			TNodeChange changeType = XmlDoc.AttrChangeTypeMap[Variants.VarIsNull(Value) ? 1 : 0];
			// The before notification runs CheckReadOnly, so a read-only node reports its error
			// before the DOM is touched.
			DoNodeChange(changeType, true);
			// Non-element nodes that have an attribute map are edited through createAttribute and
			// setNamedItem. A non-element node without a map reaches DOMElement below, which
			// reports SNoAttributes.
			if (GetNodeType() != TNodeType.ntElement && DOMNode.attributes != null)
			{
				if (changeType == TNodeChange.ncAddAttribute)
				{
					IDOMNode attrNode = OwnerDocument.DOMDocument.createAttribute(AttrName);
					attrNode.nodeValue = Variants.VarToWideStr(Value);
					DOMNode.attributes.setNamedItem(attrNode);
				}
				else
					DOMNode.attributes.removeNamedItem(AttrName);
			}
			else if (changeType == TNodeChange.ncAddAttribute)
				DOMElement().setAttribute(AttrName, Variants.VarToWideStr(Value));
			else
				DOMElement().removeAttribute(AttrName);
			// Drops the cached attribute list on this node and on its hosted nodes, so the next
			// read reflects the DOM change.
			SetAttributeNodes(null);
			DoNodeChange(changeType, false);
		}
		
		void IXMLNode.SetAttribute(string AttrName, object Value)
		{
			this.SetAttribute(AttrName, Value);
		}
		
		protected internal void SetChildValue([In] [OleVariant] object IndexOrName, [In] [OleVariant] object Value)
		{
			// The child list indexer accepts either a position or a name. Setting NodeValue on the
			// child ends in its SetText, which fires that child's own change notifications.
			ChildNodes[IndexOrName].NodeValue = Value;
		}
		
		void IXMLNode.SetChildValue(object IndexOrName, object Value)
		{
			this.SetChildValue(IndexOrName, Value);
		}
		
		protected internal virtual void SetNodeValue([In] [OleVariant] object Value)
		{
			SetText(Variants.VarToWideStr(Value));
		}
		
		void IXMLNode.SetNodeValue(object Value)
		{
			this.SetNodeValue(Value);
		}
		
		protected internal void SetReadOnly([In] bool Value)
		{
			FReadOnly = Value;
		}
		
		void IXMLNode.SetReadOnly(bool Value)
		{
			this.SetReadOnly(Value);
		}
		
		protected internal void SetText([In] string Value)
		{
			// The update is bracketed by before and after notifications, and the before call
			// rejects read-only nodes.
			DoNodeChange(TNodeChange.ncUpdateValue, true);
			if (GetNodeType() == TNodeType.ntElement)
			{
				// Ensures a single text or CDATA child exists, creating an empty one if the
				// element has no children, so the assignment below has a target.
				CheckTextNode();
				DOMNode.childNodes[0].nodeValue = Value;
			}
			else
				DOMNode.nodeValue = Value;
			DoNodeChange(TNodeChange.ncUpdateValue, false);
		}
		
		void IXMLNode.SetText(string Value)
		{
			this.SetText(Value);
		}
		
		protected internal IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
		{
			IXMLNode result;
			string LocalTagName;
			string BaseNamespace;
			// A prefixed tag keeps its name and takes the namespace bound to its prefix in this
			// node or an ancestor. An unprefixed tag inherits this node's prefix and namespace, so
			// a child added to a prefixed element lands in the same namespace.
			if (XmlDom.IsPrefixed(TagName))
			{
				LocalTagName = TagName;
				BaseNamespace = FindNamespaceURI(TagName);
			}
			else
			{
				LocalTagName = XmlDom.MakeNodeName(GetPrefix(), TagName);
				BaseNamespace = GetNamespaceURI();
			}
			// A null node class lets InternalAddChild pick the wrapper class through
			// CreateChildNode.
			result = InternalAddChild(null, LocalTagName, BaseNamespace, Index);
			return result;
		}
		
		IXMLNode IXMLNode.AddChild(string TagName, int Index)
		{
			return this.AddChild(TagName, Index);
		}
		
		protected internal IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
		{
			IXMLNode result;
			IXMLNode NewDecl;
			string LocalName = TagName;
			// Looks for an xmlns declaration of NamespaceURI in scope. When one exists,
			// GetPrefixedName may prefix the tag with the declared prefix.
			NewDecl = FindNamespaceDecl(NamespaceURI);
			string Prefix = default;
			
			if (NewDecl != null)
				LocalName = GetPrefixedName(TagName, NamespaceURI);
			else if (!XmlDom.IsPrefixed(TagName))
			{
				// With no declaration in scope and an unprefixed tag, GenPrefix asks the owner
				// document for a fresh prefix. Without GenPrefix, Prefix stays null, and any
				// declaration added below is a default xmlns.
				if (GenPrefix)
				{
					Prefix = OwnerDocument.GeneratePrefix(this);
					LocalName = XmlDom.MakeNodeName(Prefix, LocalName);
				}
			}
			else
				Prefix = XmlDom.ExtractPrefix(TagName);
			result = InternalAddChild(null, LocalName, NamespaceURI, Index);
			
			// A declaration is written onto the new child only when none was in scope, an owner
			// document exists, the URI is non-empty and doNamespaceDecl is set.
			if (NewDecl == null && OwnerDocument != null && !string.IsNullOrEmpty(NamespaceURI) && (OwnerDocument.Options & TXMLDocOptions.doNamespaceDecl) != 0)
				result.DeclareNamespace(Prefix, NamespaceURI);
			return result;
		}
		
		IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
		{
			return this.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}
		
		protected internal IXMLNode CloneNode(bool Deep)
		{
			IXMLNode result;
			// Builds a wrapper of this node's own runtime class around a DOM clone, with no parent
			// and the same owner document. Deep maps to a WordBool of -1 for true and 0 for false.
			result = ((object)ClassType() as TXMLNodeClass).CreateInstance(DOMNode.cloneNode((WordBool)(-(Deep ? 1 : 0))), null, OwnerDocument) as TXMLNode;
			return result;
		}
		
		IXMLNode IXMLNode.CloneNode(bool Deep)
		{
			return this.CloneNode(Deep);
		}
		
		protected internal virtual void DeclareNamespace([In] string Prefix, [In] string URI)
		{
			// A non-empty prefix produces an xmlns:prefix attribute and an empty one produces the
			// default xmlns attribute, both in the XMLNS namespace.
			if (!string.IsNullOrEmpty(Prefix))
				SetAttributeNS("xmlns:" + Prefix, "http://www.w3.org/2000/xmlns/", URI);
			else
				SetAttributeNS("xmlns", "http://www.w3.org/2000/xmlns/", URI);
		}
		
		void IXMLNode.DeclareNamespace(string Prefix, string URI)
		{
			this.DeclareNamespace(Prefix, URI);
		}
		
		/// <summary>
		/// Returns the first attribute on this node whose value matches NamespaceURI and which is
		/// an xmlns declaration, either prefixed with xmlns or named xmlns. If none is found, the
		/// search repeats on each ancestor, and null is returned when no ancestor has one.
		/// </summary>
		protected internal virtual IXMLNode FindNamespaceDecl([In] string NamespaceURI)
		{
			IXMLNode XMLAttr;
			IXMLNode Result = null;
			int lastIndex = AttributeNodes.Count - 1;
			for (int i = 0; i <= lastIndex; i++)
			{
				XMLAttr = AttributeNodes[i];
				if (XmlDom.SameNamespace(Variants.VarToStr(XMLAttr.NodeValue), NamespaceURI))
				{
					if (XMLAttr.Prefix == "xmlns" || XMLAttr.NodeName == "xmlns")
					{
						Result = AttributeNodes[i];
						break;
					}
				}
			}
			if (Result == null && FParentNode != null)
				Result = FParentNode.FindNamespaceDecl(NamespaceURI);
			return Result;
		}
		
		IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
		{
			return this.FindNamespaceDecl(NamespaceURI);
		}
		
		protected internal virtual string FindNamespaceURI([In] string TagOrPrefix)
		{
			TXMLNode Node;
			string result = "";
			string LookupPrefix;
			// Accepts either a full tag or a bare prefix. For example, "p:item" and "p" both look
			// for an xmlns:p declaration.
			if (XmlDom.IsPrefixed(TagOrPrefix))
				LookupPrefix = XmlDom.ExtractPrefix(TagOrPrefix);
			else
				LookupPrefix = TagOrPrefix;
			
			// Walks from this node up through its parents and stops at the first non-empty URI. A
			// declaration with an empty value therefore does not end the search.
			for (Node = this; string.IsNullOrEmpty(result) && Node != null; Node = Node.FParentNode)
			{
				int lastIndex = Node.AttributeNodes.Count - 1;
				for (int i = 0; i <= lastIndex; i++)
				{
					// Only prefixed xmlns attributes can match, so a default xmlns declaration is
					// never returned here. The result is "" when nothing matches.
					if (Node.AttributeNodes[i].Prefix == "xmlns" && (LookupPrefix ?? "") == (XmlDom.ExtractLocalName(Node.AttributeNodes[i].NodeName) ?? ""))
					{
						result = Variants.VarToStr(Node.AttributeNodes[i].NodeValue);
						break;
					}
				}
			}
			return result;
		}
		
		string IXMLNode.FindNamespaceURI(string TagOrPrefix)
		{
			return this.FindNamespaceURI(TagOrPrefix);
		}
		
		protected internal bool HasAttribute([In] string Name)
		{
			bool result;
			// Elements ask the DOM directly; other node types search the wrapper list, which
			// builds it if needed.
			if (GetNodeType() == TNodeType.ntElement)
				result = (int)DOMElement().hasAttribute(Name) != 0;
			else
				result = !(GetAttributeNodes().IndexOf(Name) == -1);
			return result;
		}
		
		bool IXMLNode.HasAttribute(string Name)
		{
			return this.HasAttribute(Name);
		}
		
		protected internal bool HasAttribute([In] string Name, [In] string NamespaceURI)
		{
			bool result;
			if (GetNodeType() == TNodeType.ntElement)
				result = (int)DOMElement().hasAttributeNS(NamespaceURI, Name) != 0;
			else
				result = !(GetAttributeNodes().IndexOf(Name, NamespaceURI) == -1);
			return result;
		}
		
		bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
		{
			return this.HasAttribute(Name, NamespaceURI);
		}
		
		protected internal IXMLNode NextSibling()
		{
			IXMLNode result;
			// Siblings come from the parent's child list, so a node without a parent, such as a
			// cloned node, has no siblings.
			if (ParentNode != null)
				result = ParentNode.ChildNodes.FindSibling(this, 1);
			else
				result = null;
			return result;
		}
		
		IXMLNode IXMLNode.NextSibling()
		{
			return this.NextSibling();
		}
		
		protected internal void Normalize()
		{
			// Normalising merges or removes DOM text nodes, so the old child wrappers no longer
			// line up with the DOM and the cache is dropped.
			DOMNode.normalize();
			SetChildNodes(null);
		}
		
		void IXMLNode.Normalize()
		{
			this.Normalize();
		}
		
		protected internal IXMLNode PreviousSibling()
		{
			IXMLNode result;
			if (ParentNode != null)
				result = ParentNode.ChildNodes.FindSibling(this, -1);
			else
				result = null;
			return result;
		}
		
		IXMLNode IXMLNode.PreviousSibling()
		{
			return this.PreviousSibling();
		}
		
		protected internal void Resync()
		{
			// Both caches are dropped on this node and its hosted nodes. They are rebuilt from the
			// DOM on next access.
			SetAttributeNodes(null);
			SetChildNodes(null);
		}
		
		void IXMLNode.Resync()
		{
			this.Resync();
		}
		
		protected internal virtual void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In] [OleVariant] object Value)
		{
			TNodeChange ChangeType;
			// The attribute name may gain the prefix of an in-scope declaration (see
			// GetPrefixedName). Unlike SetAttribute, this path always requires an element.
			string PrefixedName = GetPrefixedName(AttrName, NamespaceURI);
			ChangeType = XmlDoc.AttrChangeTypeMap[Variants.VarIsNull(Value) ? 1 : 0];
			DoNodeChange(ChangeType, true);
			if (ChangeType == TNodeChange.ncAddAttribute)
				DOMElement().setAttributeNS(NamespaceURI, PrefixedName, Variants.VarToWideStr(Value));
			else
				DOMElement().removeAttributeNS(NamespaceURI, PrefixedName);
			SetAttributeNodes(null);
			DoNodeChange(ChangeType, false);
		}
		
		void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
		{
			this.SetAttributeNS(AttrName, NamespaceURI, Value);
		}
		
		protected internal void TransformNode([In] IXMLNode stylesheet, ref string output)
		{
			// The string overload receives the transform result as text. The overload below writes
			// it into the output document's DOM.
			XmlDom.GetDOMNodeEx(DOMNode).transformNode(stylesheet.DOMNode, ref output);
		}
		
		protected internal void TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
		{
			XmlDom.GetDOMNodeEx(DOMNode).transformNode(stylesheet.DOMNode, output.DOMDocument);
		}
		
		void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
		{
			this.TransformNode(stylesheet, output);
		}
		
		protected internal IXMLNode AddChild([In] string TagName, [In] string NamespaceURI, TXMLNodeClass NodeClass, [DefaultParameterValue(-1)] int Index)
		{
			IXMLNode result;
			// Unlike the other AddChild overloads, the name and namespace are used exactly as
			// given, with no prefix handling or declaration.
			result = InternalAddChild(NodeClass, TagName, NamespaceURI, Index);
			return result;
		}
		
		IXMLNode IXMLNodeAccess.AddChild(string TagName, string NamespaceURI, TXMLNodeClass NodeClass, int Index)
		{
			return this.AddChild(TagName, NamespaceURI, NodeClass, Index);
		}
		
		protected internal void CheckTextNode()
		{
			// A childless node gets an empty text node, and the cached child list is dropped
			// because the DOM now has a child it does not wrap.
			if ((int)DOMNode.hasChildNodes() == 0)
			{
				DOMNode.appendChild(DOMNode.ownerDocument.createTextNode(""));
				SetChildNodes(null);
			}
			else
			{
				bool singleTextNode = false;
				// When hasChildNodes is true this branch means exactly one child, and it passes
				// only if that child is text (3) or CDATA (4). Two or more children always fail.
				if (DOMNode.childNodes.length <= 1)
				{
					ushort childType = DOMNode.childNodes[0].nodeType;
					// text node (3) or CDATA section (4)
					singleTextNode = childType >= 3 && childType < 5;
				}
				if (!singleTextNode)
				{
					string message = Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.XmlConst), "Borland.Vcl.XmlConst:SNotSingleTextNode");
					object[] args = new object[1];
					args[0] = DOMNode.nodeName;
					// Reports SNotSingleTextNode with this node's name as the format argument.
					XmlDoc.XMLDocError(message, args);
				}
			}
		}
		
		void IXMLNodeAccess.CheckTextNode()
		{
			this.CheckTextNode();
		}
		
		protected internal virtual void ClearDocumentRef()
		{
			// Clears the document reference recursively, but only through lists that have already
			// been built; lists that were never built are not created.
			FDocument = null;
			if (FChildNodes != null)
			{
				int lastChild = FChildNodes.Count - 1;
				for (int i = 0; i <= lastChild; i++)
					((IXMLNodeAccess)FChildNodes[i]).ClearDocumentRef();
			}
			if (FAttributeNodes != null)
			{
				int lastAttribute = FAttributeNodes.Count - 1;
				for (int i = 0; i <= lastAttribute; i++)
					((IXMLNodeAccess)FAttributeNodes[i]).ClearDocumentRef();
			}
		}
		
		void IXMLNodeAccess.ClearDocumentRef()
		{
			this.ClearDocumentRef();
		}
		
		protected internal virtual IXMLNode CreateAttributeNode([In] IDOMNode ADOMNode)
		{
			IXMLNode result;
			// Attribute wrappers are plain TXMLNode instances with no parent node.
			result = new TXMLNode(ADOMNode, null, OwnerDocument);
			return result;
		}
		
		IXMLNode IXMLNodeAccess.CreateAttributeNode(IDOMNode ADOMNode)
		{
			return this.CreateAttributeNode(ADOMNode);
		}
		
		protected internal TXMLNodeCollection CreateCollection([In] TXMLNodeCollection.XmlNodeCollectionFactory CollectionClass, [In] Type ItemInterface, [In] string ItemTag, [DefaultParameterValue("")] string ItemNS)
		{
			// The factory creates the collection as a child instance of this node. ItemNS defaults
			// to this node's namespace when empty.
			TXMLNodeCollection Result = CollectionClass.CreateChildInstance(this, NodeCreateOptions.Default) as TXMLNodeCollection;
			if (string.IsNullOrEmpty(ItemNS))
				ItemNS = GetNamespaceURI();
			Result.ItemInterface = ItemInterface;
			Result.ItemTag = ItemTag;
			Result.ItemNS = ItemNS;
			// If this node already built its child list, the collection reuses it rather than
			// building another.
			if (FChildNodes != null)
				Result.SetChildNodes(FChildNodes);
			return Result;
		}
		
		TXMLNodeCollection IXMLNodeAccess.CreateCollection(TXMLNodeCollection.XmlNodeCollectionFactory CollectionClass, Type ItemInterface, string ItemTag, string ItemNS)
		{
			return this.CreateCollection(CollectionClass, ItemInterface, ItemTag, ItemNS);
		}
		
		protected internal IDOMElement DOMElement()
		{
			IDOMElement result;
			// Reports SNoAttributes for any non-element node before the cast is attempted.
			if (GetNodeType() != TNodeType.ntElement)
				XmlDoc.XMLDocError(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.XmlConst), "Borland.Vcl.XmlConst:SNoAttributes"));
			result = (IDOMElement)DOMNode;
			return result;
		}
		
		IDOMElement IXMLNodeAccess.DOMElement()
		{
			return this.DOMElement();
		}
		
		protected internal IXMLNode FindHostedNode([In] TXMLNodeClass NodeClass)
		{
			IXMLNode Result = null;
			if (FHostedNodes != null)
			{
				int lastIndex = (FHostedNodes != null ? FHostedNodes.Length : 0) - 1;
				for (int i = 0; i <= lastIndex; i++)
				{
					// Matching uses IsInstanceOfType, so a hosted node of a subclass of
					// NodeClass's type also matches. The first match in array order wins.
					if (NodeClass.InstanceType().IsInstanceOfType(FHostedNodes[i]))
					{
						Result = FHostedNodes[i];
						break;
					}
				}
			}
			return Result;
		}
		
		IXMLNode IXMLNodeAccess.FindHostedNode(TXMLNodeClass NodeClass)
		{
			return this.FindHostedNode(NodeClass);
		}
		
		protected internal TNodeClassInfo[] GetChildNodeClasses()
		{
			TNodeClassInfo[] result;
			// Hosted nodes report their host's registrations, so registrations live only on the
			// host.
			if (HostNode != null)
				result = HostNode.GetChildNodeClasses();
			else
				result = FChildNodeClasses;
			return result;
		}
		
		TNodeClassInfo[] IXMLNodeAccess.GetChildNodeClasses()
		{
			return this.GetChildNodeClasses();
		}
		
		protected internal TXMLNode[] GetHostedNodes()
		{
			TXMLNode[] result;
			result = FHostedNodes;
			return result;
		}
		
		protected internal TXMLNode GetHostNode()
		{
			TXMLNode result;
			result = FHostNode;
			return result;
		}
		
		TXMLNode IXMLNodeAccess.GetHostNode()
		{
			return this.GetHostNode();
		}
		
		protected internal TXMLNode GetNodeObject()
		{
			TXMLNode result;
			result = this;
			return result;
		}
		
		TXMLNode IXMLNodeAccess.GetNodeObject()
		{
			return this.GetNodeObject();
		}
		
		protected internal bool HasChildNode([In] string ChildTag)
		{
			bool result;
			// Uses this node's namespace for the lookup.
			result = HasChildNode(ChildTag, GetNamespaceURI());
			return result;
		}
		
		bool IXMLNodeAccess.HasChildNode(string ChildTag)
		{
			return this.HasChildNode(ChildTag);
		}
		
		protected internal bool HasChildNode([In] string ChildTag, [In] string NamespaceURI)
		{
			bool result = false;
			int lastIndex = DOMNode.childNodes.length - 1;
			// Scans the DOM children directly with XmlDom.NodeMatches, so no wrapper list is
			// built.
			for (int i = 0; i <= lastIndex; i++)
			{
				if (XmlDom.NodeMatches(DOMNode.childNodes[i], ChildTag, NamespaceURI))
				{
					result = true;
					break;
				}
			}
			return result;
		}
		
		bool IXMLNodeAccess.HasChildNode(string ChildTag, string NamespaceURI)
		{
			return this.HasChildNode(ChildTag, NamespaceURI);
		}
		
		protected internal IXMLNode InternalAddChild(TXMLNodeClass NodeClass, [In] string NodeName, [In] string NamespaceURI, int Index)
		{
			IXMLNode result;
			IDOMDocument ParentDoc;
			// A document node is its own owner document. Any other node creates the new element
			// through its ownerDocument.
			if (GetNodeType() == TNodeType.ntDocument)
				ParentDoc = (IDOMDocument)DOMNode;
			else
				ParentDoc = DOMNode.ownerDocument;
			IDOMNode ChildDOMNode = XmlDoc.CreateDOMNode(ParentDoc, NodeName, TNodeType.ntElement, NamespaceURI);
			if (NodeClass == null)
				result = CreateChildNode(ChildDOMNode);
			else
				result = NodeClass.CreateInstance(ChildDOMNode, this, OwnerDocument) as TXMLNode;
			// Inserting through the child list triggers ChildListNotify, which places the DOM node
			// and sets the parent. Creating the wrapper alone does not attach anything to the DOM.
			ChildNodes.Insert(Index, result);
			return result;
		}
		
		IXMLNode IXMLNodeAccess.InternalAddChild(TXMLNodeClass NodeClass, string NodeName, string NamespaceURI, int Index)
		{
			return this.InternalAddChild(NodeClass, NodeName, NamespaceURI, Index);
		}
		
		protected internal int NestingLevel()
		{
			// Counts ancestors through ParentNode. For example, a node with no parent gives 0 and
			// the document element under the document wrapper gives 1.
			int result = 0;
			IXMLNode Node = ParentNode;
			while (Node != null)
			{
				result = result + 1;
				Node = Node.ParentNode;
			}
			return result;
		}
		
		int IXMLNodeAccess.NestingLevel()
		{
			return this.NestingLevel();
		}
		
		protected internal void RegisterChildNode([In] string TagName, TXMLNodeClass ChildNodeClass, [DefaultParameterValue("")] string NamespaceURI)
		{
			// Hosted nodes register on their host, which owns FChildNodeClasses.
			if (HostNode != null)
				HostNode.RegisterChildNode(TagName, ChildNodeClass, NamespaceURI);
			else
			{
				// An empty namespace defaults to this node's namespace.
				if (string.IsNullOrEmpty(NamespaceURI))
					NamespaceURI = GetNamespaceURI();
				XmlDoc.AddNodeClassInfo(ref FChildNodeClasses, ChildNodeClass, TagName, NamespaceURI);
				// Drops only this node's cached child list so it is rebuilt using the new class
				// info.
				FChildNodes = null;
			}
		}
		
		void IXMLNodeAccess.RegisterChildNode(string TagName, TXMLNodeClass ChildNodeClass, string NamespaceURI)
		{
			this.RegisterChildNode(TagName, ChildNodeClass, NamespaceURI);
		}
		
		protected internal void RegisterChildNodes([In] string[] TagNames, [In] params TXMLNodeClass[] NodeClasses)
		{
			// Reports SMismatchedRegItems when the two arrays differ in length. A null array
			// counts as length 0.
			if ((TagNames != null ? TagNames.Length : 0) - 1 != (NodeClasses != null ? NodeClasses.Length : 0) - 1)
				XmlDoc.XMLDocError(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.XmlConst), "Borland.Vcl.XmlConst:SMismatchedRegItems"));
			int lastIndex = (TagNames != null ? TagNames.Length : 0) - 1;
			for (int i = 0; i <= lastIndex; i++)
				RegisterChildNode(TagNames[i], NodeClasses[i], GetNamespaceURI());
		}
		
		void IXMLNodeAccess.RegisterChildNodes(string[] TagNames, TXMLNodeClass[] NodeClasses)
		{
			this.RegisterChildNodes(TagNames, NodeClasses);
		}
		
		protected internal void SetCollection([In] TXMLNodeCollection Value)
		{
			FCollection = Value;
		}
		
		void IXMLNodeAccess.SetCollection(TXMLNodeCollection Value)
		{
			this.SetCollection(Value);
		}
		
		protected internal virtual void SetParentNode([In] TXMLNode Value)
		{
			FParentNode = Value;
		}
		
		void IXMLNodeAccess.SetParentNode(TXMLNode Value)
		{
			this.SetParentNode(Value);
		}
		
		/// <summary>
		/// Holds a single handler: add replaces any existing one, and remove clears it only when
		/// the same handler is passed.
		/// </summary>
		[BrowsableAttribute(false)]
		protected internal event TNodeListNotification OnHostChildNotify
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnHostChildNotify(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnHostChildNotify(), value))
					set_OnHostChildNotify(null);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TNodeListNotification get_OnHostChildNotify()
		{
			TNodeListNotification result;
			result = FOnHostChildNotify;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnHostChildNotify(TNodeListNotification Value)
		{
			FOnHostChildNotify = Value;
		}
		
		[BrowsableAttribute(false)]
		protected internal event TNodeListNotification OnHostAttrNotify
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnHostAttrNotify(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (object.Equals(get_OnHostAttrNotify(), value))
					set_OnHostAttrNotify(null);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal TNodeListNotification get_OnHostAttrNotify()
		{
			TNodeListNotification result;
			result = FOnHostAttrNotify;
			return result;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		protected internal void set_OnHostAttrNotify(TNodeListNotification Value)
		{
			FOnHostAttrNotify = Value;
		}
		
		protected internal void AddHostedNode(TXMLNode Node)
		{
			// Grows the array by one and appends. The same node can be added more than once.
			Array.Resize(ref FHostedNodes, (FHostedNodes != null ? FHostedNodes.Length : 0) + 1);
			FHostedNodes[FHostedNodes.Length - 1] = Node;
		}
		
		protected internal void AttributeListNotify(TNodeListOperation Operation, ref IXMLNode Node, [In] [OleVariant] object IndexOrName, bool BeforeOperation)
		{
			// Maps the list operation to a node change through AttributeNotifyMap and notifies the
			// document. The before call also runs CheckReadOnly.
			DoNodeChange(AttributeNotifyMap.NodeChangeMap[(int)Operation], BeforeOperation);
			// The DOM is changed only on the before pass and only while the list is not inside an
			// update. The operation is therefore applied to the DOM before the wrapper list itself
			// changes.
			if (BeforeOperation && AttributeNodes.UpdateCount == 0)
			{
				switch (Operation)
				{
					case TNodeListOperation.nlInsert:
						DOMElement().setAttributeNode((IDOMAttr)Node.DOMNode);
						break;

					case TNodeListOperation.nlRemove:
						DOMElement().removeAttributeNode((IDOMAttr)Node.DOMNode);
						break;

					case TNodeListOperation.nlCreateNode:
						// A create request builds a new attribute node named by IndexOrName and
						// adds it to the list. Node is passed by reference so the caller gets the
						// created node back.
						Node = OwnerDocument.CreateNode(Variants.VarToWideStr(IndexOrName), TNodeType.ntAttribute, "");
						AttributeNodes.Add(Node);
						break;
				}
			}
			// Each hosted node that has a handler sees every operation, on both the before and the
			// after pass.
			if (FHostedNodes != null)
			{
				int lastIndex = (FHostedNodes != null ? FHostedNodes.Length : 0) - 1;
				for (int i = 0; i <= lastIndex; i++)
				{
					TXMLNode hostedNode = FHostedNodes[i];
					if (hostedNode.get_OnHostAttrNotify() != null)
						hostedNode.get_OnHostAttrNotify().Invoke(Operation, ref Node, IndexOrName, BeforeOperation);
				}
			}
		}
		
		protected internal void CheckReadOnly()
		{
			// Reports SNodeReadOnly when the node is marked read-only.
			if (FReadOnly)
				XmlDoc.XMLDocError(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.XmlConst), "Borland.Vcl.XmlConst:SNodeReadOnly"));
		}
		
		protected internal virtual void ChildListNotify(TNodeListOperation Operation, ref IXMLNode Node, [In] [OleVariant] object IndexOrName, bool BeforeOperation)
		{
			DoNodeChange(ChildNotifyMap.NodeChangeMap[(int)Operation], BeforeOperation);
			// As in AttributeListNotify, DOM changes are made only on the before pass and only
			// while the list is not inside an update.
			if (BeforeOperation && ChildNodes.UpdateCount == 0)
			{
				switch (Operation)
				{
					case TNodeListOperation.nlInsert:
						// The uint casts turn any negative index, such as -1, into a huge value,
						// so negative and out-of-range indexes both append. For example, index 5
						// with 3 DOM children appends, and index 1 inserts before the second
						// child.
						if ((uint)Convert.ToInt32(IndexOrName) >= (uint)DOMNode.childNodes.length)
							DOMNode.appendChild(Node.DOMNode);
						else
							DOMNode.insertBefore(Node.DOMNode, DOMNode.childNodes[Convert.ToInt32(IndexOrName)]);
						((IXMLNodeAccess)Node).SetParentNode(this);
						break;

					case TNodeListOperation.nlRemove:
						DOMNode.removeChild(Node.DOMNode);
						((IXMLNodeAccess)Node).SetParentNode(null);
						break;

					case TNodeListOperation.nlCreateNode:
						// Creation delegates to AddChild with index -1, which names the child by
						// IndexOrName and appends it.
						Node = AddChild(Variants.VarToWideStr(IndexOrName), -1);
						break;
				}
			}
			if (FHostedNodes != null)
			{
				int lastIndex = (FHostedNodes != null ? FHostedNodes.Length : 0) - 1;
				for (int i = 0; i <= lastIndex; i++)
				{
					TXMLNode hostedNode = FHostedNodes[i];
					if (hostedNode.get_OnHostChildNotify() != null)
						hostedNode.get_OnHostChildNotify().Invoke(Operation, ref Node, IndexOrName, BeforeOperation);
				}
			}
		}
		
		protected internal void CheckNotHosted()
		{
			// Reports SNotOnHostedNode on any node that has a host.
			if (HostNode != null)
				XmlDoc.XMLDocError(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.XmlConst), "Borland.Vcl.XmlConst:SNotOnHostedNode"));
		}
		
		protected internal virtual IXMLNodeList CreateAttributeList()
		{
			// Attribute lists carry no namespace. Wrappers for the existing DOM attributes are
			// added straight to the List in DOM order.
			TXMLNodeList Result = new TXMLNodeList(this, "", new TNodeListNotification(AttributeListNotify));
			if (DOMNode.attributes != null)
			{
				int lastIndex = DOMNode.attributes.length - 1;
				for (int i = 0; i <= lastIndex; i++)
					Result.List.Add(CreateAttributeNode(DOMNode.attributes[i]));
			}
			return Result;
		}
		
		protected internal virtual IXMLNodeList CreateChildList()
		{
			// Child lists carry this node's namespace and report operations to ChildListNotify.
			// Each existing DOM child is wrapped by CreateChildNode in DOM order.
			TXMLNodeList Result = new TXMLNodeList(this, GetNamespaceURI(), 
				new TNodeListNotification(ChildListNotify));
			int lastIndex = DOMNode.childNodes.length - 1;
			for (int i = 0; i <= lastIndex; i++)
				Result.List.Add(CreateChildNode(DOMNode.childNodes[i]));
			return Result;
		}
		
		protected internal virtual void DoNodeChange(TNodeChange ChangeType, bool BeforeOperation)
		{
			// The document is told about the change before CheckReadOnly runs, so a rejected
			// change has still produced a before notification.
			if (OwnerDocument != null)
				OwnerDocument.DoNodeChange(this, ChangeType, BeforeOperation);
			if (BeforeOperation)
				CheckReadOnly();
		}
		
		protected internal string GetPrefixedName([In] string Name, [In] string NamespaceURI)
		{
			string result;
			// Prefixing applies only when doAutoPrefix is set and the name has no prefix. A
			// default xmlns declaration leaves the name alone, while a declaration such as xmlns:p
			// gives the name the local name of that declaration attribute as its prefix.
			if ((OwnerDocument.Options & TXMLDocOptions.doAutoPrefix) != 0 && !XmlDom.IsPrefixed(Name))
			{
				IXMLNode NewDecl = FindNamespaceDecl(NamespaceURI);
				if (NewDecl != null && NewDecl.NodeName != "xmlns")
					result = XmlDom.MakeNodeName(NewDecl.LocalName, Name);
				else
					result = Name;
			}
			else
				result = Name;
			return result;
		}
		
		protected internal void RemoveHostedNode(TXMLNode Node)
		{
			// Only the first matching entry is removed, by shifting later entries left and
			// shrinking the array. A node not in the array leaves it unchanged.
			int count = FHostedNodes != null ? FHostedNodes.Length : 0;
			for (int i = 0; i <= count - 1; i++)
			{
				if (object.Equals(FHostedNodes[i], Node))
				{
					for (int j = i; j <= count - 2; j++)
						FHostedNodes[j] = FHostedNodes[j + 1];
					Array.Resize(ref FHostedNodes, count - 1);
					break;
				}
			}
		}
		
		protected internal virtual void SetAttributeNodes([In] IXMLNodeList Value)
		{
			// Hosted nodes ignore the call. A host stores the value and pushes the same list to
			// every hosted node, keeping them all on one shared list.
			if (HostNode == null)
			{
				FAttributeNodes = Value;
				if (FHostedNodes != null)
				{
					int lastIndex = (FHostedNodes != null ? FHostedNodes.Length : 0) - 1;
					for (int i = 0; i <= lastIndex; i++)
						FHostedNodes[i].SetAttributeNodes(Value);
				}
			}
		}
		
		protected internal virtual void SetChildNodes([In] IXMLNodeList Value)
		{
			// Same rule as SetAttributeNodes: only a host stores the value, and its hosted nodes
			// receive the same list.
			if (HostNode == null)
			{
				FChildNodes = Value;
				if (FHostedNodes != null)
				{
					int lastIndex = (FHostedNodes != null ? FHostedNodes.Length : 0) - 1;
					for (int i = 0; i <= lastIndex; i++)
						FHostedNodes[i].SetChildNodes(Value);
				}
			}
		}
		
		protected internal IXMLNodeList AttributeNodes
		{
			get
			{
				IXMLNodeList result;
				result = GetAttributeNodes();
				return result;
			}
		}
		
		protected internal IXMLNodeList ChildNodes
		{
			get
			{
				IXMLNodeList result;
				result = GetChildNodes();
				return result;
			}
			[param: In]
			set => SetChildNodes(value);
		}
		
		protected internal TNodeClassInfo[] ChildNodeClasses
		{
			get
			{
				TNodeClassInfo[] result;
				result = GetChildNodeClasses();
				return result;
			}
		}
		
		protected internal TXMLNodeCollection Collection
		{
			get
			{
				TXMLNodeCollection result;
				result = FCollection;
				return result;
			}
			set => FCollection = value;
		}
		
		protected internal IDOMNode DOMNode
		{
			get
			{
				IDOMNode result;
				result = FDOMNode;
				return result;
			}
		}
		
		protected internal TXMLNode[] HostedNodes
		{
			get
			{
				TXMLNode[] result;
				result = GetHostedNodes();
				return result;
			}
		}
		
		protected internal TXMLNode HostNode
		{
			get
			{
				TXMLNode result;
				result = FHostNode;
				return result;
			}
			set => FHostNode = value;
		}
		
		protected internal TXMLDocument OwnerDocument
		{
			get
			{
				TXMLDocument result;
				result = FDocument;
				return result;
			}
		}
		
		protected internal TXMLNode ParentNode
		{
			get
			{
				TXMLNode result;
				result = FParentNode;
				return result;
			}
		}
		
		public TXMLNode([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc)
		{
			// A null DOM node is reported through SMissingNode before any field is set.
			if (ADOMNode == null)
				XmlDoc.XMLDocError(Borland.Delphi.Units.System.LoadResString(typeof(Borland.Vcl.Units.XmlConst), "Borland.Vcl.XmlConst:SMissingNode"));
			FDOMNode = ADOMNode;
			FParentNode = AParentNode;
			FDocument = OwnerDoc;
			// Computed once at construction from the parent given here; changing the parent later
			// does not update it.
			FIsDocElement = FParentNode != null && FParentNode.GetNodeType() == TNodeType.ntDocument && 
				GetNodeType() == TNodeType.ntElement;
			// Runs the virtual AfterConstruction hook after all fields are set.
			AfterConstruction();
		}
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// Hosted nodes are detached from this host first; then this node removes itself
				// from its own host's array.
				if (FHostedNodes != null)
				{
					int lastIndex = (FHostedNodes != null ? FHostedNodes.Length : 0) - 1;
					for (int i = 0; i <= lastIndex; i++)
						FHostedNodes[i].FHostNode = null;
					FHostedNodes = null;
				}
				if (FHostNode != null)
					FHostNode.RemoveHostedNode(this);
				Disposed_ = true;
			}
		}
		
		public virtual void AfterConstruction()
		{
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Static class-level helpers like this one forward to TObjectHelper, using the class
		/// reference passed as Self.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string ClassName(TXMLNodeClass Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool ClassNameIs(TXMLNodeClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}
		
		[TMethodAttribute(4u)]
		[return: TAliasTypeAttribute(typeof(ClassReference))]
		public static ClassReference ClassParent(TXMLNodeClass Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}
		
		[TMethodAttribute(4u)]
		public static Type ClassInfo(TXMLNodeClass Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}
		
		[TMethodAttribute(4u)]
		public static bool InheritsFrom(TXMLNodeClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}
		
		[TMethodAttribute(4u)]
		public static MemberInfo MethodAddress(TXMLNodeClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(TXMLNodeClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TXMLNode()
		{
			// Forces the XmlDoc unit's static constructor to run before this type is used, so
			// static data such as AttrChangeTypeMap is initialised.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
		}
		
		/// <summary>
		/// CreateCollection passes Default when it creates a collection instance.
		/// </summary>
		public enum NodeCreateOptions : byte
		{
			Default = 0,
		}
	}

	// The node change each attribute list operation (nlInsert, nlRemove, nlCreateNode) makes.
	internal static class AttributeNotifyMap
	{
		internal static readonly TNodeChange[] NodeChangeMap = { TNodeChange.ncAddAttribute, TNodeChange.ncRemoveAttribute, TNodeChange.ncAddAttribute };
	}

	// The node change each child list operation (nlInsert, nlRemove, nlCreateNode) makes.
	internal static class ChildNotifyMap
	{
		internal static readonly TNodeChange[] NodeChangeMap = { TNodeChange.ncInsertChild, TNodeChange.ncRemoveChild, TNodeChange.ncInsertChild };
	}
}
