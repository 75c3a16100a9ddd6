/*
 * Declares a text-to-image-stream conversion and a save call returning an int.
 */
using System.IO;

namespace qrcode.Services
{
	public interface  IQrCodeService
	{
		Stream ConvertImageStream(string text);
        int SaveQrCode();
	}
}
