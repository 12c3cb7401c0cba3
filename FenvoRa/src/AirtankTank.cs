/// <summary>
/// The air tank as the store shows it.
/// </summary>
public class AirtankTank
{
    public class Info
    {
        public int level;
        public int spriteIndex;
        public string name;
        public int value;
    }
}
