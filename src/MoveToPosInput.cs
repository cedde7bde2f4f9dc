using UnityEngine;

public class MoveToPosInput : IMobileInput
{
    private Transform player;
    private Camera cam;
    int parmakID = -1;

    void Awake()
    {
        player = GameObject.FindWithTag("Player").transform;
        cam = Camera.main;
    }

    void OnEnable()
    {
        result = Vector2.zero;
    }

    void Update()
    {
        bool dokunmaOldu = false;
        if (Time.timeScale > 0f) // Input yalnızca time scale 0'dan büyükken işleniyor
        {
            for (int i = 0; i < Input.touchCount; i++) // Kaç parmağın ekranda olduğuna bakıyor
            {
                Touch dokunma = Input.GetTouch(i); // Touch id'lerine göre id'si olan parmağın dokunma anını kontrol ediyor
                // Only a touch in its Began phase can claim control. The claimed finger is
                // followed until it leaves.
                if (parmakID == -1)
                {
                    if (dokunma.phase == TouchPhase.Began) // Eğer dokunulduysa inputtan sayı idsi veriyor
                    {
                        dokunmaOldu = true;
                        parmakID = dokunma.fingerId;
                    }
                }
                else if (parmakID == dokunma.fingerId)
                {
                    dokunmaOldu = true;
                    // This is the vector from the player's screen position to the finger. Only its
                    // direction is used, so the speed is always full.
                    Vector2 inputVektor = dokunma.position - (Vector2)cam.WorldToScreenPoint(player.position);
                    // A touch exactly on the player keeps the previous direction.
                    if (inputVektor != Vector2.zero) result = inputVektor.normalized; // Normalize ediliyor
                    
                }
            }
            // The reset runs only while timeScale is above 0. During a pause the last direction is
            // kept.
            if (!dokunmaOldu) // Eğer hiçbir dokunma yoksa input sıfırlanıyor
            {
                parmakID = -1;
                resultX = resultY = 0f;
            }
        }
    }
}
