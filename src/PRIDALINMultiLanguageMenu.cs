/*
 * A language menu that survives scene loads, sits far from the scene, is laid out once for
 * landscape or portrait in Start and is then hidden. Show opens it only while the promotion
 * instance reports its input as disabled, hands interaction to this menu's camera and turns InputX
 * off. ProcessInput reacts to the name of a touched transform. Close waits 1.2 seconds, hides the
 * menu, restores its layout and gives input back.
 */
using UnityEngine;
using System.Collections;

public class PRIDALINMultiLanguageMenu : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so Show and ProcessInput can be reached through it only after Start has
    /// run.
    /// </summary>
    public static PRIDALINMultiLanguageMenu Instance;
    public Transform[] LanguageBtns;
    Transform[] LanguageBtnsSortedByEnum;

    public GameObject LandscapeClose, PortraitClose;

    Transform Content;

    Transform BlackBG;

    Transform Frame;

    /// <summary>
    /// An x of -999 marks the rest layout as not yet captured; ActualShow records it the first time
    /// the menu opens.
    /// </summary>
    Vector3 BlackBGIdealPos = new Vector3(-999, 0, 0);
    Vector3 ContentIdealScale = new Vector3(-999, 0, 0);

    Camera ThisCamera;

    private void Start()
    {
        DontDestroyOnLoad(gameObject);
        transform.position = new Vector3(-232323, 345343, -24242);
        Instance = this;
        ThisCamera = transform.FindChild("MultiLanguageMenuCamera").camera;


        BlackBG = transform.FindChild("BG");
        Content = transform.FindChild("Content");
        Frame = Content.FindChild("Btns").FindChild("_Frame");
        #region Moving Language -> Enum
        // Fixed size of 50, so LanguageBtns can hold at most 50 entries.
        LanguageBtnsSortedByEnum = new Transform[50];
        // A button's place in LanguageBtns is its language's ID.
        for (int c = 0; c < LanguageBtns.Length; c++)
            LanguageBtnsSortedByEnum[c] = LanguageBtns[c];
        #endregion

        bool IsLandscape = false;
        // Equal width and height counts as portrait.
        if (Screen.width > Screen.height)
            IsLandscape = true;

        #region Fit Located Stuff
        if(IsLandscape)
        {
            Content.eulerAngles = new Vector3(0, 0, -90);
            Frame.eulerAngles = Vector3.zero;
        }
        
        LandscapeClose.SetActive(IsLandscape);
        PortraitClose.SetActive(!IsLandscape);

        for (int c = 0; c < LanguageBtns.Length; c++)
        {
            if(IsLandscape)
                LanguageBtns[c].eulerAngles = Vector3.zero;
        }
        #endregion

        #region Marking Btn
        for (int c = 0; c < LanguageBtnsSortedByEnum.Length; c++)
        {
            if (LanguageBtnsSortedByEnum[c])
            {
                // A button named Language_L_X in slot 3 becomes Language_L_X$3, and ProcessInput
                // later splits on '$' to read the 3 back.
                LanguageBtnsSortedByEnum[c].name = LanguageBtnsSortedByEnum[c].name + "$" + c;
            }
        }
        #endregion

        
        // Hidden right after setup; ActualShow reactivates it.
        gameObject.SetActive(false);
    }

    public void Show()
    {
        if (PRIDALINPromotionV2.Instance.IsPromotionalInputDisabled)
        {
            PRIDALINPromotionV2.Instance.EnablePromotionalInteraction(ThisCamera);
            InputX.Enabled = false;

            ActualShow();

        }
    }
    void ActualShow()
    {
        if (BlackBGIdealPos.x == -999)
        {
            BlackBGIdealPos = BlackBG.localPosition;
            ContentIdealScale = Content.localScale;
        }

        Vector3 TargetPos = BlackBGIdealPos;
        Vector3 TargetScale = ContentIdealScale;

        // Starts 20 units below its rest position and at zero scale, so the coroutine can animate
        // up from there.
        BlackBG.localPosition = TargetPos - (Vector3.up * 20);
        Content.localScale = Vector3.zero;

        gameObject.SetActive(true);
        StartCoroutine(ShowActual(TargetPos, TargetScale));

        Invoke("SetLanguage", 1f);
    }
    IEnumerator ShowActual(Vector3 TargetPos, Vector3 TargetScale)
    {
        // Rises and grows to its rest layout over 0.5 s.
        for (float t = 0; t < 1; t += Time.deltaTime / 0.5f)
        {
            // At 30 fps, t grows by about 0.067 per frame, so the loop runs about 15 frames; at t
            // = 0.5 the backdrop sits 10 units low and the content is at half size.
            BlackBG.localPosition = TargetPos - (Vector3.up * 20 * (1 - t));
            Content.localScale = TargetScale * t;
            yield return null;
        }
        // Snaps to the exact targets, because t stops at a value near 1 rather than exactly 1.
        BlackBG.localPosition = TargetPos;
        Content.localScale = TargetScale;
    }

    public void ProcessInput(Transform _transform)
    {
        string _Name = _transform.name;
        if (_Name.Contains("Language_L_"))
        {
            // Relies on the "$index" suffix added in Start.
            int _ID = int.Parse( _Name.Split('$')[1]);
        }
        else if(_Name.CompareTo("Language_CloseBtn") == 0)
        {
            Close();
        }

    }
    void Close()
    {
        
        StartCoroutine(CloseActual());
    }
    IEnumerator CloseActual()
    {
        Vector3 TargetOldPos = BlackBG.localPosition;
        Vector3 ContentOldScale = Content.localScale;

        gameObject.SetActive(true);


        yield return new WaitForSeconds(1.2f);

        gameObject.SetActive(false);
        BlackBG.localPosition = BlackBGIdealPos;
        Content.localScale = ContentIdealScale;

        // Gives input back to the promotion layer and re-enables InputX, reversing what Show did.
        PRIDALINPromotionV2.Instance.DisablePromotionInteraction();
        InputX.Enabled = true;
        
    }

}
