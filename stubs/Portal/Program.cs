// Stand-in for the portal server, which can't be had: the api/<MethodName> endpoints that My.Business.GarbeNix
// calls, doing the work from their input on state held in memory, and the app's lead page. Products, messages
// and the about-us text come from data.json beside it. Bound to 127.0.0.1 (port 5080 unless --urls says).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using My.Model.Entity;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
var users = new List<Account>();
var orders = new List<(string UserName, OrderInfo Order)>();
var records = new List<(string UserName, RecordInfo Record)>();
object gate = new object();
// passwords arrive as MD5 hashes: an empty one is the hash of ""
string emptyPassword = Convert.ToHexStringLower(MD5.HashData(Array.Empty<byte>()));

UserInfo Find(string name) => users.FirstOrDefault(a => a.User.UserName == name)?.User;
void Record(string userName, long typeID, string typeName, decimal points, string content) =>
    records.Add((userName, new RecordInfo
    {
        RecordNo = "R" + (records.Count + 1), TypeID = typeID, TypeName = typeName, StateID = 1, StateName = "完成",
        Points = points, Content = content, CreatTime = DateTime.Now
    }));

app.MapGet("app/lead.html", () => Results.File(Path.Combine(AppContext.BaseDirectory, "lead.html"), "text/html; charset=utf-8"));

app.MapPost("api/UserRegist", (RegistInfo r) =>
{
    lock (gate)
    {
        if (string.IsNullOrEmpty(r.UserName) || string.IsNullOrEmpty(r.Password) || r.Password == emptyPassword || Find(r.UserName) != null) return null;
        var user = new UserInfo
        {
            UserID = users.Count + 1, UserName = r.UserName, RealName = r.RealName, Mobile = r.Mobile, RecomUserName = r.RecomUserName,
            RecomRealName = r.RecomRealName, BankName = r.BankName, SubBankName = r.SubBankName, BankNo = r.BankNo, Address = r.Address
        };
        users.Add(new Account(user, r.Password));
        return user;
    }
});

app.MapPost("api/UserLogin", (LoginInfo l) =>
{
    lock (gate) return users.FirstOrDefault(a => a.User.UserName == l.UserName && a.Password == l.Password)?.User;
});

app.MapGet("api/MyAccountUpdate", (string userName, string realName, string mobile, string bankName, string subBankName, string bankNo, string address) =>
{
    lock (gate)
    {
        var user = Find(userName);
        if (user == null) return false;
        (user.RealName, user.Mobile, user.BankName, user.SubBankName, user.BankNo, user.Address) = (realName, mobile, bankName, subBankName, bankNo, address);
        return true;
    }
});

app.MapGet("api/ProductGet", (string userName) => data.Products);
app.MapGet("api/MessageGet", (string userName) => data.Messages);
app.MapGet("api/AboutUs", (string userName) => data.AboutUs);

app.MapGet("api/MyTeamGet", (string userName) =>
{
    lock (gate)
    {
        var team = new List<TeamInfo>();
        var level = new List<UserInfo> { Find(userName) };
        for (long deep = 1; level.Count > 0 && level[0] != null; deep++)
        {
            level = users.Select(a => a.User).Where(u => level.Any(r => r.UserName == u.RecomUserName)).ToList();
            team.AddRange(level.Select(u => new TeamInfo
            {
                UserID = u.UserID, Deep = deep, RecommendID = Find(u.RecomUserName).UserID, UserName = u.UserName, RealName = u.RealName,
                TeamAchievement = u.TeamAchievement, MyAchievement = u.MyAchievement
            }));
        }
        return team;
    }
});

app.MapGet("api/MyOrderGet", (string userName) =>
{
    lock (gate) return orders.Where(o => o.UserName == userName).Select(o => o.Order).ToList();
});

app.MapPost("api/BuyProduct", (BuyInfo b) =>
{
    lock (gate)
    {
        var user = Find(b.UserName);
        var product = data.Products.FirstOrDefault(p => p.ProductID.ToString() == b.ProductID);
        long cost = (long)Math.Ceiling(b.ProductNumber * b.UnitPrice);
        if (user == null || product == null || b.ProductNumber <= 0 || cost > user.AllPoints) return false;
        user.AllPoints -= cost;
        var order = new OrderInfo
        {
            OrderNo = "D" + (orders.Count + 1), Name = product.Name, StateID = 1, StateName = "已下单", TypeID = b.TypeID, TypeName = "购买",
            Money = cost, Address = user.Address, CreateTime = DateTime.Now, AuditTime = DateTime.Now, Remark = b.ProductNumber + " × " + b.UnitPrice
        };
        orders.Add((user.UserName, order));
        Record(user.UserName, 1, "购买", -cost, order.OrderNo + " " + product.Name);
        return true;
    }
});

app.MapGet("api/OrderCancel", (string userName, string orderNo) =>
{
    lock (gate)
    {
        var order = orders.FirstOrDefault(o => o.UserName == userName && o.Order.OrderNo == orderNo && o.Order.StateID != 2).Order;
        if (order == null) return false;
        (order.StateID, order.StateName) = (2, "已取消");
        Find(userName).AllPoints += (long)order.Money;
        Record(userName, 4, "退款", order.Money, order.OrderNo + " 取消");
        return true;
    }
});

app.MapPost("api/Recharge", (RechargeInfo r) =>
{
    lock (gate)
    {
        var to = Find(r.ToUserName);
        if (to == null || r.Money <= 0) return false;
        to.AllPoints += (long)r.Money;
        Record(to.UserName, 2, "充值", r.Money, "来自 " + r.UserName);
        return true;
    }
});

app.MapPost("api/CashOut", (RechargeInfo r) =>
{
    lock (gate)
    {
        var user = Find(r.UserName);
        if (user == null || r.Money <= 0 || r.Money > user.AllPoints) return false;
        user.AllPoints -= (long)r.Money;
        Record(user.UserName, 3, "提现", -r.Money, "提现");
        return true;
    }
});

app.MapGet("api/MyRecordGet", (string userName) =>
{
    lock (gate) return records.Where(r => r.UserName == userName).Select(r => r.Record).ToList();
});

app.MapGet("api/MyCashOutGet", (string userName) =>
{
    lock (gate) return records.Where(r => r.UserName == userName && r.Record.TypeID == 3).Select(r => r.Record).ToList();
});

app.Run();

record Account(UserInfo User, string Password);
record Data(List<ProductInfo> Products, List<MessageInfo> Messages, AboutUsInfo AboutUs);
