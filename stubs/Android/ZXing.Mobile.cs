// Stand-in for ZXing.Net.Mobile's camera scanner: the camera is a device that can't run here. Scan reads the
// code the camera sees as one line of standard input; an empty line is nothing scanned: the user pressed the
// cancel button of the scanning screen, which shows CustomOverlay when there is one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; }
        public int DelayBetweenContinuousScans { get; set; }
        public string CharacterSet { get; set; }
    }

    public class MobileBarcodeScanner
    {
        public static void Initialize(Application app) { }

        public bool UseCustomOverlay { get; set; }
        public View CustomOverlay { get; set; }
        public string FlashButtonText { get; set; }
        public string CancelButtonText { get; set; }
        public string TopText { get; set; }
        public string BottomText { get; set; }

        public Task<Result> Scan(Context context, MobileBarcodeScanningOptions options)
        {
            string text = Console.ReadLine();
            if (!string.IsNullOrEmpty(text)) return Task.FromResult(new Result(text, null, null, BarcodeFormat.QR_CODE));
            CustomOverlay?.All().OfType<Button>().FirstOrDefault()?.PerformClick();
            return Task.FromResult<Result>(null);
        }

        public void Cancel() { }
    }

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
