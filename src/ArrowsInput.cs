/*
 * Turns touches on four on-screen arrow buttons into the shared resultX and resultY movement
 * values held by IMobileInput. Start sizes the buttons from screen height, puts left and right in
 * the bottom-right corner and down and up in the bottom-left, and caches a screen-space hit rect
 * for each. Every Update clears both axes, tests each touch against those rects, tints the pressed
 * buttons and scales a diagonal so its length stays 1. Enabling shows the arrows object and clears
 * the shared result; disabling hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowsInput : IMobileInput
{
    public RectTransform left;
    public RectTransform right;
    public RectTransform down;
    public RectTransform up;
    public GameObject arrows;
    Rect leftRect;
    Rect rightRect;
    Rect downRect;
    Rect upRect;
    public Color normalColor;
    public Color pressedColor;
    Image leftImg;
    Image rightImg;
    Image downImg;
    Image upImg;
    bool leftDown;
    bool rightDown;
    bool downDown;
    bool upDown;

    float hor;
    float vert;
    float kok2;

    void Start()
	{
        leftImg = left.GetComponent<Image>();
        rightImg = right.GetComponent<Image>();
        downImg = down.GetComponent<Image>();
        upImg = up.GetComponent<Image>();
        
        int ekranGenisligi = Screen.width;
        int ekranYuksekligi = Screen.height;
        // Buttons are squares of 20% of screen height, so they keep their proportions on any
        // resolution.
        float butonBoyutu = ekranYuksekligi * 0.2f;
        float butonYarim = butonBoyutu * 0.5f;
        float parmakOfset = ekranGenisligi * 0.05f; // Ok tuşlarına parmakların dokunma payı
        float termOfset = ekranYuksekligi * 0.05f; // Ok tuşlarının ekrandan ne kadar içeride olacağı
        Vector2 oklarBoyutu = new Vector2(butonBoyutu, butonBoyutu);
        left.sizeDelta = oklarBoyutu;
        right.sizeDelta = oklarBoyutu;
        down.sizeDelta = oklarBoyutu;
        up.sizeDelta = oklarBoyutu;
        // Worked example for 1920x1080: size 216, half 108, finger margin 96, bottom margin 54, so
        // right is centred at (1716, 162), left at (1500, 162), down at (204, 162) and up at (204,
        // 378).
        left.position = new Vector2(ekranGenisligi - parmakOfset - butonYarim - butonBoyutu, termOfset + butonYarim);
        right.position = new Vector2(ekranGenisligi - parmakOfset - butonYarim, termOfset + butonYarim);
        down.position = new Vector2(parmakOfset + butonYarim, termOfset + butonYarim);
        up.position = new Vector2(parmakOfset + butonYarim, termOfset + butonYarim + butonBoyutu);
        // Hit rects are squares centred on the positions just set; touches are tested against
        // these cached rects, not the RectTransforms, so moving a button later would not move its
        // hit area.
        leftRect = new Rect(left.position.x - butonYarim, left.position.y - butonYarim, butonBoyutu, butonBoyutu);
        rightRect = new Rect(right.position.x - butonYarim, leftRect.y, butonBoyutu, butonBoyutu);
        downRect = new Rect(down.position.x - butonYarim, down.position.y - butonYarim, butonBoyutu, butonBoyutu);
        upRect = new Rect(up.position.x - butonYarim, downRect.y + butonBoyutu, butonBoyutu, butonBoyutu);

        // 1/√2 ≈ 0.7071, used to shorten diagonal input to unit length.
        kok2 = 1f / Mathf.Sqrt(2f);
    }

    void Update()
    {
        // Cleared every frame, so an axis stays at zero unless some touch is on an arrow this
        // frame.
        hor = 0f;
        vert = 0f;
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Vector2 dokunmaYeri = Input.GetTouch(i).position;
                // Left is tested before right, so one touch counts for only one side; with several
                // touches, a later touch that hits an arrow overwrites the value set by an earlier
                // one.
                if (leftRect.Contains(dokunmaYeri)) hor = -1f; // İnput okları
                else if (rightRect.Contains(dokunmaYeri)) hor = 1f;
                if (downRect.Contains(dokunmaYeri)) vert = -1f;
                else if (upRect.Contains(dokunmaYeri)) vert = 1f;
            }
            if (hor == -1f) // İnput okları çizgisel oldukları sürece rengi değişiyor
            {
                leftImg.color = pressedColor;
                rightImg.color = normalColor;
            }
            else if (hor == 1f)
            {
                leftImg.color = normalColor;
                rightImg.color = pressedColor;
            }
            else
            {
                leftImg.color = normalColor;
                rightImg.color = normalColor;
            }
            if (vert == -1f)
            {
                downImg.color = pressedColor;
                upImg.color = normalColor;
            }
            else if (vert == 1f)
            {
                downImg.color = normalColor;
                upImg.color = pressedColor;
            }
            else
            {
                downImg.color = normalColor;
                upImg.color = normalColor;
            }
        }
        else
        {
            leftImg.color = normalColor;
            rightImg.color = normalColor;
            downImg.color = normalColor;
            upImg.color = normalColor;
        }
        // Example: right and up held gives hor 1, vert 1, stored as 0.7071 each, a vector of
        // length 1 instead of √2.
        if (hor != 0f && vert != 0f)
        {
            resultX = hor * kok2;
            resultY = vert * kok2;
        }
        else
        {
            resultX = hor;
            resultY = vert;
        }
    }

    void OnEnable()
    {
        arrows.SetActive(true);
        // Clears the shared values so a direction left over from another input scheme is not
        // carried into this one.
        result = Vector2.zero;
    }
    void OnDisable()
    {
        arrows.SetActive(false);
    }
}
