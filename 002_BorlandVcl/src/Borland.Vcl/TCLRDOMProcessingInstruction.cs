/*
 * Wraps a System.Xml XmlProcessingInstruction behind the IDOMProcessingInstruction and IDOMNode
 * interfaces. The target and data accessors work on the XmlProcessingInstruction obtained by
 * casting the base class's CLRNode. Every general node operation is re-declared with new and
 * forwards unchanged to TCLRDOMNode. Explicit IDOMNode implementations route interface calls to
 * those methods, and the static constructor ensures ClrXmlDom is initialised before use.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Variants = Borland.Vcl.Units.Variants;
namespace Borland.Vcl
{
	/// <summary>
	/// Processing instruction wrapper; its only state is the XmlNode held by the base class.
	/// </summary>
	[TUnitName("Borland.Vcl.ClrXmlDom")]
	public class TCLRDOMProcessingInstruction : TCLRDOMNode, IDOMProcessingInstruction, IDOMNode
	{
		/// <summary>
		/// Casts the base class's node to XmlProcessingInstruction; a wrapper built around another
		/// node kind makes this cast throw InvalidCastException, and with it the target and data
		/// accessors.
		/// </summary>
		internal XmlProcessingInstruction GetCLRProcessingInstruction()
		{
			XmlProcessingInstruction Result = (XmlProcessingInstruction)CLRNode;
			return Result;
		}

		/// <summary>
		/// The target is the name that follows &lt;? in the instruction and is read-only here,
		/// since no setter is provided.
		/// </summary>
		protected internal string get_target()
		{
			string Result = CLRProcessingInstruction.Target;
			return Result;
		}

		protected internal string get_data()
		{
			string Result = CLRProcessingInstruction.Data;
			return Result;
		}

		/// <summary>
		/// Writes the new data straight into the XmlProcessingInstruction, so the change is part of
		/// the owning XmlDocument at once.
		/// </summary>
		protected internal void set_data([In] string value)
		{
			CLRProcessingInstruction.Data = value;
		}

		/// <summary>
		/// Typed access to the wrapped processing instruction for CLR code; Browsable(false) keeps
		/// it out of the designer.
		/// </summary>
		[Browsable(false)]
		public XmlProcessingInstruction CLRProcessingInstruction
		{
			get
			{
				XmlProcessingInstruction Result = GetCLRProcessingInstruction();
				return Result;
			}

		}
		
		/// <summary>
		/// Runs the ClrXmlDom class constructor before this type is used, so that unit's static
		/// setup is finished first.
		/// </summary>
		static TCLRDOMProcessingInstruction()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ClrXmlDom).TypeHandle);
		}

		public TCLRDOMProcessingInstruction(XmlNode ANode) : base(ANode)
		{
		}

		/// <summary>
		/// This accessor and those below hide the inherited members with new and return the base
		/// result unchanged.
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

		#region IDOMProcessingInstruction Members

		/// <summary>
		/// Each explicit IDOMNode member forwards to the re-declared method of the same name, which
		/// then calls the base implementation.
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

		void IDOMNode.normalize()
		{
			normalize();
		}

		protected internal new void normalize()
		{
			base.normalize();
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
