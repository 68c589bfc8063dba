/// <summary>
/// Separates purchases that can be bought again from one-time purchases.
/// </summary>
public enum ProductType
{
	Consumable,
	NonConsumable
}
