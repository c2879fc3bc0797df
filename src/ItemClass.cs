/// <summary>
/// A held item: 1000 gold, 1001 nitro, 1002 swap, 1003 shield, 1004 ice box.
/// </summary>
public class ItemClass
{
    public int id;
    public int count;

    public ItemClass(int id, int count)
    {
        this.id = id;
        this.count = count;
    }
}
