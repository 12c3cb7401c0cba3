// Stand-in for the Adjust SDK's AdjustEvent (attribution service is not here; the game only builds the event type).
namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        public string eventToken;

        public AdjustEvent(string eventToken)
        {
            this.eventToken = eventToken;
        }
    }
}
