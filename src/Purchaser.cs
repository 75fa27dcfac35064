/*
 * Awake sets a static instance whose BuyRemoveAds passes the store's purchase result on to
 * OnPurchase listeners.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour
{
    public const string PRODUCT_REMOVE_ADS = "remove_ads";

    public static Purchaser Instance;

    public UnityEvent<PurchaseEventArgs> OnPurchase = new();

    void Awake() => Instance = this;

    public void BuyRemoveAds() => Store.Buy(PRODUCT_REMOVE_ADS, OnPurchase.Invoke);
}
