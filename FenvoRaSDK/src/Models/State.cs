/*
 * Holds platform, environment, application and device identifiers as plain settable string
 * properties, with no validation.
 */
namespace FenvoRa.SDK.Models
{
    public class State
    {
        public string platform { get; set; }
        public string environment { get; set; }
        public string application_id { get; set; }

        public string device_unique_identifier { get; set; }
    }
}
