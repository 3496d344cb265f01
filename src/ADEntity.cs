/// <summary>
/// One ad network entry of the remote config lists: key names the network, weight is its share.
/// </summary>
public class ADEntity : WeightEntity
{
    public ADEntity()
    {
    }
}
