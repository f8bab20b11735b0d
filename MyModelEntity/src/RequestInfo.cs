/*
 * Holds a request number, a numeric level, text content and an access token.
 */
namespace My.Model.Entity
{
    public class RequestInfo
    {
        public string RequestNo { get; set; }
        public long LevelID { get; set; }
        public string Content { get; set; }
        public string AccessToken { get; set; }
    }
}
