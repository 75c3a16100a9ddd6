/*
 * Renders text as a PNG QR code with QRCoder and keeps the bytes, so SaveQrCode writes whichever
 * image was drawn last; ConvertImageStream has to run first. The Dependency attribute lets
 * DependencyService hand this class out for IQrCodeService.
 */
using System;
using System.IO;
using QRCoder;
using Xamarin.Forms;

[assembly: Dependency(typeof(qrcode.Services.QrCodeService))]

namespace qrcode.Services
{
	/// <summary>
	/// Draws QR codes as PNG and saves the last one drawn into the pictures folder.
	/// </summary>
	public class QrCodeService : IQrCodeService
	{
		byte[] png;

		public Stream ConvertImageStream(string text)
		{
			// Error-correction level Q lets a code survive roughly a quarter of its modules being
			// damaged; GetGraphic(10) draws each module 10 pixels wide.
			using (var generator = new QRCodeGenerator())
			using (var data = generator.CreateQrCode(text, QRCodeGenerator.ECCLevel.Q))
				png = new PngByteQRCode(data).GetGraphic(10);
			return new MemoryStream(png);
		}

		public int SaveQrCode()
		{
			try
			{
				var folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures, Environment.SpecialFolderOption.DoNotVerify);
				Directory.CreateDirectory(folder);
				File.WriteAllBytes(Path.Combine(folder, "convite_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png"), png);
				return 0;
			}
			catch (Exception)
			{
				// 1 covers any failure, including a save before any code was drawn, when the null
				// bytes make the write throw.
				return 1;
			}
		}
	}
}
