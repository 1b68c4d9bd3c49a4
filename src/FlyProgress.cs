/*
 * Animates a coin that fades and grows in, pops aside, flies to targetPosition and then adds one
 * to the coin counter text. Flying starts an iTween value tween that drives Value. iTween then
 * calls OnFullFlying, OnPopComplete and OnMoveComplete in turn by name, so these method names must
 * match the strings passed to it. The object destroys itself at the end.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FlyProgress : MonoBehaviour
{
    private Image foregroundImage;
    public Vector3 targetPosition;
    public Transform[] path;
    public int popType;
    /// <summary>
    /// A value from 0 to 100 sets alpha to value/100 and scale to 1 + value/200, so 100 gives full
    /// opacity at 1.5 times size. The getter reads alpha back.
    /// </summary>
    public int Value
    {
        get
        {
            if (foregroundImage != null)
            {
                return (int)(foregroundImage.color.a * 100);
            }

            return 0;
        }
        set
        {
            if (foregroundImage != null)
            {
                Color color = foregroundImage.color;
                float scale = 1f + value / 200f;
                foregroundImage.rectTransform.localScale = new Vector3(scale, scale, scale);
                foregroundImage.color = new Color(color.r, color.g, color.b, ((float)value / 100));
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        foregroundImage = gameObject.GetComponent<Image>();
        Value = 0;
    }
    /// <summary>
    /// In this class, path is only drawn as an editor gizmo; the flight itself uses targetPosition.
    /// </summary>
    void OnDrawGizmos()
    {
        iTween.DrawPath(path);
    }
    public void Flying()
    {
        Hashtable args = new Hashtable();
        int startVal = Value;

        int toVal = 100;
        args.Add("from", startVal);
        args.Add("to", toVal);
        args.Add("time", Random.Range(0.4f, 0.6f));
        args.Add("onupdate", "TweenedSomeValue");
        args.Add("onComplete", "OnFullFlying");
        args.Add("onCompleteTarget", gameObject);

        iTween.ValueTo(gameObject, args);
    }

    public void TweenedSomeValue(int val)
    {
        Value = val;
    }

    public void OnFullFlying()
    {
        float width = 0.1f;
        float x1 = Random.Range(-0.5f * width, 0.5f * width);
        float y1 = Random.Range(-0.5f * width, 0.5f * width);
        Vector3 tmpPos = gameObject.transform.position;
        // The pop target lies within 0.05 of the current x, and 0.3 above the current y for each
        // popType step, plus up to 0.05 of jitter.
        Vector3 nextPos = new Vector3(tmpPos.x + x1, tmpPos.y + width * 3 * popType + y1, tmpPos.z);
        iTween.MoveTo(gameObject, iTween.Hash("position", nextPos, "time", 0.5f,
            "easetype", iTween.EaseType.easeOutBack, "onComplete", "OnPopComplete", "onCompleteTarget", gameObject));


    }

    public void OnPopComplete()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", targetPosition, "time", 0.5f,
            "easetype", iTween.EaseType.easeInOutQuart, "onComplete", "OnMoveComplete", "onCompleteTarget", gameObject));

    }

    public void OnMoveComplete()
    {
        int num = 0;
        // If the text is not an integer, TryParse leaves num at 0 and the counter becomes 1.
        int.TryParse(GameGlobal.GetInstance().coinNumText.text, out num);
        GameGlobal.GetInstance().coinNumText.text = (num + 1).ToString();
        GameUIController.instance.PlayGoldParticle();

        Value = 0;
        Destroy(gameObject);
    }
}
