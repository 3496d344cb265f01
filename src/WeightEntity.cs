/// <summary>
/// A key with an integer weight, which sets its share of the weighted draws in
/// ConfigEntity.getWeightedRandom.
/// </summary>
public class WeightEntity
{
    public int key;
    public int weight;

    public WeightEntity()
    {
    }
}
