/// <summary>
/// A weighted H5 entry with a title and URL, defaulting to key 1 and weight 10.
/// </summary>
public class H5Entity : WeightEntity
{
    public string title = "";
    public string url = "";

    public H5Entity()
    {
        this.key = 1;
        this.weight = 10;
    }
}
