/*
 * Hosts a WebView app shell. The page asks for an action by navigating to a
 * "hybrid:Action?key=value" URL. HybridWebViewClient intercepts that URL, sends it through a
 * switch to the GarbeNix business calls, and replies by loading "javascript:" URLs that call page
 * functions such as Success, Error or the various *Set handlers. Login fills static caches (user,
 * messages, orders, records, cash-outs, products, about info, team JSON), which later Get actions
 * mostly serve back without asking the server again; LogOut clears most of them. A static timer is
 * set up at login and started and stopped with the activity's resume and pause, and barcode scans
 * started from the page can open the registration page.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using System.Net.Mime;
using System.Web;
using System.Collections.Specialized;
using ZXing.Mobile;
using ZXing;
using My.Model.Entity;
using My.Business;
using My.Common;
using My.App.Models;

namespace My.App
{
    /// <summary>
    /// This activity is not the launcher; SplashScreen starts it. It shows the WebView full screen
    /// with no title bar.
    /// </summary>
    [Activity(Label = "生命绿洲", Icon = "@drawable/Icon")]
    public class MainActivity : Activity
    {
        /// <summary>
        /// Replaced on every ScanCode call, so the overlay's cancel button and
        /// ScanContinuouslyHandle act on whichever scanner was created last.
        /// </summary>
        public static MobileBarcodeScanner scanner = null; 
        WebView webViewA;
        /// <summary>
        /// Starts with empty names so MyInfoGet can tell that nobody has logged in yet; UserLogin
        /// or UserRegist replace it, and LogOut swaps in a placeholder.
        /// </summary>
        static UserInfo userInfo = new UserInfo { UserName = "", RealName = "" };
        /// <summary>
        /// These caches are filled at login and read by the Get actions. Being static, they outlive
        /// this activity instance and the nested client can reach them; null means not loaded yet
        /// or cleared by LogOut.
        /// </summary>
        static List<MessageInfo> msgLs = null;
        static List<OrderInfo> orderLs = null;
        static List<RecordInfo> recordLs = null;
        static List<RecordInfo> cashOutLs = null;
        static List<ProductInfo> productLs = null;
        static AboutUsInfo aboutUsInfo = null;
        static string teamJson = "";
        /// <summary>
        /// Shared by all instances; its interval and Elapsed handler are set only at login, while
        /// OnResume and OnPause start and stop it.
        /// </summary>
        private static System.Timers.Timer timersTimer = new System.Timers.Timer();


        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            // Window features must be requested before SetContentView, so this call can't move
            // below the layout call.
            RequestWindowFeature(WindowFeatures.NoTitle);// 设置无标题  
            Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);// 实现全屏 


            SetContentView(Resource.Layout.Main);  
            // The scanner library needs the Application object before ScanCode can create a
            // scanner.
            MobileBarcodeScanner.Initialize (Application);

            webViewA = FindViewById<WebView>(Resource.Id.webView);
            // Scripts must run for the page to send hybrid: navigations and to receive the
            // javascript: callbacks.
            webViewA.Settings.JavaScriptEnabled = true;
            webViewA.Settings.SetSupportZoom(true);
            webViewA.Settings.BuiltInZoomControls = true;
            webViewA.Settings.UseWideViewPort = true;
            webViewA.Settings.DisplayZoomControls = false;

            // Every navigation passes through this client; its ShouldOverrideUrlLoading is where
            // each page action is handled.
            webViewA.SetWebViewClient(new HybridWebViewClient());



            var model = new Model1 { Text = "Text goes here" };

            var razorView = new My.App.Views.RazorView
            {
                Model = model
            };

            var resultString = razorView.GenerateString();
            // Exposes this activity object to page scripts under the name GarbeNix, which is a
            // different thing from the GarbeNix business class the client calls.
            webViewA.AddJavascriptInterface(this, "GarbeNix");

            // The first page comes from a remote server; after login and registration the client
            // switches to pages bundled as app assets.
            webViewA.LoadUrl("http://portal.example/app/lead.html");

        }

        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // Back first walks the WebView history; only when there is none left does the default
            // handling close the activity.
            if (keyCode == Keycode.Back && webViewA.CanGoBack())
            {
                webViewA.GoBack();

                return true;
            }

            return base.OnKeyDown(keyCode, e);
        }

        protected override void OnResume()
        {
            // Paired with OnPause so the timer ticks only while this activity is in the
            // foreground.
            timersTimer.Start();
            base.OnResume();

        }

        protected override void OnPause()
        {
            timersTimer.Stop();
            base.OnPause();
        }

        /// <summary>
        /// Receives every navigation from the WebView: URLs without the hybrid: prefix load
        /// normally, and the rest are treated as commands.
        /// </summary>
        private class HybridWebViewClient : WebViewClient
        {
            /// <summary>
            /// Set from the last intercepted navigation so that results arriving after an await,
            /// from CashOut or a scan, can still be sent to the page.
            /// </summary>
            private static WebView webView;
            private static string ScanResult = string.Empty;
            private View zxingOverlay;
            private Button btnCancel;
            public override bool ShouldOverrideUrlLoading(WebView webViewUrl, String url)
            {
                webView = webViewUrl;
                const string prefix = "hybrid:";
                // Returning false lets the WebView load ordinary pages itself.
                if (!url.StartsWith(prefix))
                {
                    return false;
                }
                // Example: hybrid:UserLogin?userName=a&password=b gives the action UserLogin and a
                // collection holding userName=a and password=b. With no '?', the query is empty
                // and ps.Get returns null for every key.
                string[] arr = url.Substring(prefix.Length).Split('?');
                string actionStr = arr[0];
                NameValueCollection ps = HttpUtility.ParseQueryString(arr.Length > 1 ? arr[1] : string.Empty);
                // Shared result flag for the yes/no actions; it stays false when the call throws,
                // so an exception is reported as a failure.
                bool actionBln = false;
                string jsMethod = "";
                // Unknown actions match no case and still reach return true, so the WebView
                // neither loads them nor calls back.
                switch (actionStr)
                {
                    case "ScanQRCode":                        
                        ScanCode(webView);
                        break;
                    case "UserLogin"://登陆
                        try                        
                        {
                            // A null user means the credentials were rejected; an exception
                            // instead goes to the outer catch and reports a system error.
                            userInfo = GarbeNix.UserLogin(ps.Get("userName"), ps.Get("password"));
                            if (userInfo == null)
                            {
                                jsMethod = string.Format("Error('{0}');", "登陆失败！请检查用户名和密码！");
                                webView.LoadUrl("javascript: " + jsMethod);
                                break;
                            }
                            else
                            {                              
                                try
                                {
                                    // The prefetch runs in this order inside one try. If one call
                                    // throws, the later ones are skipped and keep their earlier
                                    // values, but login still continues.
                                    productLs = GarbeNix.ProductGet(userInfo.UserName);
                                    msgLs = GarbeNix.MessageGet(userInfo.UserName);
                                    teamJson = GarbeNix.MyTeamGet(userInfo.UserName);
                                    orderLs = GarbeNix.MyOrderGet(userInfo.UserName);
                                    aboutUsInfo = GarbeNix.AboutUs(userInfo.UserName);
                                    cashOutLs = GarbeNix.MyCashOutGet(userInfo.UserName);
                                    recordLs = GarbeNix.MyRecordGet(userInfo.UserName);
                                }
                                catch (Exception)
                                {
                                }

                                    // The timer fires every 60000 ms (one minute). Removing the
                                    // handler before adding it keeps a single subscription for
                                    // this client, even after repeated logins.
                                    timersTimer.Enabled = true;

                                    timersTimer.Interval = 60000;
                                    timersTimer.Elapsed -= new System.Timers.ElapsedEventHandler(timersTimer_Elapsed);
                                    timersTimer.Elapsed +=new System.Timers.ElapsedEventHandler(timersTimer_Elapsed);
                                    timersTimer.Start();

                                    // Opens the bundled account page once login and prefetch are
                                    // done.
                                    webView.LoadUrl("file:///android_asset/Account/MyAccount.html");
                              

                            }
                        }
                        catch (Exception)
                        {
                            jsMethod = string.Format("Error('{0}');", "系统错误！请重试！");
                            webView.LoadUrl("javascript: " + jsMethod);
                        }
                        
                        break;
                    case "UserRegist":
                        try
                        {
                            // On success the registered user becomes the current user; unlike
                            // login, no caches are fetched and the timer is not started.
                            userInfo = GarbeNix.UserRegist(ps.Get("userName"), ps.Get("Password"), ps.Get("SafePassword"), ps.Get("RealName"), ps.Get("Mobile"), ps.Get("RecomUserName"),
                               ps.Get("RecomRealName"), ps.Get("BankName"), ps.Get("SubBankName"), ps.Get("BankNo"), ps.Get("Address"));
                            if (userInfo != null)
                            {                               
                                
                                webView.LoadUrl("file:///android_asset/Account/MyAccount.html");
                            }
                            else
                            {
                                jsMethod = string.Format("Error('{0}');", "注册失败！请重试！");
                                webView.LoadUrl("javascript: " + jsMethod);
                            }
                        }
                        catch
                        {
                            jsMethod = string.Format("Error('{0}');", "系统错误！请重试！");
                            webView.LoadUrl("javascript: " + jsMethod);
                        }                        
                        break;
                    case "MyQRCodeGet":                        
                        // Builds the registration page URL with this user's names as query values.
                        // For example, userName u1 and realName R give the page constant followed
                        // by ?userName=u1&&realName=R, which IsRegistPageUrl accepts when the code
                        // is scanned back.
                        jsMethod = string.Format("makeCode('{0}','{1}');", Js(RegistPageUrl + "?userName=" + userInfo.UserName + "&&realName=" + userInfo.RealName),Js(userInfo.UserName));
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "MyUserNameGet":
                        jsMethod = string.Format("MyUserNameSet('{0}','{1}');", Js(userInfo.UserName),Js(userInfo.RealName));
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "MyInfoGet":                        
                        // No callback before login, since the starting user has an empty name.
                        if (string.IsNullOrEmpty(userInfo.UserName))
                        {
                            break;
                        }
                        var jsonStr = JsonHelper.EFToJson(userInfo);
                        jsMethod = string.Format("MyInfoSet('{0}');", Js(jsonStr));
                        webView.LoadUrl("javascript: " + jsMethod);                      
                        break;
                    case "AboutGet":
                        // Loaded on demand if login's prefetch did not set it; if it is still
                        // null, the page gets no callback.
                        if (aboutUsInfo == null)
                        {
                            try
                            {
                                aboutUsInfo = GarbeNix.AboutUs(userInfo.UserName);
                            }
                            catch
                            {
                            }
                        }
                        if (aboutUsInfo == null) { break; }
                        string jsonAboutStr = JsonHelper.EFToJson(aboutUsInfo);
                        jsMethod = string.Format("AboutSet('{0}','{1}')", Js(jsonAboutStr), Js(userInfo.UserName));
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "MessageGet":                        
                        // Without cached messages, the page gets the user's names instead of a
                        // message list.
                        if (msgLs != null)
                        {
                            string jsonMsgStr = JsonHelper.EFToJson(msgLs);
                            jsMethod = string.Format("MessageSet('{0}','{1}')", Js(jsonMsgStr), Js(userInfo.UserName));
                            webView.LoadUrl("javascript: " + jsMethod);
                        }
                        else
                        {
                            jsMethod = string.Format("MyUserNameSet('{0}','{1}');", Js(userInfo.UserName), Js(userInfo.RealName));
                            webView.LoadUrl("javascript: " + jsMethod);
                        }
                        break;
                    case "MyPostGet":
                        if (msgLs == null) { break; }
                        string msgIDMy = ps.Get("MessageID");
                        // Looks the message up by id in the list cached at login, with no server
                        // call.
                        MessageInfo msgMyInfo = msgLs.Find(c => c.MessageID == msgIDMy);
                        jsMethod = string.Format("MyPostSet('{0}','{1}');",Js(msgMyInfo.Title),Js(msgMyInfo.Content));
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;

                    case "LogOut":
                        // Clears the session caches and stops the timer; the user becomes a
                        // placeholder with the same text in both name fields.
                        userInfo = new UserInfo { UserName = "未登陆", RealName = "未登陆" };
                        msgLs = null;
                        orderLs = null;
                        recordLs = null;
                        cashOutLs = null;
                        productLs = null;
                        teamJson = "";
                        timersTimer.Stop();
                        jsMethod = string.Format("Success('{0}');", "退出成功！");
                        webView.LoadUrl("javascript: " + jsMethod);

                        break;
                    case "BuyProduct":

                        try
                        {
                            // An exception leaves actionBln false, so it is reported as a failed
                            // purchase.
                            actionBln = GarbeNix.BuyProduct(userInfo.UserName, ps.Get("ProductID"), "1", "1",  ps.Get("UnitPrice"));
                        }
                        catch
                        {
                        }                        
                        if (actionBln)
                        {
                            jsMethod = string.Format("Success('{0}');", "购买成功！");
                        }
                        else
                        {
                            jsMethod = string.Format("Error('{0}');", "购买失败！");
                        }
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "MyBonusGet":
                        // An empty script is run, so no page function is called.
                        jsMethod = "";
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "Recharge":
                        string RecUserName = ps.Get("UserName");
                        bool RecResult = false;
                        try
                        {
                            // Parsed inside the try, so a missing or malformed amount reports the
                            // same Error as a failed recharge; decimal.Parse follows the current
                            // culture.
                            decimal RecMoney = decimal.Parse(ps.Get("Money"));
                            RecResult = GarbeNix.Recharge(userInfo.UserName, RecUserName, RecMoney);
                        }
                        catch
                        {
                        }
                        if (RecResult)
                        {
                            jsMethod = string.Format("Success('{0}')", "操作成功！");
                        }
                        else
                        {
                            jsMethod = string.Format("Error('{0}')", "操作失败！");
                        }
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;

                    case "MyOrderGet":
                        try
                        {
                            // Unlike most list actions, orders are fetched from the server each
                            // time; if that fails, the previous cache is used.
                            orderLs = GarbeNix.MyOrderGet(userInfo.UserName);
                        }
                        catch
                        {
                        }
                        if (orderLs == null) { break; }
                        // Each TypeID from 1 to 4 is serialized on its own and joined with '|', as
                        // in [a]|[]|[b]|[]. The page must split on '|' in this order, and orders
                        // with any other TypeID are left out.
                        var jsonOrderStr1 = JsonHelper.EFToJson(orderLs.FindAll(c => c.TypeID == 1));
                        var jsonOrderStr2 = JsonHelper.EFToJson(orderLs.FindAll(c => c.TypeID == 2));
                        var jsonOrderStr3 = JsonHelper.EFToJson(orderLs.FindAll(c => c.TypeID == 3));
                        var jsonOrderStr4 = JsonHelper.EFToJson(orderLs.FindAll(c => c.TypeID == 4));
                        string jsonAllOrderStr = jsonOrderStr1 + "|" + jsonOrderStr2 + "|" + jsonOrderStr3 + "|" + jsonOrderStr4;
                        jsMethod = string.Format("OrderSet('{0}','{1}');", Js(jsonAllOrderStr), Js(userInfo.UserName));
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "OrderDetailGet":                       
                        if (orderLs == null) { break; }
                        string myOrderNo = ps.Get("OrderNo");
                        // Searches only the cache from the last MyOrderGet or login; the user's
                        // address is sent along for the detail view.
                        OrderInfo myOrder = orderLs.Find(c => c.OrderNo == myOrderNo);
                        string jsonAllOrderDStr = JsonHelper.EFToJson(myOrder);
                        jsMethod = string.Format("OrderDetailSet('{0}','{1}','{2}');", Js(jsonAllOrderDStr), Js(userInfo.UserName), Js(userInfo.Address));
                        webView.LoadUrl("javascript: " + jsMethod);                       
                        break;
                    case "MyCashOut":
                        try
                        {
                            // CashOut is async void and catches its own service errors, so this
                            // catch only sees a bad amount from decimal.Parse. The outcome reaches
                            // the page later through the static webView.
                            CashOut(decimal.Parse(ps.Get("Money")));
                        }
                        catch
                        {
                            jsMethod = string.Format("Error('{0}')", "操作失败！");
                            webView.LoadUrl("javascript: " + jsMethod);
                        }                        
                       
                        break;
                    case "OrderCancel":

                        try
                        {
                            actionBln = GarbeNix.OrderCancel(userInfo.UserName, ps.Get("OrderNo"));
                        }
                        catch
                        {
                        }                        
                        jsMethod = actionBln ? string.Format("Success('{0}')", "操作成功！") : string.Format("Error('{0}')", "操作失败！");
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "MyCashOutGet":
                        // Serializes the list cached at login without asking the server again.
                        var jsonMyCOutStr = JsonHelper.EFToJson(cashOutLs);
                        jsMethod = string.Format("MyCashOutSet('{0}','{1}');", Js(jsonMyCOutStr), Js(userInfo.UserName));
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "MyRecordGet":
                         var jsonMyRecordStr = JsonHelper.EFToJson(recordLs);
                        jsMethod = string.Format("MyRecordSet('{0}','{1}');", Js(jsonMyRecordStr), Js(userInfo.UserName));
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "MyTeamGet":                      
                        // teamJson is already JSON from the service, so it is only escaped here,
                        // not serialized.
                        jsMethod = string.Format("MyTeamSet('{0}','{1}')", Js(teamJson), Js(userInfo.UserName));
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "ProductGet":
                        // Fetched on demand if the login prefetch left it unset; no callback if it
                        // is still null.
                        if (productLs == null)
                        {
                            try
                            {
                                productLs = GarbeNix.ProductGet(userInfo.UserName);
                            }
                            catch
                            {
                            }
                        }
                        if (productLs == null) { break; }
                        string jsonProductStr = JsonHelper.EFToJson(productLs);                        
                        jsMethod = string.Format("ProductSet('{0}','{1}');", Js(jsonProductStr), Js(userInfo.UserName));
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "ProductDetailGet":
                        long productNO;
                        // ProductNo must parse as a long; for example, 42 matches the product
                        // whose ProductID is 42. A non-numeric value ends the case with no
                        // callback.
                        if (productLs == null || !long.TryParse(ps.Get("ProductNo"), out productNO)) { break; }
                        var productJsonStr = JsonHelper.EFToJson(productLs.Find(c => c.ProductID == productNO));
                        jsMethod = string.Format("ProductDetailSet('{0}','{1}')", Js(productJsonStr), Js(userInfo.UserName));
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;
                    case "MyAccountUpdate":
                        try
                        {
                            // The user name comes from the query string, not from the logged-in
                            // user.
                            actionBln = GarbeNix.MyAccountUpdate(ps.Get("userName"), ps.Get("RealName"), ps.Get("Mobile"), ps.Get("BankName"), ps.Get("SubBankName"), ps.Get("BankNo"), ps.Get("Address"));
                        }
                        catch
                        {
                        }
                        if (actionBln)
                        {
                            jsMethod = string.Format("Success('{0}')", "操作成功！");
                        }
                        else
                        {
                            jsMethod = string.Format("Error('{0}')", "操作失败！");
                        }
                        webView.LoadUrl("javascript: " + jsMethod);
                        break;


                }
                // Every hybrid: URL is consumed here, so the WebView never tries to load it.
                return true;
            }

            /// <summary>
            /// 服务器或用户的文字放进脚本的字符串前先转义
            /// </summary>
            private static string Js(string value)
            {
                // The encoded text has no surrounding quotes, which is why every format string
                // wraps {0} in single quotes itself.
                return HttpUtility.JavaScriptStringEncode(value);
            }

            /// <summary>
            /// System.Timers.Timer raises Elapsed on a thread-pool thread, so any WebView call made
            /// from here has to be moved onto the UI thread.
            /// </summary>
            void timersTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
            {
            }

            /// <summary>
            /// Awaits the cash-out for the current user; a throw counts as failure. Either way, the
            /// outcome is sent through the static webView set by the last intercepted URL.
            /// </summary>
            async void CashOut(decimal money)
            {
                string jsMethod ="";
                bool cashOutResult = false;
                try
                {
                    cashOutResult = await GarbeNix.CashOut(userInfo.UserName, money);
                }
                catch
                {
                }
                if (cashOutResult)
                {
                    jsMethod = string.Format("Success('{0}')", "操作成功！");
                }
                else
                {
                    jsMethod = string.Format("Error('{0}')", "操作失败！");
                }
                webView.LoadUrl("javascript: " + jsMethod);            
            }

            public async void ScanCode(WebView webView)
            {
                // Accepts CODE_128, EAN-13, EAN-8 and QR codes; the 1000 ms delay only applies
                // between results when scanning continuously.
                var options = new MobileBarcodeScanningOptions()
                {
                    PossibleFormats = new List<ZXing.BarcodeFormat>()
                    {
                        ZXing.BarcodeFormat.CODE_128,
                        ZXing.BarcodeFormat.EAN_13,
                        ZXing.BarcodeFormat.EAN_8,
                        ZXing.BarcodeFormat.QR_CODE
                    }, 
                    DelayBetweenContinuousScans = 1000
                    
                };
                options.CharacterSet = "";
                

                scanner = new MobileBarcodeScanner();
             

                scanner.UseCustomOverlay = false;                            

                //Inflate our custom overlay from a resource xml file
                zxingOverlay = LayoutInflater.FromContext(global::Android.App.Application.Context)
                .Inflate(Resource.Layout.ScanTheme, null);

                //Find the button from our resource layout and wire up the click event
                btnCancel = zxingOverlay.FindViewById<Button>(Resource.Id.btnCancel);
                // Cancelling ends the pending Scan and tells the page through SetLabelText.
                btnCancel.Click += (sender, e) =>
                {
                    scanner.Cancel();
                    var jsMethod = string.Format("SetLabelText('{0}');", "扫码取消");
                    webView.LoadUrl("javascript:" + jsMethod);
                };

                


                //Pass our custom overlay to the scanner
                scanner.CustomOverlay = zxingOverlay;

                scanner.FlashButtonText = "识别";
                scanner.CancelButtonText = "取消";
                scanner.TopText = "请将摄像头对准推荐二维码";
                scanner.BottomText = "扫描二维码可生成推荐人";
                try
                {
                    //Fire off the analysis and wait for the result
                    var result = await scanner.Scan(global::Android.App.Application.Context, options);
                   

                    if (result != null && false == String.IsNullOrEmpty(result.Text))
                    {
                        //We got a result!
                        ScanResultHandle(result);
                    }
                    
                }
                catch (Exception)
                {
                }

            }
            /// <summary>
            /// Stores the decoded text in ScanResult and cancels the scanner so that a waiting Scan
            /// returns.
            /// </summary>
            private void ScanContinuouslyHandle(Result result)
            {
                ScanResult = result.Text;

                scanner.Cancel();
            }
            
            private void ScanResultHandle(Result result)
            {
                var str= result.Text;    

                // Only a scanned registration page URL is opened, such as a code made by
                // MyQRCodeGet; any other text is ignored.
                if (!string.IsNullOrEmpty(str) && IsRegistPageUrl(str))
                {
                    webView.LoadUrl(str);

                }
            }

            private const string RegistPageUrl = "file:///android_asset/Account/Regist.html";

            /// <summary>
            /// Ordinal, case-sensitive check: the page constant alone, or followed by '?', passes,
            /// while another page or a '#' suffix fails. url must not be null, which
            /// ScanResultHandle checks before calling.
            /// </summary>
            private static bool IsRegistPageUrl(string url)
            {
                return string.Equals(url, RegistPageUrl, StringComparison.Ordinal)
                    || url.StartsWith(RegistPageUrl + "?", StringComparison.Ordinal);
            }
        }

    }
}
