using UnityEngine;

/// <summary>
/// SelectCar only makes one and calls nothing on it.
/// </summary>
public class BuyCoins : MonoBehaviour {
}
