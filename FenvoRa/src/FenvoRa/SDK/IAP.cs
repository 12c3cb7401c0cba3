/*
 * Connects game code to an Android billing class: each request builds a short-lived
 * AndroidJavaClass for the Java class in ClassName and calls one of its static methods, and
 * results come back as calls on the public On* methods of the GameObject registered under the name
 * "IAP". A single instance survives scene loads and holds three callback sets that the On* methods
 * forward into. Setup gives the order of calls: user id, init, product ids, callbacks, then
 * QueryProduct. Its completion runs OnProductsQueried, which reads each product's price JSON into
 * products and sets isInited. Purchase results are passed on to IapCallbacks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System.Collections.Generic;

namespace FenvoRa.SDK
{
public class IAP : MonoBehaviour
{

    /// <summary>
    /// Set by the first Awake; a later instance destroys itself and leaves this unchanged.
    /// </summary>
    static IAP _Instance;
    public static IAP Instance
    {
        get { return _Instance; }
    }

    AndroidJavaClass ajc;
    const string ClassName = "com.fenvora.android.iap.IapUnityActivity";

    System.Action _queryRestoreCallback;
    EventCallback _queryProductCallback;
    EventCallback _buyProductCallback;

    void Awake()
    {
        // A second IAP, such as another copy in a later scene, is removed at once, so the object
        // already registered with Java and its callbacks stay in place.
        if (_Instance != null && _Instance != this)
        {
            Debug.Log("IAP 已经初始化过了");
            DestroyImmediate(gameObject);
            return;
        }

        _Instance = this;
        // Passes the name "IAP" to the Java side, which according to SetGameObject's comment sends
        // its notifications to the object of that name. DontDestroyOnLoad then keeps that object
        // alive across scene loads.
        this.SetGameObject("IAP");
        DontDestroyOnLoad(gameObject); // 跳转场景后不消除下面的监听对象
    }

    void OnDestroy()
    {
        // Drops the references to the callers' delegates so this object no longer keeps them
        // alive.
        _queryRestoreCallback = null;
        _queryProductCallback = null;
        _buyProductCallback = null;
    }

    public void SetBuyProductCallback(EventCallback buyProductCallback)
    {
        _buyProductCallback = buyProductCallback;
    }

    public void SetQueryProductCallback(EventCallback queryProductCallback)
    {
        _queryProductCallback = queryProductCallback;
    }

    public void SetQueryRestoreCallback(System.Action queryRestoreCallback)
    {
        _queryRestoreCallback = queryRestoreCallback;
    }

    /// <param name="url">认证服务器地址</param>
    public void SetServerEndpoint(string url)
    {
        Debug.LogFormat("IAP.SetServerEndpoint({0})", url);
        // The using block disposes the AndroidJavaClass right after its single static call; every
        // bridge method below follows the same pattern.
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            activityClass.CallStatic("setServerUrl", url);
        }
    }

    public void Init()
    {
        Debug.LogFormat("IAP.Init()");
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            activityClass.CallStatic("init");
        }
    }

    public void AddProduct(string productId)
    {
        Debug.LogFormat("IAP.AddProduct({0})", productId);
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            activityClass.CallStatic("addProduct", productId);
        }
    }

    public void QueryProduct()
    {
        Debug.LogFormat("IAP.QueryProduct()");
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            activityClass.CallStatic("queryProduct");
        }
    }


    public void QueryRestore()
    {
        Debug.LogFormat("IAP.QueryRestore()");
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            activityClass.CallStatic("queryRestore");
        }
    }

    public void Transaction()
    {
        Debug.LogFormat("IAP.Transaction()");
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            activityClass.CallStatic("transaction");
        }
    }

    /// <summary>
    /// Unlike most calls here, this waits for a string from Java. It hands that same string to
    /// IapCallbacks.OnRestore before returning it.
    /// </summary>
    public string Restore() {
        Debug.LogFormat("IAP.Restore()");
        string res = "";
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            res = activityClass.CallStatic<string>("restore");
        }
        IapCallbacks.OnRestore(res);

        return res;
    }

    public void ClientConnect()
    {
        Debug.LogFormat("IAP.ClientConnect()");
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            activityClass.CallStatic("clientConnect");
        }
    }

    /// <summary>
    /// The returned string is read by OnProductsQueried as JSON with a "price" field; a null or
    /// empty result makes it skip the product.
    /// </summary>
    public string GetProduct(string productId)
    {
        Debug.LogFormat("IAP.GetProduct({0})", productId);
        string res = "";
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            res = activityClass.CallStatic<string>("getProduct", productId);
        }

        return res;
    }

    public void BuyProduct(string productId)
    {
        Debug.LogFormat("IAP.BuyProduct({0})", productId);
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            activityClass.CallStatic("buyProduct", productId);
        }
    }

    public void SetPlayerToken(string token)
    {
        Debug.LogFormat("IAP.SetPlayerToken()");
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            activityClass.CallStatic("setPlayerToken", token);
        }
    }

        public void SetUserId(string userId)
        {
            Debug.LogFormat("IAP.SetUserId({0})", userId);
            using (var activityClass = new AndroidJavaClass(ClassName))
            {
                activityClass.CallStatic("setUserId", userId);
            }
        }


    // ---------------------------------------------------
    #region IEventListener

    /// <summary>
    /// 查询恢复成功
    /// </summary>
    public void OnQueryRestoreComplete()
    {
        Debug.Log("IAP.OnQueryRestoreComplete()");
    	// The restore callback is a plain Action, so the notice carries no data; if no callback
    	// was set, only the log line runs.
    	if (this._queryRestoreCallback != null)
        {
            this._queryRestoreCallback();
        }
    }

    /// <summary>
    /// 查询商品成功
    /// </summary>
    public void OnQueryProductComplete()
    {
        Debug.Log("IAP.OnQueryProductComplete()");
    	if (this._queryProductCallback != null)
        {
            // Only complete is used here. Setup sets it to OnProductsQueried, so this notice is
            // what fills products.
            this._queryProductCallback.complete?.Invoke();
        }
    }

    /// <summary>
    /// 查询商品失败
    /// </summary>
    public void OnQueryProductFailure(string code)
    {
        Debug.LogFormat("IAP.OnQueryProductFailure() code:{0}", code);
        if (this._queryProductCallback != null)
        {
            // The failure code is passed on unchanged; nothing is retried here.
            this._queryProductCallback.failure?.Invoke(code);
        }
    }

    /// <summary>
    /// 查询商品成功
    /// </summary>
    public void OnQueryProductSuccess(string code)
    {
        Debug.LogFormat("IAP.OnQueryProductSuccess() code:{0}", code);
        if (this._queryProductCallback != null)
        {
            this._queryProductCallback.success?.Invoke(code);
        }
    }

    /// <summary>
    /// 购买成功
    /// </summary>
    public void OnBuyProductSuccess(string productId)
    {
        Debug.LogFormat("IAP.OnBuyProductSuccess() productId:{0}", productId);
        if (_buyProductCallback != null)
        {
            _buyProductCallback.success?.Invoke(productId);
        }
    }

    /// <summary>
    /// 购买失败
    /// </summary>
    public void OnBuyProductFailed(string productId)
    {
        Debug.LogFormat("IAP.OnBuyProductFailed() productId:{0}", productId);
        if (_buyProductCallback != null)
        {
            _buyProductCallback.failure?.Invoke(productId);
        }
    }

    /// <summary>
    /// 购买取消
    /// </summary>
    public void OnBuyProductCancel(string responseCode)
    {
        Debug.LogFormat("IAP.OnBuyProductCancel() responseCode:{0}", responseCode);
        if (_buyProductCallback != null)
        {
            // The response code is only logged because cancel takes no argument; in Setup, cancel
            // clears pending_Product just as failure does.
            _buyProductCallback.cancel?.Invoke();
        }
    }

    /// <summary>
    /// Only logs; no callback is raised for this notice.
    /// </summary>
    public void OnBuyProductProcess()
    {
        Debug.LogFormat("IAP.OnBuyProductProcess()");
    }

    /// <summary>
    /// 连接失败
    /// </summary>
    public void OnServiceDisconnected()
    {
        Debug.LogFormat("IAP.OnServiceDisconnected()");
    }
    #endregion

    /// <summary>
    /// 设置本工程对应的UnityGameObject
    /// 如果收到Android的通知会发送到此对象的
    /// </summary>
    /// <param name="gameObjectName">Game object name.</param>
    public void SetGameObject(string gameObjectName)
    {
        using (var activityClass = new AndroidJavaClass(ClassName))
        {
            activityClass.CallStatic("setGameObject", gameObjectName);
        }
    }

    /// <summary>
    /// A product row of the IAP table; id is the E.IAPItem value.
    /// </summary>
    [SQLite.Table("IAPTable")]
    public class ProductInfo
    {
        public int id;
    }

    /// <summary>
    /// A product the store listed for the game.
    /// </summary>
    public class ProductItem
    {
        public Product product;
        public string price;
    }

    /// <summary>
    /// Filled by OnProductsQueried in the order of IAPProductIDs. Products whose JSON came back
    /// null or empty are left out, and the list is rebuilt on each completed query.
    /// </summary>
    public List<ProductItem> products = new List<ProductItem>();

    /// <summary>
    /// Becomes true only at the end of OnProductsQueried; CheckSubscription queries again while it
    /// is false.
    /// </summary>
    public bool isInited;

    /// <summary>
    /// The product being bought; null while no purchase is under way.
    /// </summary>
    public ProductItem pending_Product;

    public List<IapCallbacks.IAPItem> freeProdtuctIdList = new List<IapCallbacks.IAPItem>();

    /// <summary>
    /// Sets the billing up for this player: the products of the store, then the purchase results to
    /// IapCallbacks.
    /// </summary>
    public void Setup()
    {
        // User id and init come before the product ids are added. Both callbacks are set before
        // QueryProduct so the completion notice finds OnProductsQueried already in place.
        SetUserId(APIConnecter.uid);
        Init();
        foreach (string productId in IAPProductInfo.IAPProductIDs)
            AddProduct(productId);
        SetQueryProductCallback(new EventCallback { complete = OnProductsQueried });
        // Success forwards the product id and leaves pending_Product as it is; failure and cancel
        // both clear pending_Product and call IapCallbacks.OnBuyFailed without the id.
        SetBuyProductCallback(new EventCallback
        {
            success = productId => IapCallbacks.OnBuySuccess(productId),
            failure = productId => { pending_Product = null; IapCallbacks.OnBuyFailed(); },
            cancel = () => { pending_Product = null; IapCallbacks.OnBuyFailed(); },
        });
        QueryProduct();
    }

    void OnProductsQueried()
    {
        // Clearing first lets a repeated query rebuild the list instead of appending duplicate
        // items.
        products.Clear();
        foreach (string productId in IAPProductInfo.IAPProductIDs)
        {
            string json = GetProduct(productId);
            if (string.IsNullOrEmpty(json))
                continue;
            // The price is kept as the string in the JSON field "price", so {"price":"0.99"} gives
            // "0.99". A missing field gives null. JSON that fails to parse throws, which ends the
            // loop before isInited is set.
            ProductItem item = new ProductItem { product = new Product(), price = (string)Newtonsoft.Json.Linq.JObject.Parse(json)["price"] };
            // Besides the price, the product id is the only data filled in for each item.
            item.product.definition.id = productId;
            products.Add(item);
        }
        isInited = true;
    }

    /// <summary>
    /// Asks the store for the products again while they are not known yet.
    /// </summary>
    public void CheckSubscription()
    {
        // Once a query has completed, this does nothing; until then, each call sends one more
        // QueryProduct.
        if (!isInited)
            QueryProduct();
    }
}
}
