// Stand-in for the Unibill billing SDK (PurchasableItem): a product of the store, known by its id.
public class PurchasableItem
{
	public string Id;
	public string localizedPriceString = string.Empty;

	public PurchasableItem(string id)
	{
		Id = id;
	}
}
