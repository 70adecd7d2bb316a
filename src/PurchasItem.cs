/// <summary>
/// Plain holder for one purchasable item's identifier, title, description and price, all strings.
/// </summary>
public class PurchasItem  {
	public string Identifer {get;set;}
	public string Title {get;set;}
	public string Description {get;set;}
	public string Price {get;set;}
}
