// Unity sahnesinin ve oyuncusunun (player) işini yapar: sahneyi kurar, her satırdaki dokunmaları verir, kareleri çalıştırır.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

string yontem = args.Length > 0 ? args[0] : "JoystickInput";
// Any other method name prints the list and exits with code 1. With no argument, JoystickInput is
// used.
if (yontem != "JoystickInput" && yontem != "ArrowsInput" && yontem != "MoveToPosInput")
{
    Console.WriteLine("Giriş yöntemleri: JoystickInput, ArrowsInput, MoveToPosInput");
    return 1;
}

Screen.width = 800;
Screen.height = 480;
Host.grounds.Add((Vector3.zero, Vector3.up, 8)); // Zemin 8. layer'da
// Bit 8 (value 256) selects the ground's layer. Physics.Raycast skips any ground whose layer bit
// is missing from the mask.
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
// Obstacles start hidden, and EngelRespawn switches them on over time.
foreach (GameObject engel in engelListesi) engel.SetActive(false);

AudioSource muzik = new GameObject("Muzik", typeof(AudioSource), typeof(ArkaplanMuzik)).GetComponent<AudioSource>();
GameObject eventSystem = new GameObject("EventSystem", typeof(StandaloneInputModule), typeof(EventSystemDelay));
StandaloneInputModule modul = eventSystem.GetComponent<StandaloneInputModule>();
// The module starts off. EventSystemDelay switches it on after about a second and then removes
// itself, as its test checks.
modul.enabled = false;

// Giriş yöntemi, alanları atanana kadar kapalı duruyor
GameObject giris = new GameObject("Giris");
// On an active object, AddComponent sends Awake and OnEnable at once, before the image fields
// below are set.
giris.SetActive(false);
if (yontem == "JoystickInput")
{
    JoystickInput joystick = giris.AddComponent<JoystickInput>();
    joystick.joystickImage = Resim("Joystick").GetComponent<Image>();
    joystick.joystickAltImage = Resim("JoystickAlt").GetComponent<Image>();
}
else if (yontem == "ArrowsInput")
{
    ArrowsInput oklar = giris.AddComponent<ArrowsInput>();
    oklar.arrows = new GameObject("Oklar");
    oklar.left = Resim("Sol");
    oklar.right = Resim("Sag");
    oklar.down = Resim("Asagi");
    oklar.up = Resim("Yukari");
    oklar.normalColor = new Color(1f, 1f, 1f, 0.5f);
    oklar.pressedColor = new Color(1f, 1f, 1f, 1f);
}
else giris.AddComponent<MoveToPosInput>();
giris.SetActive(true);

RectTransform Resim(string ad) => new GameObject(ad, typeof(RectTransform), typeof(Image)).GetComponent<RectTransform>();

// Her satır bir kare: o karenin dokunmaları "x y" çiftleri olarak
string satir;
for (int kare = 1; (satir = Console.ReadLine()) != null; kare++)
{
    // Numbers are parsed with the current culture, so a bad token throws FormatException and ends
    // the run. An odd count drops the last number, and an empty line gives a frame without
    // touches.
    Host.Frame(satir.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray());
    Console.WriteLine($"{kare} giris ({IMobileInput.resultX:F2}, {IMobileInput.resultY:F2}) oyuncu {oyuncu.transform.position} top {top.transform.position} dusman {dusman.transform.position} sahip {kontrol.sonDokunan?.ToString() ?? "-"} boyut {kamera.GetComponent<Camera>().orthographicSize:F2} engel {engelListesi.Count(e => e.activeSelf)} modul {modul.enabled} muzik {muzik.isPlaying}");
}
return 0;
