using System;
using UnityEngine.Purchasing;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Sets up Unity IAP, starts purchases and grants the Money and Gold packs stored in PlayerPrefs.
/// The product id strings must match the ids registered in each store. Each one is added as
/// Consumable in InitializePurchasing and compared ordinally in ProcessPurchase.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
    //Money Productins ID
    public static string MONEY_10K = "money_10k";
    public static string MONEY_30K = "money_30k";
    public static string MONEY_80K = "money_80k";
    public static string MONEY_150K = "money_150k";
    public static string MONEY_270K = "money_270k";
    public static string MONEY_460K = "money_460k";
    public static string MONEY_700K = "money_700k";

    //Gold Procuts ID
    public static string GOLD_50G = "gold_50g";
    public static string GOLD_120G = "gold_120g";
    public static string GOLD_250G = "gold_250g";
    public static string GOLD_500G = "gold_500g";
    public static string GOLD_1000G = "gold_1000g";
    public static string GOLD_1500G = "gold_1500g";
    public static string GOLD_2500G = "gold_2500g";


    private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
    private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

    /// <summary>
    /// Holds the text of the last purchase or initialization event. Each new event overwrites it.
    /// </summary>
    [HideInInspector]
    public string IAPMessage;
    private IStoreController m_StoreController;          // The Unity Purchasing system.
    private IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    StoreManager _storManage;

    /// <summary>
    /// Set in Awake, so the last instance to wake is the one StoreManager calls through.
    /// </summary>
    public static IAPManager Instance { get; set; }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {

        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }

       // ProcessPurchase uses this reference, so an active object named "StoreManager" must exist
       // when Start runs.
       _storManage = GameObject.Find("StoreManager").GetComponent<StoreManager>();
    }

    /// <summary>
    /// IsInitialized only becomes true in OnInitialized. A second call made before that callback
    /// arrives starts another initialization.
    /// </summary>
    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Every id that can be bought must be added here. An id missing from the builder is not
        // returned by WithID, and BuyProductID then reports failure.
        builder.AddProduct(MONEY_10K, ProductType.Consumable);
        builder.AddProduct(MONEY_30K, ProductType.Consumable);
        builder.AddProduct(MONEY_80K, ProductType.Consumable);
        builder.AddProduct(MONEY_150K, ProductType.Consumable);
        builder.AddProduct(MONEY_270K, ProductType.Consumable);
        builder.AddProduct(MONEY_460K, ProductType.Consumable);
        builder.AddProduct(MONEY_700K, ProductType.Consumable);

        builder.AddProduct(GOLD_50G, ProductType.Consumable);
        builder.AddProduct(GOLD_120G, ProductType.Consumable);
        builder.AddProduct(GOLD_250G, ProductType.Consumable);
        builder.AddProduct(GOLD_500G, ProductType.Consumable);
        builder.AddProduct(GOLD_1000G, ProductType.Consumable);
        builder.AddProduct(GOLD_1500G, ProductType.Consumable);
        builder.AddProduct(GOLD_2500G, ProductType.Consumable);

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class instance. Expect a response either in OnInitialized or OnInitializeFailed.

        UnityPurchasing.Initialize(this, builder);
    }



    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Maps UI package keys to product ids. An unknown key is ignored and sets no message.
    /// </summary>
    public void BuyMoney(string moneyType)
    {
        switch (moneyType)
        {
            case "10K_Money":
                BuyProductID(MONEY_10K);
                break;
            case "30K_Money":
                BuyProductID(MONEY_30K);
                break;
            case "80K_Money":
                BuyProductID(MONEY_80K);
                break;
            case "150K_Money":
                BuyProductID(MONEY_150K);
                break;
            case "270K_Money":
                BuyProductID(MONEY_270K);
                break;
            case "460K_Money":
                BuyProductID(MONEY_460K);
                break;
            case "700K_Money":
                BuyProductID(MONEY_700K);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Maps gold package keys to product ids. An unknown key is ignored and sets no message.
    /// </summary>
    public void BuyGold(string goldType)
    {
        switch (goldType)
        {
            case "50G_Gold":
                BuyProductID(GOLD_50G);
                break;
            case "120G_Gold":
                BuyProductID(GOLD_120G);
                break;
            case "250G_Gold":
                BuyProductID(GOLD_250G);
                break;
            case "500G_Gold":
                BuyProductID(GOLD_500G);
                break;
            case "1000G_Gold":
                BuyProductID(GOLD_1000G);
                break;
            case "1500G_Gold":
                BuyProductID(GOLD_1500G);
                break;
            case "2500G_Gold":
                BuyProductID(GOLD_2500G);
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Reports only through IAPMessage and the log. Success or failure arrives later through
    /// ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                // Replaced by the purchase callback's message once the store responds.
                IAPMessage = string.Format("Purchasing product asychronously: '{0}'", product.definition.id);
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.

                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                IAPMessage = "BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase";
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");

            }
        }
        // Otherwise ...
        else
        {
            IAPMessage = "BuyProductID FAIL. Not initialized.";
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP.
    public void RestorePurchases()
    {

        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }


    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        IAPMessage = "OnInitialized: PASS";

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;


    }


    /// <summary>
    /// The references stay null, so every later BuyProductID reports "Not initialized". Nothing
    /// here retries.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        IAPMessage = "OnInitializeFailed InitializationFailureReason:" + error;
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Returns Complete for every id, including an unrecognized one. The store treats the purchase
    /// as finished and does not deliver it again at the next launch. The grant must therefore be
    /// written to PlayerPrefs before this returns.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, MONEY_10K, StringComparison.Ordinal))
        {
            // Read, add the pack amount, write back. A missing "Money" key reads as 0.
            // StoreManager reads and seeds the same key.
            int MoneyVol = PlayerPrefs.GetInt("Money");
            MoneyVol = MoneyVol + 10000;
            PlayerPrefs.SetInt("Money", MoneyVol);
            // Called after SetInt because MoneyIAPDone rereads PlayerPrefs to refresh the text.
            _storManage.MoneyIAPDone();

            IAPMessage = "Good you buy 10k money";

            Debug.Log("Good you buy 10k money");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, MONEY_30K, StringComparison.Ordinal))
        {
            int MoneyVol = PlayerPrefs.GetInt("Money");
            MoneyVol = MoneyVol + 30000;
            PlayerPrefs.SetInt("Money", MoneyVol);
            _storManage.MoneyIAPDone();

            IAPMessage = "Good you buy 30k money";

            Debug.Log("Good you buy 30k money");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, MONEY_80K, StringComparison.Ordinal))
        {
            int MoneyVol = PlayerPrefs.GetInt("Money");
            MoneyVol = MoneyVol + 80000;
            PlayerPrefs.SetInt("Money", MoneyVol);
            _storManage.MoneyIAPDone();

            IAPMessage = "Good you buy 80k money";

            Debug.Log("Good you buy 80k money");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, MONEY_150K, StringComparison.Ordinal))
        {
            int MoneyVol = PlayerPrefs.GetInt("Money");
            MoneyVol = MoneyVol + 150000;
            PlayerPrefs.SetInt("Money", MoneyVol);
            _storManage.MoneyIAPDone();

            IAPMessage = "Good you buy 150k money";

            Debug.Log("Good you buy 150k money");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, MONEY_270K, StringComparison.Ordinal))
        {
            int MoneyVol = PlayerPrefs.GetInt("Money");
            MoneyVol = MoneyVol + 270000;
            PlayerPrefs.SetInt("Money", MoneyVol);
            _storManage.MoneyIAPDone();

            IAPMessage = "Good you buy 270k money";

            Debug.Log("Good you buy 270k money");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, MONEY_460K, StringComparison.Ordinal))
        {
            int MoneyVol = PlayerPrefs.GetInt("Money");
            MoneyVol = MoneyVol + 460000;
            PlayerPrefs.SetInt("Money", MoneyVol);
            _storManage.MoneyIAPDone();

            IAPMessage = "Good you buy 460k money";

            Debug.Log("Good you buy 460k money");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, MONEY_700K, StringComparison.Ordinal))
        {
            int MoneyVol = PlayerPrefs.GetInt("Money");
            MoneyVol = MoneyVol + 700000;
            PlayerPrefs.SetInt("Money", MoneyVol);
            _storManage.MoneyIAPDone();

            IAPMessage = "Good you buy 700k money";

            Debug.Log("Good you buy 700k money");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, GOLD_50G, StringComparison.Ordinal))
        {
            // The same read-add-write pattern is used on the "Gold" key. The amounts are whole
            // units, for example 50 for GOLD_50G.
            int GoldVol = PlayerPrefs.GetInt("Gold");
            GoldVol = GoldVol + 50;
            PlayerPrefs.SetInt("Gold", GoldVol);
            // Called after SetInt because GoldIAPDone rereads PlayerPrefs.
            _storManage.GoldIAPDone();

            IAPMessage = "Good you buy 50 gram gold";

            Debug.Log("Good you buy 50 gram gold");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, GOLD_120G, StringComparison.Ordinal))
        {
            int GoldVol = PlayerPrefs.GetInt("Gold");
            GoldVol = GoldVol + 120;
            PlayerPrefs.SetInt("Gold", GoldVol);
            _storManage.GoldIAPDone();

            IAPMessage = "Good you buy 120 gram gold";

            Debug.Log("Good you buy 120 gram gold");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, GOLD_250G, StringComparison.Ordinal))
        {
            int GoldVol = PlayerPrefs.GetInt("Gold");
            GoldVol = GoldVol + 250;
            PlayerPrefs.SetInt("Gold", GoldVol);
            _storManage.GoldIAPDone();

            IAPMessage = "Good you buy 250 gram gold";

            Debug.Log("Good you buy 250 gram gold");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, GOLD_500G, StringComparison.Ordinal))
        {
            int GoldVol = PlayerPrefs.GetInt("Gold");
            GoldVol = GoldVol + 500;
            PlayerPrefs.SetInt("Gold", GoldVol);
            _storManage.GoldIAPDone();

            IAPMessage = "Good you buy 500 gram gold";

            Debug.Log("Good you buy 500 gram gold");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, GOLD_1000G, StringComparison.Ordinal))
        {
            int GoldVol = PlayerPrefs.GetInt("Gold");
            GoldVol = GoldVol + 1000;
            PlayerPrefs.SetInt("Gold", GoldVol);
            _storManage.GoldIAPDone();

            IAPMessage = "Good you buy 1000 gram gold";

            Debug.Log("Good you buy 1000 gram gold");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, GOLD_1500G, StringComparison.Ordinal))
        {
            int GoldVol = PlayerPrefs.GetInt("Gold");
            GoldVol = GoldVol + 1500;
            PlayerPrefs.SetInt("Gold", GoldVol);
            _storManage.GoldIAPDone();

            IAPMessage = "Good you buy 1500 gram gold";

            Debug.Log("Good you buy 1500 gram gold");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, GOLD_2500G, StringComparison.Ordinal))
        {
            int GoldVol = PlayerPrefs.GetInt("Gold");
            GoldVol = GoldVol + 2500;
            PlayerPrefs.SetInt("Gold", GoldVol);
            _storManage.GoldIAPDone();

            IAPMessage = "Good you buy 2500 gram gold";

            Debug.Log("Good you buy 2500 gram gold");
        }
        else
        {
            // Nothing is granted, but the method still returns Complete below.
            IAPMessage = string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id);
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.

        IAPMessage = string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason);
        // Logs the store-specific id, which can differ from the id used in ProcessPurchase.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
