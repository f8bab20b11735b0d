using System.Text;

namespace My.Common
{
	/// <summary>
	/// 加密 算法
	/// </summary>
	public class EncryptHelper
	{

		/// <summary>  
		/// 利用MD5进行加密  
		/// </summary>  
		/// <param name="str">加密字符串</param>  
		/// <returns>加密后的字符串</returns>  
		public static string ToMd5(string str)
		{
			System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
			// Encoding.Default differs between runtimes, so non-ASCII text can give another hash.
			byte[] bytValue = System.Text.Encoding.Default.GetBytes(str);
			byte[] bytHash = md5.ComputeHash(bytValue);
			md5.Clear();
			string strResult = "";
			for (int i = 0; i < bytHash.Length; i++)
			{
				// Two lowercase hex digits per byte, so 0x0a gives 0a, and 16 bytes give 32
				// characters.
				strResult += bytHash[i].ToString("x").PadLeft(2, '0');
			}
			return strResult;
		}

		/// <summary>
		/// 加密/编码
		/// </summary>
		/// <param name="str">加密字符串</param>
		/// <returns>加密后的字符串</returns>
		public static string encode(string str)
		{
			string enStr = "";

			for (int i = 0; i < str.Length; i++) //循环遍历字符串  
			{
				// 'A' (65) becomes 'I' (73). The char cast wraps modulo 65536, so decode undoes
				// encode for every char.
				enStr += ((char)(str[i] + 10 - 2)).ToString(); //将字符串ascii码加8再保存  
			}

			return enStr;
		}

		/// <summary>
		/// 解密/解码
		/// </summary>
		/// <param name="str">解密字符串</param>
		/// <returns>解密后的字符串</returns>
		public static string decode(string str)
		{
			string deStr = "";

			for (int i = 0; i < str.Length; i++) //循环遍历字符串  
			{
				deStr += ((char)(str[i] - 10 + 2)).ToString(); //将字符串ascii码减8再保存  
			}

			return deStr;
		}
	}
}
