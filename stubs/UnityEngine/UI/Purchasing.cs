// Stand-in for Unity IAP's Product (UnityEngine.Purchasing; no Unity here): the game only passes it along, so it carries nothing.
namespace UnityEngine.Purchasing
{
    public class Product { }
}
