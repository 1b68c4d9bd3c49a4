// Stand-in for Unity IAP's IAPButton: answers a purchase on the next frame, failed unless a test has paid.
using UnityEngine.Events;

namespace UnityEngine.Purchasing
{
    public class IAPButton : MonoBehaviour
    {
        internal static bool paid;
        public string productId;
        public UnityEvent onPurchaseComplete = new UnityEvent();
        public UnityEvent onPurchaseFailed = new UnityEvent();

        public void PurchaseProduct()
        {
            Engine.NextFrame(() =>
            {
                Debug.Log((paid ? "Purchase complete: " : "Purchase failed: ") + productId);
                (paid ? onPurchaseComplete : onPurchaseFailed).Invoke();
            });
        }
    }
}
