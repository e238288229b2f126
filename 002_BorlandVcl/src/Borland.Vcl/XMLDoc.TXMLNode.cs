// TXMLNode's class reference (TXMLNodeClass) and its IXMLNode and IXMLNodeAccess properties, which use its getter and setter methods.
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl
{
	public partial class TXMLNode
	{
		internal TNodeClassInfo[] FChildNodeClasses;
		internal TXMLDocument FDocument;
		// The class reference of TXMLNode ("class of TXMLNode"): it creates nodes of the class it stands for.
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TXMLNodeClass : ClassReference
		{
			public TXMLNodeClass()
			{
				// Subclasses set FInstanceTypeHandle to their own type, as
				// XmlNodeCollectionFactory does, and inherit this CreateInstance.
				FInstanceTypeHandle = typeof(TXMLNode).TypeHandle;
			}

			public virtual object CreateInstance(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
			{
				// Reflection needs a public constructor on InstanceType() taking (IDOMNode,
				// TXMLNode, TXMLDocument) in that order; without one, Activator throws
				// MissingMethodException.
				return Activator.CreateInstance(InstanceType(), new object[] { ADOMNode, AParentNode, OwnerDoc });
			}
		}

		/// <summary>
		/// Explicit implementations: these members are reached only through an IXMLNode reference,
		/// and each forwards to the matching Get or Set method so overrides of those apply.
		/// </summary>
		object IXMLNode.this[string AttrName]
		{
			get { return GetAttribute(AttrName); }
			set { SetAttribute(AttrName, value); }
		}

		IXMLNodeList IXMLNode.AttributeNodes
		{
			get { return GetAttributeNodes(); }
		}

		IXMLNodeList IXMLNode.ChildNodes
		{
			get { return GetChildNodes(); }
		}

		IXMLNodeCollection IXMLNode.Collection
		{
			get { return GetCollection(); }
		}

		IDOMNode IXMLNode.DOMNode
		{
			get { return GetDOMNode(); }
		}

		bool IXMLNode.HasChildNodes
		{
			get { return GetHasChildNodes(); }
		}

		bool IXMLNode.IsTextElement
		{
			get { return GetIsTextElement(); }
		}

		string IXMLNode.LocalName
		{
			get { return GetLocalName(); }
		}

		string IXMLNode.NamespaceURI
		{
			get { return GetNamespaceURI(); }
		}

		string IXMLNode.NodeName
		{
			get { return GetNodeName(); }
		}

		TNodeType IXMLNode.NodeType
		{
			get { return GetNodeType(); }
		}

		object IXMLNode.NodeValue
		{
			get { return GetNodeValue(); }
			set { SetNodeValue(value); }
		}

		IXMLDocument IXMLNode.OwnerDocument
		{
			get { return GetOwnerDocument(); }
		}

		IXMLNode IXMLNode.ParentNode
		{
			get { return GetParentNode(); }
		}

		string IXMLNode.Prefix
		{
			get { return GetPrefix(); }
		}

		bool IXMLNode.ReadOnly
		{
			get { return GetReadOnly(); }
			set { SetReadOnly(value); }
		}

		string IXMLNode.Text
		{
			get { return GetText(); }
			set { SetText(value); }
		}

		string IXMLNode.XML
		{
			get { return GetXML(); }
		}

		/// <summary>
		/// Reached only through IXMLNodeAccess; forwards to GetHostNode.
		/// </summary>
		TXMLNode IXMLNodeAccess.HostNode
		{
			get { return GetHostNode(); }
		}

		// A node of the class registered for its name (RegisterChildNode), or a plain TXMLNode.
		protected internal virtual IXMLNode CreateChildNode(IDOMNode ADOMNode)
		{
			// The registered classes are tried in order and the first one whose name and namespace
			// match creates the node.
			TNodeClassInfo[] NodeClasses = ChildNodeClasses;
			if (NodeClasses != null)
				for (int I = 0; I < NodeClasses.Length; I++)
					if (XmlDom.NodeMatches(ADOMNode, NodeClasses[I].NodeName, NodeClasses[I].NamespaceURI))
						return NodeClasses[I].NodeClass.CreateInstance(ADOMNode, this, OwnerDocument) as TXMLNode;
			// With no list or no match, a plain TXMLNode is made with this node as its parent.
			return new TXMLNode(ADOMNode, this, OwnerDocument);
		}

		IXMLNode IXMLNodeAccess.CreateChildNode(IDOMNode ADOMNode)
		{
			// Forwards to the virtual method so subclasses that override CreateChildNode are used
			// here too.
			return this.CreateChildNode(ADOMNode);
		}
	}
}
