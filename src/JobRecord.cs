/// <summary>
/// Prices of one item as the product API reports them
/// </summary>
public class JobRecord
{
    public string ASIN;
    public string ItemName;
    public string Availability;
    public double CurrentPrice;
    public double LowestNewPrice;
    public double LowestUsedPrice;
    public double TrigerPrice;
    public int MarketPlace;
}
