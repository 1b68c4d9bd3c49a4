/*
 * Hides its own game object whenever BtnMain is called, for example from a UI button.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdRemoveControler : MonoBehaviour
{
    int clickTimes;
    // Use this for initialization
    void Start()
    {
    }
    public void BtnMain()
    {
        gameObject.SetActive(false);
    }
}
