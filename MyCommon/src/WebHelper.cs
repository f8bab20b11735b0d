/*
 * Reads a named value out of a query string and makes HTTP GET and JSON POST calls through
 * WebRequest, returning each response body as UTF-8 text. The POST calls encode the JSON body as
 * UTF-8 and set its byte length before writing it, then close the request stream before asking for
 * the response. The async POST also sets a 5-second timeout and awaits only the response.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;


namespace My.Common
{
	/// <summary>
	/// Http请求帮助类
	/// </summary>
	public class WebHelper
	{ /// <summary>
		/// 根据请求url获取传参数值
		/// </summary>
		/// <param name="name"></param>
		/// <param name="url"></param>
		/// <returns></returns>
		public static string GetQueryString(string name, string url)
		{

			// Group 2 is the key (word characters) and group 3 the value up to the next ampersand;
			// for "page?id=5&t=x" and name "t", the result is "x".
			Regex re = new Regex(@"(^|&)?(\w+)=([^&]+)(&|$)?", RegexOptions.Compiled);

			MatchCollection mc = re.Matches(url);

			foreach (Match m in mc)
			{

				// Keys are compared case-sensitively and the first match wins when a key repeats;
				// the value is returned as written, without URL decoding.
				if (m.Result("$2").Equals(name))

					return m.Result("$3");

			}

			// A missing key gives an empty string, not null.
			return "";

		}

		/// <summary>
		/// Get请求方法
		/// </summary>
		/// <param name="url">request url</param>
		/// <returns></returns>
		public static string GetRequest(string url)
		{

			string data = string.Empty;//返回数据

			//Web访问对象
			WebRequest webRequest = WebRequest.Create(url);

			webRequest.Method = "Get";

			// GetResponse blocks until the server answers; the whole body is read into one string.
			using (StreamReader reader = new StreamReader(webRequest.GetResponse().GetResponseStream(), Encoding.UTF8))
			{
				data = reader.ReadToEnd();
			}

			return data;
		}

		/// <summary>
		/// Post请求方法
		/// </summary>
		/// <param name="url">request url</param>
		/// <param name="postParameter">json格式字符串 eg:{"name":"xxx","age":24}</param>
		/// <returns></returns>
		public static string PostRequest(string url, string postParameter)
		{
			string data = string.Empty;//返回数据

			//Web访问对象
			WebRequest webRequest = WebRequest.Create(url);

			webRequest.Method = "Post";

			webRequest.ContentType = "application/json";

			//转成网络流
			byte[] bytes = Encoding.UTF8.GetBytes(postParameter);

			// This is the byte count, not the character count: "年" is 3 UTF-8 bytes, so "年1" gives
			// 4.
			webRequest.ContentLength = bytes.Length;


			Stream postStream = webRequest.GetRequestStream();

			// Send the data.
			postStream.Write(bytes, 0, bytes.Length);

			// Closing the stream finishes the body before GetResponse is called.
			postStream.Close();


			using (StreamReader reader = new StreamReader(webRequest.GetResponse().GetResponseStream(), Encoding.UTF8))
			{
				data = reader.ReadToEnd();
			}



			return data;
		}

		/// <summary>
		/// Post请求方法 异步形式
		/// </summary>
		/// <param name="url">request url</param>
		/// <param name="postParameter">json格式字符串 eg:{"name":"xxx","age":24}</param>
		/// <returns></returns>
		public static async Task<string> PostRequestAsync(string url, string postParameter)
		{
			string data = string.Empty;//返回数据

			//Web访问对象
			WebRequest webRequest = WebRequest.Create(url);

			webRequest.Method = "Post";

			webRequest.ContentType = "application/json";

			//转成网络流
			byte[] bytes = Encoding.UTF8.GetBytes(postParameter);

			webRequest.ContentLength = bytes.Length;

			//添加超时时间
			webRequest.Timeout = 5000;

			Stream postStream = webRequest.GetRequestStream();

			// Send the data.
			postStream.Write(bytes, 0, bytes.Length);

			postStream.Close();

		    // Only getting the response is awaited; the body write above and ReadToEnd still run
		    // synchronously.
		    using (var sr = new StreamReader((await webRequest.GetResponseAsync()).GetResponseStream(),
		        Encoding.UTF8))
		    {
		        data = sr.ReadToEnd();
		    }



		    return data;
		}

	}
}
