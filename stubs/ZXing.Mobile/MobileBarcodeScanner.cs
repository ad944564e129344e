// Stands in for ZXing.Net.Mobile's camera scanner (ZXing.Mobile): the phone stand-in's camera reads the barcode.
using System.Threading.Tasks;
using Android;

namespace ZXing.Mobile
{
	public class MobileBarcodeScanner
	{
		public Task<Result> Scan()
		{
			var scanned = new TaskCompletionSource<Result>();
			Device.OpenCamera(text => scanned.SetResult(text == null ? null : new Result(text, null, null, BarcodeFormat.QR_CODE)));
			return scanned.Task;
		}
	}

	// The ids that the app's Resource.UpdateIdValues hands to this library.
	public class Resource
	{
		public class Id
		{
			public static int contentFrame;
		}

		public class Layout
		{
			public static int zxingscanneractivitylayout;
			public static int zxingscannerfragmentlayout;
		}
	}
}
