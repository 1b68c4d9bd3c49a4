/*
 * Cross-fades the two background sprites to a new random pair. SetChangeBg clones Bg1 and Bg2,
 * gives the clones the new sprites at zero alpha and moves them under mode. Update then raises the
 * clones' alpha each frame. Once they are opaque, it copies the sprites onto Bg1 and Bg2 and
 * destroys the clones. The sprites come from ResourcesManager's BackgroundSprites, which is
 * fetched in Awake.
 */
using UnityEngine;
using UnityEngine.Events;

public class ChangeGameBg : UnityEngine.MonoBehaviour
{
    public static ChangeGameBg instance;
    private ResourcesManager rmanager;
    private bool ChangeBg;
    public Transform mode;
    public GameObject Bg1;
    public GameObject Bg2;
    private GameObject TargetBg1;
    private GameObject TargetBg2;
    private int Img1;
    private int Img2;
    private int ChangeCount;

    void Awake()
    {
        instance = this;
        rmanager = ResourcesManager.GetInstance();
    }
    void Start()
    {
        ChangeCount = 0;
        ChangeBg = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(ChangeBg)
        {
            // Alpha rises by 3/255 each frame, so a fade takes 85 frames and how long it lasts
            // depends on the frame rate.
            ChangeCount += 3;
            TargetBg1.GetComponent<UnityEngine.SpriteRenderer>().color = new UnityEngine.Color(1f,1f,1f,ChangeCount / 255f);
            TargetBg2.GetComponent<UnityEngine.SpriteRenderer>().color = new UnityEngine.Color(1f,1f,1f,ChangeCount / 255f);
            if(ChangeCount >= 255)
            {
                ChangeCount = 255;
                TargetBg1.GetComponent<UnityEngine.SpriteRenderer>().color = new UnityEngine.Color(1f,1f,1f,ChangeCount / 255f);
                TargetBg2.GetComponent<UnityEngine.SpriteRenderer>().color = new UnityEngine.Color(1f,1f,1f,ChangeCount / 255f);
                // Copying the new sprites onto the originals lets the clones be destroyed while
                // the new pair stays on screen.
                Bg1.GetComponent<UnityEngine.SpriteRenderer>().sprite = rmanager.BackgroundSprites[Img1];
                Bg2.GetComponent<UnityEngine.SpriteRenderer>().sprite = rmanager.BackgroundSprites[Img2];
                Destroy(TargetBg1);
                Destroy(TargetBg2);
                ChangeCount = 0;
                ChangeBg = false;
            }
        }
    }
public void SetChangeBg()
    {
        Img1 = Random.Range(0,rmanager.BackgroundSprites.Length);
        // Needs at least two sprites. With only one, Img2 always equals Img1 and this loop never
        // ends.
        do{
            Img2=Random.Range(0,rmanager.BackgroundSprites.Length);
        }while(Img1 == Img2);
        // Cloned as children so they start at the originals' placement. SetParent below keeps
        // their world position by default.
        TargetBg1 = Instantiate(Bg1,Bg1.transform);
        TargetBg2 = Instantiate(Bg2,Bg2.transform);
        TargetBg1.GetComponent<UnityEngine.SpriteRenderer>().sprite = rmanager.BackgroundSprites[Img1];
        TargetBg2.GetComponent<UnityEngine.SpriteRenderer>().sprite = rmanager.BackgroundSprites[Img2];
        TargetBg1.GetComponent<UnityEngine.SpriteRenderer>().color = new UnityEngine.Color(1f,1f,1f,0f); 
        TargetBg2.GetComponent<UnityEngine.SpriteRenderer>().color = new UnityEngine.Color(1f,1f,1f,0f);
        TargetBg1.transform.SetParent(mode);
        TargetBg2.transform.SetParent(mode);  
        ChangeCount = 0; 
        ChangeBg = true;
    }
}
