namespace My.Model.Entity
{
    /// <summary>
    /// Bonus amounts per TypeID, held as whole numbers in long.
    /// </summary>
    public class BonusInfo
    {
        public int TypeID { get; set; }
        /// <summary>
        /// 推荐奖
        /// </summary>
        public long RecommendBonus { get; set; }

        /// <summary>
        /// 观点奖
        /// </summary>
        public long SeePointBonus { get; set; }

        /// <summary>
        /// 补助奖
        /// </summary>
        public long SubsidyBonus { get; set; }

        /// <summary>
        /// 投资基金
        /// </summary>
        public long InvestmentFunds { get; set; }
    }
}
