/*
 * Holds one member row: two long IDs, a Deep value, names, and team and personal achievement
 * totals kept apart.
 */
namespace My.Model.Entity
{
    public class TeamInfo
    {
        public long UserID { get; set; }
        public long Deep { get; set; }
        public long RecommendID { get; set; }
        public string UserName { get; set; }
        public string RealName { get; set; }
        public long TeamAchievement { get; set; }
        public long MyAchievement { get; set; }
    }
}
