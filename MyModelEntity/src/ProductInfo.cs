/*
 * Product record as the portal sends it: id, name, price, content.
 */
namespace My.Model.Entity
{
    public class ProductInfo
    {
        public long ProductID { get; set; }
        public string Name { get; set; }
        public decimal UnitPrice { get; set; }
        public string Content { get; set; }
    }
}
