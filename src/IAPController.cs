/*
 * Sends a click on the attached Button to the purchase manager with the productId set in the
 * Inspector, and logs the results of that manager's success and failure events. Start must run
 * first, or no click is forwarded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IAPController : MonoBehaviour
{

    private Button componentButton;
    public  string productId;
    // Use this for initialization
    void Start()
    {
        componentButton = GetComponent<Button>();
        componentButton.onClick.AddListener(() => { Purchase(productId); });
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Purchase(string name)
    {
        Debug.Log(name);
        SIS.IAPManager.PurchaseProduct(name);
    }
    void OnEnable()
    {

        SIS.IAPManager.purchaseSucceededEvent += PurchaseSuccess;
        SIS.IAPManager.purchaseFailedEvent += PurchaseFailed;
    }
    public void PurchaseFailed(string error)
    {
        print("ads hasn't removed");
    }
    public void PurchaseSuccess(string id)
    {
        // Any id that contains no_ads counts, not only an exact match.
        if (id.Contains("no_ads"))
        {
            print("ads removed");
        }
    }

    

}
