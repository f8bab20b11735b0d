using System.Net;
using My.App.Models;

namespace My.App.Views
{
    /// <summary>
    /// The page template: renders Model1 as an HTML page.
    /// </summary>
    public class RazorView
    {
        public Model1 Model { get; set; }

        public string GenerateString()
        {
            return "<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"></head><body><p>" + WebUtility.HtmlEncode(Model.Text) + "</p></body></html>";
        }
    }
}
