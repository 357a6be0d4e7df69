/// <summary>
/// The five coin packs of the shop. The names are the store product ids (meIAPController.BuyConsumable)
/// and are sent to analytics as they are.
/// </summary>
public enum products
{
    coinpack_1,
    coinpack_2,
    coinpack_3,
    coinpack_4,
    coinpack_5
}
