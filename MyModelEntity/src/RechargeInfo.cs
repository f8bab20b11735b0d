/*
 * Carries a user name, a receiving user name, a decimal amount and an access token.
 */
namespace My.Model.Entity
{
    public class RechargeInfo
    {
        public string UserName { get; set; }
        public string ToUserName { get; set; }
        public decimal Money { get; set; }
        public string AccessToken { get; set; }
    }
}
