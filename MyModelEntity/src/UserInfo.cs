/*
 * Holds a user's profile and bank details, long point and achievement totals, an address and an
 * access token, plus a list of BonusInfo entries.
 */
using System.Collections.Generic;

namespace My.Model.Entity
{
    public class UserInfo
    {
        public long UserID { get; set; }
        public string UserName { get; set; }
        public string RealName { get; set; }
        public string Mobile { get; set; }
        public string RecomUserName { get; set; }
        public string RecomRealName { get; set; }
        public string BankName { get; set; }
        public string SubBankName { get; set; }
        public string BankNo { get; set; }
        public long AllPoints { get; set; }
        public long TeamAchievement { get; set; }
        public long MyAchievement { get; set; }
        public long FistPoints { get; set; }
        public long SecondPoints { get; set; }
        public string Address { get; set; }
        public string AccessToken { get; set; }
        /// <summary>
        /// Unlike the other members, this is a public field rather than a property. It starts as an
        /// empty list on construction, so entries can be added without a null check, and each
        /// BonusInfo entry carries its own TypeID.
        /// </summary>
        public List<BonusInfo> bonusLs = new List<BonusInfo>();
    }
}
