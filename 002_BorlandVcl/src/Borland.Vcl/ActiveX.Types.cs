// The ActiveX unit's interfaces (the first commit's CommCtrl.cs uses IStream and no file declares it).
namespace Borland.Vcl
{
	/// <summary>A COM stream, as the image-list streaming functions take it.</summary>
	public interface IStream : System.Runtime.InteropServices.ComTypes.IStream
	{
	}
}
