/*
 * Handles the result of an ad-removal purchase. Each handler shows a success or failure message in
 * popUp, hides Loading and shows the popup's parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyCallBack : MonoBehaviour {
    public Text popUp;
    public GameObject Loading;
    public static BuyCallBack instance { get; private set; }
    void Start () {
        if (AdsManager.instance().ad_removed)
        {
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void remove_ads_success()
    {
        // disable ads after success purchase
        AdsManager.instance().removeADBanner();
        AdsManager.instance().saveAdRemove();
        GameUIController.instance.RemoveAdsSuccess();
        // An isEnglish value above 0 picks English text, and any other value picks Chinese.
        if (GameGlobal.GetInstance().isEnglish > 0) {
            popUp.text = "Success!";
        } else {
            popUp.text = "成功！";
        }
        
        Loading.SetActive(false);
        popUp.transform.parent.gameObject.SetActive(true);    //just a simple pop up msg
    }

    public void remove_ads_fail()
    {
        if (GameGlobal.GetInstance().isEnglish > 0) {
            popUp.text = "Fail!";
        } else {
            popUp.text = "失败！";
        }
        
        Loading.SetActive(false);
        popUp.transform.parent.gameObject.SetActive(true);    //just a simple pop up msg
    }
}
