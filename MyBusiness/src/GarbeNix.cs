/*
 * Wraps each portal call as a static method. GET calls join name/value pairs into a query string,
 * and POST calls send an entity serialized by JsonHelper.EFToJson; both go to PortalUrl plus the
 * method name. Replies are parsed into the requested type by JsonHelper.JsonToEF. The exceptions
 * are MyTeamGet, which returns the JSON text as is, and CashOut, the one asynchronous call.
 * Passwords pass through EncryptHelper.ToMd5 before they are sent.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using My.Common;
using My.Model.Entity;

namespace My.Business
{
	/// <summary>
	/// 业务层：把请求发给门户服务器的 api/方法名，读回其 Json
	/// </summary>
	public class GarbeNix
	{
		/// <summary>
		/// 门户地址：环境变量 PORTAL_URL，默认 http://portal.example/
		/// </summary>
		private static string PortalUrl
		{
			get { return (Environment.GetEnvironmentVariable("PORTAL_URL") ?? "http://portal.example/").TrimEnd('/') + "/api/"; }
		}

		/// <summary>
		/// Get请求：参数按 名称,值,名称,值… 拼成查询字符串，返回Json原文
		/// </summary>
		private static string GetJson(string method, params string[] nameValues)
		{
			string query = "";
			// nameValues must hold an even count of entries; an odd count makes nameValues[i + 1]
			// throw IndexOutOfRangeException. Values are escaped but names are not, and a null
			// value is sent as empty: ("userName", "a b", "orderNo", null) gives
			// "?userName=a%20b&orderNo=".
			for (int i = 0; i < nameValues.Length; i += 2)
			{
				query += (i == 0 ? "?" : "&") + nameValues[i] + "=" + Uri.EscapeDataString(nameValues[i + 1] ?? "");
			}
			// With no pairs the query stays empty and the bare method url is requested.
			return WebHelper.GetRequest(PortalUrl + method + query);
		}

		private static T Get<T>(string method, params string[] nameValues)
		{
			return JsonHelper.JsonToEF<T>(GetJson(method, nameValues));
		}

		/// <summary>
		/// Post请求：实体转成Json发送
		/// </summary>
		private static T Post<T>(string method, object info)
		{
			return JsonHelper.JsonToEF<T>(WebHelper.PostRequest(PortalUrl + method, JsonHelper.EFToJson(info)));
		}

		/// <summary>
		/// 登陆，失败返回 null
		/// </summary>
		public static UserInfo UserLogin(string userName, string password)
		{
			// The portal receives the ToMd5 form of the password, not the typed text.
			return Post<UserInfo>("UserLogin", new LoginInfo { UserName = userName, Password = EncryptHelper.ToMd5(password) });
		}

		/// <summary>
		/// 注册，失败返回 null
		/// </summary>
		public static UserInfo UserRegist(string userName, string password, string safePassword, string realName, string mobile, string recomUserName,
			string recomRealName, string bankName, string subBankName, string bankNo, string address)
		{
			return Post<UserInfo>("UserRegist", new RegistInfo
			{
				UserName = userName,
				Password = EncryptHelper.ToMd5(password),
				SafePassword = EncryptHelper.ToMd5(safePassword),
				RealName = realName,
				Mobile = mobile,
				RecomUserName = recomUserName,
				RecomRealName = recomRealName,
				BankName = bankName,
				SubBankName = subBankName,
				BankNo = bankNo,
				Address = address
			});
		}

		public static bool MyAccountUpdate(string userName, string realName, string mobile, string bankName, string subBankName, string bankNo, string address)
		{
			// Every field is sent, and a null one goes as an empty value.
			return Get<bool>("MyAccountUpdate", "userName", userName, "realName", realName, "mobile", mobile, "bankName", bankName,
				"subBankName", subBankName, "bankNo", bankNo, "address", address);
		}

		public static List<ProductInfo> ProductGet(string userName)
		{
			return Get<List<ProductInfo>>("ProductGet", "userName", userName);
		}

		public static List<MessageInfo> MessageGet(string userName)
		{
			return Get<List<MessageInfo>>("MessageGet", "userName", userName);
		}

		public static AboutUsInfo AboutUs(string userName)
		{
			return Get<AboutUsInfo>("AboutUs", "userName", userName);
		}

		/// <summary>
		/// 我的团队，门户的Json原文
		/// </summary>
		public static string MyTeamGet(string userName)
		{
			return GetJson("MyTeamGet", "userName", userName);
		}

		public static List<OrderInfo> MyOrderGet(string userName)
		{
			return Get<List<OrderInfo>>("MyOrderGet", "userName", userName);
		}

		public static bool OrderCancel(string userName, string orderNo)
		{
			return Get<bool>("OrderCancel", "userName", userName, "orderNo", orderNo);
		}

		public static bool BuyProduct(string userName, string productID, string typeID, string productNumber, string unitPrice)
		{
			// The three number strings are parsed before any request. A blank or non-numeric one
			// throws FormatException, a null one ArgumentNullException, and in either case nothing
			// is sent.
			return Post<bool>("BuyProduct", new BuyInfo
			{
				UserName = userName,
				ProductID = productID,
				TypeID = int.Parse(typeID),
				ProductNumber = int.Parse(productNumber),
				UnitPrice = decimal.Parse(unitPrice)
			});
		}

		/// <summary>
		/// 给 toUserName 充值
		/// </summary>
		public static bool Recharge(string userName, string toUserName, decimal money)
		{
			return Post<bool>("Recharge", new RechargeInfo { UserName = userName, ToUserName = toUserName, Money = money });
		}

		/// <summary>
		/// 提现 异步形式
		/// </summary>
		public static async Task<bool> CashOut(string userName, decimal money)
		{
			// Same path as Post<bool>, but awaited; RechargeInfo carries the amount and leaves its
			// ToUserName unset.
			string json = await WebHelper.PostRequestAsync(PortalUrl + "CashOut", JsonHelper.EFToJson(new RechargeInfo { UserName = userName, Money = money }));
			return JsonHelper.JsonToEF<bool>(json);
		}

		public static List<RecordInfo> MyCashOutGet(string userName)
		{
			return Get<List<RecordInfo>>("MyCashOutGet", "userName", userName);
		}

		public static List<RecordInfo> MyRecordGet(string userName)
		{
			return Get<List<RecordInfo>>("MyRecordGet", "userName", userName);
		}
	}
}
