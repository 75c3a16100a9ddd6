// Stand-in for ZXing.Net.Mobile.Forms' barcode view: holds what to draw; drawing it is the platform's.
using Xamarin.Forms;
using ZXing;
using ZXing.Common;

namespace ZXing.Net.Mobile.Forms
{
	public class ZXingBarcodeImageView : View
	{
		public static readonly BindableProperty BarcodeValueProperty =
			BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView), string.Empty);

		public static readonly BindableProperty BarcodeFormatProperty =
			BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE);

		public static readonly BindableProperty BarcodeOptionsProperty =
			BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView),
				defaultValueCreator: b => new EncodingOptions());

		public string BarcodeValue
		{
			get { return (string)GetValue(BarcodeValueProperty); }
			set { SetValue(BarcodeValueProperty, value); }
		}

		public BarcodeFormat BarcodeFormat
		{
			get { return (BarcodeFormat)GetValue(BarcodeFormatProperty); }
			set { SetValue(BarcodeFormatProperty, value); }
		}

		public EncodingOptions BarcodeOptions
		{
			get { return (EncodingOptions)GetValue(BarcodeOptionsProperty); }
			set { SetValue(BarcodeOptionsProperty, value); }
		}
	}
}
