/*
 * Data model for one mailbox entry keyed by mailbox_id: sender and description text, the item's
 * type, id and quantity, plus expired and received flags.
 */
namespace FenvoRa.SDK.Models
{
    public class Mailbox
    {
        // Properties
        public int mailbox_id { get; set; }
        public string sender { get; set; }
        public string description { get; set; }
        public string item_type { get; set; }
        public string item_id { get; set; }
        public int item_quantity { get; set; }
        public bool expired { get; set; }
        public bool received { get; set; }
    }
}
