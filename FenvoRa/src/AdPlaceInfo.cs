/// <summary>
/// An ad place's id (its number) and name.
/// </summary>
public static class AdPlaceInfo
{
    extension(E.AdPlace place)
    {
        public int id
        {
            get { return (int)place; }
        }

        public string name
        {
            get { return place.ToString(); }
        }
    }
}
