/// <summary>
/// A scroll list button standing for one item id (a harpoon id in the store's harpoon graph).
/// </summary>
public class UIButton_ScrollViewItem : FlatButton
{
    public int _id;
}
