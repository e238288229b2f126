// The IDOMNodeList properties of TCLRDOMNodeList, read through its get_ methods.
namespace Borland.Vcl
{
    public partial class TCLRDOMNodeList
    {
        /// <summary>
        /// An index out of range reaches get_item, where System.Xml gives null instead of throwing.
        /// </summary>
        IDOMNode IDOMNodeList.this[int index]
        {
            get { return this.get_item(index); }
        }

        int IDOMNodeList.length
        {
            get { return this.get_length(); }
        }
    }
}
