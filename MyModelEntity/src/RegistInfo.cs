/*
 * Collects the fields for a new account: user name, two passwords, real name, mobile, the Recom
 * user and real names, bank details, address and access token. Apart from the two passwords, these
 * match fields that UserInfo also carries.
 */
namespace My.Model.Entity
{
   public class RegistInfo
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SafePassword { get; set; }
        public string RealName { get; set; }
        public string Mobile { get; set; }
        public string RecomUserName { get; set; }
        public string RecomRealName { get; set; }
        public string BankName { get; set; }
        public string SubBankName { get; set; }
        public string BankNo { get; set; }
        public string Address { get; set; }
        public string AccessToken { get; set; }
    }
}
