/*
 * Turns objects into JSON strings with Newtonsoft.Json and reads JSON back into typed objects,
 * with DateTime values written and read through an IsoDateTimeConverter that uses a fixed pattern.
 * The serializing methods differ only in the date pattern they pick: always date and time, always
 * date only, or one chosen from a style key. Each call builds its own converter, so no state is
 * shared between calls. The serializers return an empty string when serialization throws, while
 * the deserializer passes exceptions on to its caller.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace My.Common
{
	/// <summary>
	/// Json 格式化帮助类
	/// </summary>
	public class JsonHelper
	{
		/// <summary>
		/// EF 转 Json格式
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public static string EFToJson(object item)
		{
			// Stays empty if SerializeObject throws, which is what the caller receives on failure.
			string jsonStr = string.Empty;
			try
			{
				//这边把 c# 中的实体 ，转换成 json格式的字符串
				IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();

				// Quoted separators are literal text and HH is a 24-hour field, so 9:05:07 PM is
				// written as 21:05:07.
				timeFormat.DateTimeFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";

				jsonStr = JsonConvert.SerializeObject(item, new JsonConverter[] { timeFormat });



			}
			catch (Exception)
			{


			}
			return jsonStr;

		}

		/// <summary>
		/// EF 转 Json格式
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public static string EFToJsonShortDate(object item)
		{
			string jsonStr = string.Empty;
			try
			{
				//这边把 c# 中的实体 ，转换成 json格式的字符串
				IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();

				// Only the date part is written, so any time of day is dropped from the output.
				timeFormat.DateTimeFormat = "yyyy'-'MM'-'dd";

				jsonStr = JsonConvert.SerializeObject(item, new JsonConverter[] { timeFormat });



			}
			catch (Exception)
			{


			}
			return jsonStr;

		}

		/// <summary>
		/// EF 转 Json格式
		/// </summary>
		/// <param name="item"></param>
		/// <param name="dateStyleType">DateTime 风格格式 </param>
		/// <returns></returns>
		public static string EFToJsonParseDate(object item,string dateStyleType)
		{
			string jsonStr = string.Empty;
			try
			{
				//这边把 c# 中的实体 ，转换成 json格式的字符串
				IsoDateTimeConverter timeFormat;

				 // Keys are matched case-sensitively; "", any unknown key and a null key all fall
				 // to the date-only pattern, the same one "en" uses.
				 switch (dateStyleType)
				{
					  case "cn":
                          timeFormat = new IsoDateTimeConverter();
                          // The quoted 年, 月 and 日 are literal characters placed after year, month
                          // and day.
                          timeFormat.DateTimeFormat = "yyyy'年'MM'月'dd'日'";
                          break;
					  case "en":
                          timeFormat = new IsoDateTimeConverter();
                          timeFormat.DateTimeFormat = "yyyy'-'MM'-'dd";
                          break;
					  case "en-long":
                          timeFormat = new IsoDateTimeConverter();
                          timeFormat.DateTimeFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";
                          break;
					  case "cn-long":
                          timeFormat = new IsoDateTimeConverter();
                          timeFormat.DateTimeFormat = "yyyy'年'MM'月'dd'日' HH':'mm':'ss";
                          break;
					  case "":
                          timeFormat = new IsoDateTimeConverter();
                          timeFormat.DateTimeFormat = "yyyy'-'MM'-'dd";
                          break;
					  default :  
                          timeFormat = new IsoDateTimeConverter();
                          timeFormat.DateTimeFormat = "yyyy'-'MM'-'dd";
                          break;
				 
				}

				// Every branch assigns timeFormat, so the converter is always set here.
				jsonStr = JsonConvert.SerializeObject(item, new JsonConverter[] { timeFormat });



			}
			catch (Exception)
			{


			}
			return jsonStr;
		}




		/// <summary>
		/// JSON转到EF的对象
		/// </summary>
		/// <param name="jsonString"></param>
		/// <returns></returns>
		public static T JsonToEF<T>(string jsonString)
		{
			IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();

			timeFormat.DateTimeFormat = "yyyy'-'MM'-'dd HH':'mm':'ss";

			// Uses the same long pattern as EFToJson, so that method's output can be read back;
			// with no try block, bad JSON throws to the caller.
			return JsonConvert.DeserializeObject<T>(jsonString, new JsonConverter[] { timeFormat });


		}

	}
}
