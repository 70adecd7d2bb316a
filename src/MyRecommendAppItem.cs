/// <summary>
/// One app of the cross-promotion list, as MyRecommendAD reads it.
/// </summary>
public class MyRecommendAppItem {
    public string group;
    public string id;
    public string storeUrl;
    public string imageUrl;
}
