/*
 * Data model pairing an id_token string with a State value.
 */
namespace FenvoRa.SDK.Models
{
    public class AuthData
    {
        // Properties
        public string id_token { get; set; }
        public State state { get; set; }
    }
}
