/*
 * Data model of five settable string properties: uid, platform, pid, sid and lid.
 */
using UnityEngine;

namespace FenvoRa.SDK.Models
{
    public class Account
    {
        public string uid { get; set; }
        public string platform { get; set; }
        public string pid { get; set; }
        public string sid { get; set; }
        public string lid { get; set; }
    }
}
