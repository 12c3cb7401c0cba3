// Stand-in for Unity IAP's Product (UnityEngine.Purchasing; no Unity here): the product's id, nothing more.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id;
    }

    public class Product
    {
        public ProductDefinition definition = new ProductDefinition();
    }
}
