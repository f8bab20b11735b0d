/*
 * Drives the app end to end: each test opens hybrid: links on a Phone and checks the javascript:
 * callback or page url that comes back. All tests in the class share one Portal through
 * IClassFixture. Users, orders and records stay in that shared portal between tests, so each test
 * registers a fresh name from NewName and, through LoggedIn, logs in with password pw before its
 * job. Most checks on points or account fields follow a new UserLogin. JSON expected inside a
 * callback is passed through Js to match the app's escaping.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>The jobs, run through MainActivity as the launcher starts it, against the portal stand-in.</summary>
    public class AppTests : IClassFixture<Portal>
    {
        const string Account = "file:///android_asset/Account/MyAccount.html";
        const string Regist = "file:///android_asset/Account/Regist.html";
        readonly Portal portal;

        public AppTests(Portal portal) { this.portal = portal; }

        /// <summary>
        /// Uses eight hex characters of a new Guid, such as "u3f9a0c12", so a test never meets a
        /// user that another test left in the shared portal.
        /// </summary>
        static string NewName() => "u" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>Text as the app escapes it inside a callback's quotes.</summary>
        static string Js(string text) => text.Replace("\"", "\\\"").Replace("&", "\\u0026");

        /// <summary>
        /// Every user made here has password pw. An empty recommender leaves RecomUserName blank; a
        /// given one places the new user under that name in MyTeamGet.
        /// </summary>
        static string RegistLink(string name, string recommender = "") =>
            "hybrid:UserRegist?userName=" + name + "&Password=pw&SafePassword=sp&RealName=R" + name + "&Mobile=138&RecomUserName=" + recommender +
            "&RecomRealName=&BankName=Bank&SubBankName=Sub&BankNo=62&Address=Home";

        /// <summary>A phone on which a new user has registered, then logged in.</summary>
        Phone LoggedIn(out string name, string recommender = "")
        {
            name = NewName();
            var phone = new Phone(portal.Url);
            // Registration is expected to land on the account page, as is the login after it.
            phone.Open(RegistLink(name, recommender), Account);
            phone.Open("hybrid:UserLogin?userName=" + name + "&password=pw", Account);
            return phone;
        }

        [Fact]
        public void Start_shows_the_lead_page_in_main()
        {
            using var phone = new Phone();
            // With no links sent, Close gives nothing back after the start.
            Assert.Empty(phone.Close());
        }

        [Fact]
        public void Back_goes_back_through_the_pages_then_closes_the_app()
        {
            using var phone = new Phone();
            phone.Send("hybrid:ScanQRCode");
            phone.Open(Regist, Regist);
            // The first Back returns to the lead page under the default portal address; the second
            // closes the app.
            Assert.Equal("http://portal.example/app/lead.html", phone.Open("back", "http"));
            phone.Send("back");
            Assert.True(phone.Exited);
        }

        [Fact]
        public void ScanQRCode_opens_the_regist_link_ignores_other_codes_and_cancels()
        {
            using var phone = new Phone();
            string link = Regist + "?userName=amy&&realName=Amy";
            // Of the three scans, the one reading a foreign url gives nothing and the one reading
            // a regist link opens it. The empty reply counts as a cancel and gives the 扫码取消 label.
            Assert.Equal(new[] { link, "javascript:SetLabelText('扫码取消');" },
                phone.Close("hybrid:ScanQRCode", "http://elsewhere.example/", "hybrid:ScanQRCode", link, "hybrid:ScanQRCode", ""));
        }

        [Fact]
        public void Register_opens_the_account_page_and_a_taken_name_or_no_password_fails()
        {
            string name = NewName();
            using var phone = new Phone(portal.Url);
            phone.Open(RegistLink(name), Account);
            // The same name a second time is refused, and so is a blank Password.
            Assert.Equal("javascript: Error('注册失败！请重试！');", phone.Open(RegistLink(name), "javascript:"));
            Assert.Equal("javascript: Error('注册失败！请重试！');", phone.Open(RegistLink(NewName()).Replace("Password=pw", "Password="), "javascript:"));
        }

        [Fact]
        public void Login_needs_the_right_password()
        {
            using var phone = LoggedIn(out string name);
            Assert.Equal("javascript: Error('登陆失败！请检查用户名和密码！');", phone.Open("hybrid:UserLogin?userName=" + name + "&password=bad", "javascript:"));
        }

        [Fact]
        public void With_the_portal_down_jobs_fail_with_an_error_not_a_crash()
        {
            // Nothing listens on port 1 of the loopback address, so every portal call fails.
            using var phone = new Phone("http://127.0.0.1:1/");
            Assert.Equal("javascript: Error('系统错误！请重试！');", phone.Open("hybrid:UserLogin?userName=a&password=b", "javascript:"));
            // These jobs are only sent: the test needs them to finish without ending the app,
            // whatever they print.
            foreach (var link in new[] { "hybrid:MyOrderGet", "hybrid:ProductGet", "hybrid:AboutGet" }) phone.Send(link);
            Assert.Equal("javascript: Error('操作失败！')", phone.Open("hybrid:MyAccountUpdate?userName=a", "javascript:"));
            Assert.Equal("javascript: Error('操作失败！')", phone.Open("hybrid:Recharge?UserName=a&Money=1", "javascript:"));
            Assert.Equal("javascript: Error('操作失败！')", phone.Open("hybrid:MyCashOut?Money=40", "javascript:"));
        }

        [Fact]
        public void MyUserNameGet_and_MyInfoGet_give_the_user()
        {
            using var phone = LoggedIn(out string name);
            Assert.Equal("javascript: MyUserNameSet('" + name + "','R" + name + "');", phone.Open("hybrid:MyUserNameGet", "javascript:"));
            // MyInfoGet passes the user as JSON inside a quoted argument, so the expected fields
            // go through Js.
            Assert.Contains(Js("\"UserName\":\"" + name + "\",\"RealName\":\"R" + name + "\",\"Mobile\":\"138\""), phone.Open("hybrid:MyInfoGet", "javascript: MyInfoSet('{"));
            string quoted = NewName();
            phone.Open(RegistLink(quoted).Replace("RealName=R", "RealName=O'"), Account);
            Assert.Equal("javascript: MyUserNameSet('" + quoted + "','O\\u0027" + quoted + "');", phone.Open("hybrid:MyUserNameGet", "javascript:"));
        }

        [Fact]
        public void MyAccountUpdate_changes_the_account()
        {
            using var phone = LoggedIn(out string name);
            string update = "&RealName=Neu&Mobile=139&BankName=B2&SubBankName=S2&BankNo=99&Address=There";
            Assert.Equal("javascript: Success('操作成功！')", phone.Open("hybrid:MyAccountUpdate?userName=" + name + update, "javascript:"));
            Assert.Equal("javascript: Error('操作失败！')", phone.Open("hybrid:MyAccountUpdate?userName=nobody" + update, "javascript:"));
            // The check comes after a new login, so MyInfoGet reports the user as the portal
            // returns it after the update.
            phone.Open("hybrid:UserLogin?userName=" + name + "&password=pw", Account);
            Assert.Contains(Js("\"RealName\":\"Neu\",\"Mobile\":\"139\""), phone.Open("hybrid:MyInfoGet", "javascript:"));
        }

        [Fact]
        public void MyQRCodeGet_makes_the_regist_link_naming_the_user()
        {
            using var phone = LoggedIn(out string name);
            Assert.Equal("javascript: makeCode('" + Regist + "?userName=" + name + Js("&&") + "realName=R" + name + "','" + name + "');",
                phone.Open("hybrid:MyQRCodeGet", "javascript:"));
        }

        [Fact]
        public void LogOut_forgets_the_user()
        {
            using var phone = LoggedIn(out _);
            Assert.Equal("javascript: Success('退出成功！');", phone.Open("hybrid:LogOut", "javascript:"));
            Assert.Equal("javascript: MyUserNameSet('未登陆','未登陆');", phone.Open("hybrid:MyUserNameGet", "javascript:"));
        }

        [Fact]
        public void AboutGet_gives_the_portals_text()
        {
            using var phone = LoggedIn(out string name);
            // The expected text is the AboutUs entry of the portal's data.json.
            Assert.Contains(Js("\"About\":\"Oasis of Life sells tea and honey.\""), phone.Open("hybrid:AboutGet", "javascript: AboutSet("));
        }

        [Fact]
        public void Messages_and_a_post()
        {
            using var phone = LoggedIn(out _);
            Assert.Contains(Js("\"Title\":\"欢迎\""), phone.Open("hybrid:MessageGet", "javascript: MessageSet("));
            // Message 2 gives its title and content as two quoted arguments.
            Assert.Equal("javascript: MyPostSet('新品','Wild honey is in the shop.');", phone.Open("hybrid:MyPostGet?MessageID=2", "javascript:"));
        }

        [Fact]
        public void Products_and_a_detail()
        {
            using var phone = LoggedIn(out string name);
            Assert.Contains(Js("\"Name\":\"绿洲茶\""), phone.Open("hybrid:ProductGet", "javascript: ProductSet("));
            // The detail is the product's JSON, with UnitPrice written as 120.0, followed by the
            // logged-in name.
            Assert.Equal("javascript: ProductDetailSet('" + Js("{\"ProductID\":2,\"Name\":\"绿洲蜂蜜\",\"UnitPrice\":120.0,\"Content\":\"Wild honey, 500 g.\"}") + "','" + name + "')",
                phone.Open("hybrid:ProductDetailGet?ProductNo=2", "javascript:"));
        }

        [Fact]
        public void Recharge_a_known_user_only()
        {
            using var phone = LoggedIn(out string name);
            Assert.Equal("javascript: Success('操作成功！')", phone.Open("hybrid:Recharge?UserName=" + name + "&Money=100", "javascript:"));
            Assert.Equal("javascript: Error('操作失败！')", phone.Open("hybrid:Recharge?UserName=nobody&Money=100", "javascript:"));
            // A blank Money is refused, like an unknown user.
            Assert.Equal("javascript: Error('操作失败！')", phone.Open("hybrid:Recharge?UserName=" + name + "&Money=", "javascript:"));
            phone.Open("hybrid:UserLogin?userName=" + name + "&password=pw", Account);
            // After the new login, the 100 recharged shows as AllPoints 100, and MyRecordGet lists
            // a finished 充值 record of 100.0.
            Assert.Contains(Js("\"AllPoints\":100,"), phone.Open("hybrid:MyInfoGet", "javascript:"));
            Assert.Contains(Js("\"TypeName\":\"充值\",\"StateID\":1,\"StateName\":\"完成\",\"Points\":100.0"), phone.Open("hybrid:MyRecordGet", "javascript: MyRecordSet("));
        }

        [Fact]
        public void BuyProduct_within_the_points_only()
        {
            using var phone = LoggedIn(out string name);
            phone.Open("hybrid:Recharge?UserName=" + name + "&Money=100", "javascript:");
            // The first buy takes 30 of the 100 points, the Money its order shows in
            // Orders_with_a_detail_and_a_cancel. That leaves 70, too few for the product at 120.
            Assert.Equal("javascript: Success('购买成功！');", phone.Open("hybrid:BuyProduct?ProductID=1&UnitPrice=30", "javascript:"));
            Assert.Equal("javascript: Error('购买失败！');", phone.Open("hybrid:BuyProduct?ProductID=2&UnitPrice=120", "javascript:"));
        }

        [Fact]
        public void Orders_with_a_detail_and_a_cancel()
        {
            using var phone = LoggedIn(out string name);
            phone.Open("hybrid:Recharge?UserName=" + name + "&Money=100", "javascript:");
            phone.Open("hybrid:BuyProduct?ProductID=1&UnitPrice=30", "javascript:");
            string orders = phone.Open("hybrid:MyOrderGet", "javascript: OrderSet(");
            // CreateTime is copied from the output itself, since it holds the time of the order.
            // The order list is followed by three empty lists split by |, then the user name.
            Assert.EndsWith(Js("\"StateName\":\"已下单\",\"TypeID\":1,\"TypeName\":\"购买\",\"Money\":30.0,\"Address\":\"Home\",") +
                orders.Substring(orders.IndexOf(Js("\"CreateTime\""))).Split("}]")[0] + "}]|[]|[]|[]','" + name + "');", orders);
            // \w+ stops at the closing quote, so the group holds the order number alone.
            string orderNo = Regex.Match(orders, Regex.Escape(Js("\"OrderNo\":\"")) + "(\\w+)").Groups[1].Value;
            Assert.StartsWith("javascript: OrderDetailSet('" + Js("{\"OrderNo\":\"" + orderNo + "\",\"Name\":\"绿洲茶\""), phone.Open("hybrid:OrderDetailGet?OrderNo=" + orderNo, "javascript:"));

            // Cancelling gives the 30 back: the order shows 已取消, and after a new login AllPoints
            // is 100 again.
            phone.Send("hybrid:OrderCancel?OrderNo=" + orderNo);
            Assert.Contains(Js("\"StateName\":\"已取消\""), phone.Open("hybrid:MyOrderGet", "javascript: OrderSet("));
            phone.Open("hybrid:UserLogin?userName=" + name + "&password=pw", Account);
            Assert.Contains(Js("\"AllPoints\":100,"), phone.Open("hybrid:MyInfoGet", "javascript:"));
        }

        [Fact]
        public void CashOut_within_the_points_then_listed()
        {
            using var phone = LoggedIn(out string name);
            phone.Open("hybrid:Recharge?UserName=" + name + "&Money=100", "javascript:");
            // 500 is more than the 100 points and fails; 40 fits.
            Assert.Equal("javascript: Error('操作失败！')", phone.Open("hybrid:MyCashOut?Money=500", "javascript:"));
            Assert.Equal("javascript: Success('操作成功！')", phone.Open("hybrid:MyCashOut?Money=40", "javascript:"));
            phone.Open("hybrid:UserLogin?userName=" + name + "&password=pw", Account);
            // The cash-out list holds only the -40.0 cash-out record, not the recharge that came
            // before it.
            string cashOuts = phone.Open("hybrid:MyCashOutGet", "javascript: MyCashOutSet(");
            Assert.Contains(Js("\"TypeName\":\"提现\",\"StateID\":1,\"StateName\":\"完成\",\"Points\":-40.0"), cashOuts);
            Assert.DoesNotContain("充值", cashOuts);
        }

        [Fact]
        public void MyTeamGet_reaches_every_depth()
        {
            using var phone = LoggedIn(out string leader);
            string member = NewName(), second = NewName();
            // leader recommends member, and member recommends second, so second sits two levels
            // below leader.
            phone.Open(RegistLink(member, leader), Account);
            phone.Open(RegistLink(second, member), Account);
            phone.Open("hybrid:UserLogin?userName=" + leader + "&password=pw", Account);
            string team = phone.Open("hybrid:MyTeamGet", "javascript: MyTeamSet(");
            Assert.Contains(Js("\"Deep\":1,\"RecommendID\":"), team);
            // Depth 2 holds second, with member's id as RecommendID, matched here only as digits.
            Assert.Matches(Regex.Escape(Js("\"Deep\":2,\"RecommendID\":")) + "\\d+" + Regex.Escape(Js(",\"UserName\":\"" + second + "\"")), team);
        }
    }
}
