using UnityEngine;
using UnityEngine.UI;

public class JoystickInput : IMobileInput
{
    
    private Vector2 dokunulanNokta; // Alt joystickin ortası
    private int parmakID = -1; // Touch id'si
    private float yaricap; // 2 joystick merkezi arasındaki uzaklıkların yarıçapa bölünmeden önceki değerleri ekranın yüksekliğine bağımlı olacak şekilde kullanılıyor
    private float yaricapSqr;
    private float _1BoluYaricap;
    public Image joystickImage;
    public Image joystickAltImage;
    private RectTransform joystickTR;
    private RectTransform joystickAltTR;
    
    void Start()
    {
        joystickTR = joystickImage.GetComponent<RectTransform>();
        joystickAltTR = joystickAltImage.GetComponent<RectTransform>();
        // Sizes scale with screen height. At 1080 the radius is about 71.3, the knob about 132.8
        // and the base about 177.1.
        yaricap = Screen.height * 0.066f; // Farklı ekran değerlerinde bile joystickler aynı konumlarda olacaktır
        float joyStickBoyut = Screen.height * 0.082f;
        yaricapSqr = yaricap*yaricap;
        _1BoluYaricap = 1f / yaricap;
        float joymodSize = joyStickBoyut * 1.5f;
        joystickTR.sizeDelta = new Vector2(joymodSize, joymodSize);
        joystickAltTR.sizeDelta = new Vector2(joyStickBoyut * 2f, joyStickBoyut * 2f);
    }

    void OnEnable()
    {
        joystickImage.gameObject.SetActive(true);
        joystickAltImage.gameObject.SetActive(true);
        result = Vector2.zero;
    }

    void OnDisable()
    {
        joystickImage.gameObject.SetActive(false);
        joystickAltImage.gameObject.SetActive(false);
    }

    void Update()
    {
        bool dokunmaOldu = false;
        // While timeScale is 0 no touch counts. The block below then releases the finger and
        // zeroes the input.
        if (Time.timeScale > 0f)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch dokunma = Input.GetTouch(i);
                // Only a touch in its Began phase can claim the stick. A finger already resting on
                // the screen is ignored.
                if (parmakID == -1) // Eğer joystick aktif değilse joystick şu an dokunulan yerden aktif oluyor
                {
                    if (dokunma.phase == TouchPhase.Began)
                    {
                        dokunmaOldu = true;
                        parmakID = dokunma.fingerId;
                        dokunulanNokta = dokunma.position;
                        // The base jumps to where the touch began and stays there until release.
                        joystickAltTR.position = dokunulanNokta;
                    }
                }
                else if (parmakID == dokunma.fingerId) // Joystickin aktif olduğu parmak pozisyonunu aldığı sayı idsi o parmağın paket numarası ile uyuşuyorsa değerleri günceller
                {
                    dokunmaOldu = true;
                    Vector2 dokunmaYeri = dokunma.position;
                    Vector2 cikarim = dokunmaYeri - dokunulanNokta;
                    // The offset is clamped to the radius, so the result never exceeds length 1.
                    // With radius 71.3, an offset of (142.6, 0) gives (1, 0).
                    if (cikarim.sqrMagnitude > yaricapSqr) cikarim = cikarim.normalized * yaricap;
                    joystickTR.position = dokunulanNokta + cikarim;
                    result = cikarim * _1BoluYaricap; // Eğer joystick aktif olduğu yere kadarsa inputu veriyor
                }
            }
        }
        Color renk = joystickImage.color;
        if (!dokunmaOldu) // Eğer dokunulmadıysa joystick inputu sıfırlanıyor ve joystickin opaklığı azalıyor
        {
            // If the claimed finger is not found among the touches, the stick is released. It
            // fades at 5 per second, so fully in 0.2 s.
            parmakID = -1;
            resultX = resultY = 0f;
            renk.a -= Time.deltaTime * 5f;
            if (renk.a < 0f) renk.a = 0f;
        }
        else // Eğer dokunduysa joysticin opaklığı artıyor, tam opak olduktan sonra joystick artık opaklaşmadan aktif kalıyor
        {
            renk.a += Time.deltaTime * 5f;
            if (renk.a > 1f) renk.a = 1f;
        }
        joystickImage.color = renk;
        joystickAltImage.color = renk;
    }
}
