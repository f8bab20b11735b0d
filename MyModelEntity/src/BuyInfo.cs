/*
 * Carries a product ID, a type, a count and a decimal unit price; no total is computed here.
 */
namespace My.Model.Entity
{
    public class BuyInfo
    {
        public string UserName { get; set; }
        public string ProductID { get; set; }
        public int TypeID { get; set; }
        public int ProductNumber { get; set; }
        public decimal UnitPrice { get; set; }
    }
}
