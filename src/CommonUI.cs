/*
 * Shared UI helpers: a 0 to 100 view of a fill image, and a scene switch that shows Loading while
 * the next scene loads in the background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;


public class CommonUI : MonoBehaviour {
        
    public UnityEngine.UI.Image loadImage;    
    public GameObject Loading;
    public int Value
    {
        get
        {
            if (loadImage != null)
            {
                // The cast truncates, so a fillAmount of 0.456 reads as 45. Without loadImage, the
                // getter returns 0 and the setter does nothing.
                return (int)(loadImage.fillAmount * 100);
            }

            return 0;
        }
        set
        {
            if (loadImage != null)
            {
                loadImage.fillAmount = value / 100f;
            }
        }
    }
    protected void Start()
    {

    }
    System.Collections.IEnumerator LoadNextLevelAsync(string sceneName)
    {
        AsyncOperation op = SceneManager.LoadSceneAsync(sceneName);
        op.allowSceneActivation = false;    //阻止当切换完毕时，自动转换到跳转场景
        // While activation is held back, Unity stops progress at 0.9 once loading is done, so this
        // loop waits for 0.9 rather than 1.
        while (op.progress < 0.9f)
        {
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
        op.allowSceneActivation = true; //跳转到下一个场景
    }

    public void LoadNextScene(string sceneName)
    {
        Loading.SetActive(true);
        StartCoroutine(LoadNextLevelAsync(sceneName));
    }

    public void LoadingActive()
    {
        Loading.SetActive(true);
    }

    public void LoadingInactive()
    {
        Loading.SetActive(false);
    }
}
