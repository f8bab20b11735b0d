/*
 * Holds a user name, a password and an access token as plain settable strings.
 */
namespace My.Model.Entity
{
    public class LoginInfo
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string AccessToken { get; set; }
    }
}
