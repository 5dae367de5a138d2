namespace Watermelon
{
    /// <summary>
    /// Lists purchase kinds: consumable, non-consumable or subscription, with Consumable as 0.
    /// </summary>
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }
}
