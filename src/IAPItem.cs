/*
 * Binds one shop button to a product id. A click asks the shared IAP instance to buy that product.
 * A coroutine started in Start checks IAP.prices once a second for as long as the object runs it,
 * and copies this product's price into the label when the dictionary exists.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System.Collections;

public class IAPItem : MonoBehaviour
{
    public Button buyButton;
    public Text priceLabel;

    public string productId;
    public ProductType productType;

    public UnityEvent OnSuccess;

    void Start()
    {
        buyButton.onClick.AddListener(OnButtonClicked);

        StartCoroutine(InitPrice());
    }

    IEnumerator InitPrice()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.0f);

            if (IAP.prices != null)
            {
                // The dictionary indexer throws if productId is not a key, and that error stops
                // the polling coroutine.
                priceLabel.text = IAP.prices[productId];
       
            }
        }
    }

    void OnButtonClicked()
    {
        IAP.instance.BuyProductID(productId);
    }
}
