/*
 * Holds four settable string fields and has no logic or validation.
 */
namespace My.Model.Entity
{
    public class AboutUsInfo
    {
        public string About { get; set; }
        public string CompanyRole { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
    }
}
