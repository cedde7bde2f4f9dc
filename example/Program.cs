// Unity sahnesinin ve oyuncusunun (player) işini yapar: sahneyi kurar, her satırdaki dokunmaları verir, kareleri çalıştırır.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

string yontem = args.Length > 0 ? args[0] : "JoystickInput";
if (yontem != "JoystickInput" && yontem != "ArrowsInput" && yontem != "MoveToPosInput")
{
    Console.WriteLine("Giriş yöntemleri: JoystickInput, ArrowsInput, MoveToPosInput");
    return 1;
}

Screen.width = 800;
Screen.height = 480;
Host.grounds.Add((Vector3.zero, Vector3.up, 8)); // Zemin 8. layer'da
LayerMask zeminLayer = 1 << 8;

GameObject kamera = new GameObject("Kamera", typeof(Camera), typeof(KameraHareket));
kamera.tag = "MainCamera";
kamera.transform.rotation = Quaternion.LookRotation(new Vector3(0f, -1f, 1f), Vector3.up);
OyunKontrol kontrol = new GameObject("OyunKontrol", typeof(OyunKontrol)).GetComponent<OyunKontrol>();

GameObject top = new GameObject("Top", typeof(Rigidbody));
top.tag = "Top";
top.transform.position = new Vector3(0f, 0.5f, 3f);
GameObject oyuncu = new GameObject("Oyuncu", typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(KarakterHareket));
oyuncu.tag = "Player";
oyuncu.transform.position = new Vector3(0f, 0.5f, 0f);
oyuncu.GetComponent<KarakterHareket>().zeminLayer = zeminLayer;
GameObject dusman = new GameObject("Dusman", typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(NavMeshAgent), typeof(DusmanHareket));
dusman.transform.position = new Vector3(8f, 0.5f, 6f);
dusman.GetComponent<DusmanHareket>().zeminLayer = zeminLayer;

EngelRespawn engeller = new GameObject("Engeller", typeof(EngelRespawn)).GetComponent<EngelRespawn>();
engeller.pervane = new GameObject("Pervane");
engeller.supurgeler = new[] { new GameObject("Supurge1"), new GameObject("Supurge2"), new GameObject("Supurge3") };
GameObject[] engelListesi = engeller.supurgeler.Append(engeller.pervane).ToArray();
foreach (GameObject engel in engelListesi) engel.SetActive(false);

AudioSource muzik = new GameObject("Muzik", typeof(AudioSource), typeof(ArkaplanMuzik)).GetComponent<AudioSource>();
GameObject eventSystem = new GameObject("EventSystem", typeof(StandaloneInputModule), typeof(EventSystemDelay));
StandaloneInputModule modul = eventSystem.GetComponent<StandaloneInputModule>();
modul.enabled = false;

// Giriş yöntemi, alanları atanana kadar kapalı duruyor
GameObject giris = new GameObject("Giris");
giris.SetActive(false);
Color normalRenk = new Color(1f, 1f, 1f, 0.5f);
Color basiliRenk = new Color(1f, 1f, 1f, 1f);
if (yontem == "JoystickInput")
{
    JoystickInput joystick = giris.AddComponent<JoystickInput>();
    joystick.joystickImage = new GameObject("Joystick", typeof(RectTransform), typeof(Image)).GetComponent<Image>();
    joystick.joystickAltImage = new GameObject("JoystickAlt", typeof(RectTransform), typeof(Image)).GetComponent<Image>();
}
else if (yontem == "ArrowsInput")
{
    ArrowsInput oklar = giris.AddComponent<ArrowsInput>();
    oklar.arrows = new GameObject("Oklar");
    oklar.left = new GameObject("Sol", typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>();
    oklar.right = new GameObject("Sag", typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>();
    oklar.down = new GameObject("Asagi", typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>();
    oklar.up = new GameObject("Yukari", typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>();
    oklar.normalColor = normalRenk;
    oklar.pressedColor = basiliRenk;
}
else giris.AddComponent<MoveToPosInput>();
giris.SetActive(true);

// Her satır bir kare: "x y" çiftleri, sırayla parmak 0, 1, ...
string satir;
for (int kare = 1; (satir = Console.ReadLine()) != null; kare++)
{
    float[] sayilar = satir.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray();
    int oncekiParmaklar = Host.touches.Count;
    Host.touches.Clear();
    for (int i = 0; i + 1 < sayilar.Length; i += 2)
    {
        Host.touches.Add(new Touch { fingerId = i / 2, position = new Vector2(sayilar[i], sayilar[i + 1]), phase = i / 2 < oncekiParmaklar ? TouchPhase.Moved : TouchPhase.Began });
    }
    Host.Frame();
    Console.WriteLine($"{kare} giris ({IMobileInput.resultX:F2}, {IMobileInput.resultY:F2}) oyuncu {oyuncu.transform.position} top {top.transform.position} dusman {dusman.transform.position} sahip {kontrol.sonDokunan?.ToString() ?? "-"} boyut {kamera.GetComponent<Camera>().orthographicSize:F2} engel {engelListesi.Count(e => e.activeSelf)} modul {modul.enabled} muzik {muzik.isPlaying}");
}
return 0;
