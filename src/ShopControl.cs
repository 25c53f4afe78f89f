/*
 * Runs the in-app store screen: it connects to Android billing, shows product prices, starts
 * purchases, and turns each processed purchase into five more uses of a power-up on the shared
 * Singleton. Start subscribes to purchase, consume and billing-setup events and loads the store.
 * Once setup succeeds, product details are requested and the prices are shown. A successful
 * purchase adds to the Singleton counter, saves it under the PlayerPrefs key the Singleton reads
 * in Awake, refreshes the stock labels, and consumes the product so it can be bought again.
 */
using UnityEngine;

public class ShopControl : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start from the object named "Manager"; every stock change reads and writes the
    /// counts through it.
    /// </summary>
    Singleton manager;
    public UILabel precio1, precio2, precio3, precio4, precio5;
    /// <summary>
    /// Each flag is set by the first processed purchase of its product; while it is true, later
    /// purchases of that product are consumed without adding uses.
    /// </summary>
    bool oneSlow, oneSize, oneSub, oneShield;
    public UILabel stockSlow, stockSub, stockShield, StockSize;

    // Use this for initialization
    void Start()
    {
        if (manager == null)
        {
            manager = GameObject.Find("Manager").GetComponent<Singleton>();
        }

        // Load automaticlly inventroy  
        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_consumed", OnProductConsumed);
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;


        SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();
        UpdateStocks();
    }
    void Update()
    {

        SetPriceLabel();
    }
    
    /// <summary>
    /// Detaches the static event handlers so a destroyed shop is not called back; the retrieve
    /// handler can still be attached if details were requested but never returned.
    /// </summary>
    void OnDestroy()
    {
        AndroidInAppPurchaseManager.ActionProductPurchased -= OnProductPurchased;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;

    }

    private void OnBillingConnected(BillingResult result)
    {
        // Setup is handled once, so the handler removes itself before anything else.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

        if (result.isSuccess)
        {
            //retrive all purchased product from store
            SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
            SetPriceLabel();

            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised;
        }
    }

    /// <summary>
    /// On failure, the response code and message are shown in a native Android dialog; on success,
    /// the price labels are refreshed.
    /// </summary>
    private void OnRetriveProductsFinised(BillingResult result)
    {
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;

        if (result.isSuccess)
        {
            SetPriceLabel();

        }
        else
        {
            AndroidMessage.Create("Connection Responce", result.response.ToString() + " " + result.message);
        }
    }
    /// <summary>
    /// The buttons map to products as Compra1 size, Compra2 subenemy, Compra3 shield and Compra4
    /// slow; the outcome arrives later through OnProductPurchased.
    /// </summary>
    public void Compra1()
    {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.size");
    }
    public void Compra2()
    {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.subenemy");
    }
    public void Compra3()
    {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.shield");
    }
    public void Compra4()
    {
        SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.pelratra.slow");
    }

    private void OnProductConsumed(CEvent e)
    {
        BillingResult result = e.data as BillingResult;

        if (result.isSuccess)
        {
            OnProcessingConsumeProduct(result.purchase);
        }
        else
        {
            AndroidMessage.Create("Product Cousume Failed", result.response.ToString() + " " + result.message);
        }
    }

    private void OnProductPurchased(BillingResult result)
    {
        
        if (result.isSuccess)
        {
            OnProcessingPurchasedProduct(result.purchase);
            
        }
        else
        {
            AndroidMessage.Create("Product Purchase Failed", result.response.ToString() + " " + result.message);
        }
    }

    /// <summary>
    /// For example, buying the shield product with ShieldCounter at 2 makes it 7, stores 7 under
    /// "shieldpower" and shows 7 in stockShield.
    /// </summary>
    private void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {

        switch (purchase.SKU)
        {
            case "com.pelratra.size":
                if(!oneSize){
                    Debug.Log("ENTRANDOOO");
                    oneSize = true;
                    manager.SizeEnemyCounter += 5;
                    PlayerPrefs.SetInt("sizepower", manager.SizeEnemyCounter);
                    UpdateStocks();
                }

                // Consuming lets the same product be bought again, and its result comes back
                // through OnProductConsumed.
                SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("com.pelratra.size");
                break;
            case "com.pelratra.subenemy":

                if (!oneSub)
                {

                    oneSub = true;
                    manager.SubEnemyCounter += 5;
                    PlayerPrefs.SetInt("subdpower", manager.SubEnemyCounter);
                    UpdateStocks();
                }

                SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("com.pelratra.subenemy");
                break;
            case "com.pelratra.slow":
                if (!oneSlow)
                {
                    oneSlow = true;
                    manager.SlowCounter += 5;
                    PlayerPrefs.SetInt("slowpower", manager.SlowCounter);
                    UpdateStocks();
                }

                SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("com.pelratra.slow");
                break;
            case "com.pelratra.shield":

                if (!oneShield)
                {
                    oneShield= true;
                    manager.ShieldCounter += 5;
                    PlayerPrefs.SetInt("shieldpower", manager.ShieldCounter);
                    UpdateStocks();
                }
                SA_Singleton<AndroidInAppPurchaseManager>.instance.consume("com.pelratra.shield");
                break;
        }

    }

    /// <summary>
    /// Each consumed product is matched but nothing further happens, because the uses were granted
    /// when the purchase was processed.
    /// </summary>
    private void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
    {
        switch (purchase.SKU)
        {
            case "com.pelratra.size":
                break;
            case "com.pelratra.subenemy":
                break;
            case "com.pelratra.slow":
                break;
            case "com.pelratra.shield":
                break;
        }

    }


    /// <summary>
    /// The price labels map as precio1 size, precio2 subenemy, precio3 shield and precio4 slow,
    /// read from the inventory loaded by the billing manager; Update also calls this every frame.
    /// </summary>
    void SetPriceLabel()
    {
        precio1.text = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails("com.pelratra.size").price;
        precio2.text = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails("com.pelratra.subenemy").price;
        precio3.text = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails("com.pelratra.shield").price;
        precio4.text = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails("com.pelratra.slow").price;


    }
    /// <summary>
    /// Reads all four counts from the Singleton, so it must run after manager is set.
    /// </summary>
    void UpdateStocks()
    {
        stockShield.text = manager.ShieldCounter.ToString();
        StockSize.text = manager.SizeEnemyCounter.ToString();
        stockSlow.text = manager.SlowCounter.ToString();
        stockSub.text = manager.SubEnemyCounter.ToString();
    }
}
