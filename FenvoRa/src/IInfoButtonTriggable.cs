/// <summary>
/// Contract for anything that reacts when an info button is clicked.
/// </summary>
public interface IInfoButtonTriggable
{
    void OnInfoButtonClicked();
}
