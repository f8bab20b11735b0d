/*
 * Holds one text value that MainActivity hands to its Razor view.
 */
namespace My.App.Models
{
    public class Model1
    {
        public string Text { get; set; }
    }
}
