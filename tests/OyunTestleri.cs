/*
 * Runs the game scripts frame by frame in the stub engine and checks movement, the ball pushes,
 * sounds, animator flags, the last toucher kept in OyunKontrol, obstacle spawning, camera framing
 * and the delayed event module. Timings rest on the stub: 0.02 s per frame, contacts when centres
 * come closer than 1 unit, deltaTime scaled by Time.timeScale, and seeded Random. Host, Time,
 * Screen and IMobileInput.result are static, so scene state is shared across tests and each test
 * class rebuilds the scene with Kur first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Sahne;

public class ArkaplanMuzikTest
{
    [Fact]
    public void IlkMuzikCalipKalirSonrakiYokOlur()
    {
        Kur();
        // The first music object is made, then the scene is rebuilt before the second one is made.
        GameObject ilk = new GameObject("Muzik", typeof(AudioSource), typeof(ArkaplanMuzik));
        Kur();
        GameObject ikinci = new GameObject("Muzik", typeof(AudioSource), typeof(ArkaplanMuzik));
        Kareler(1);
        // The first music object survived the second Kur and plays.
        Assert.True(ilk != null && ilk.GetComponent<AudioSource>().isPlaying);
        Assert.True(ikinci == null);
        // ikinci equals null because it was destroyed, yet the stub only flags it, so its
        // component list is still reachable and shows it never played.
        Assert.False(ikinci.GetComponent<AudioSource>().isPlaying);
    }
}

public class KarakterHareketTest
{
    /// <summary>
    /// Field initialisers run in order before the constructor body: Kur first, then the player is
    /// placed, so the player belongs to the new scene.
    /// </summary>
    OyunKontrol kontrol = Kur();
    GameObject oyuncu = Nesne("Player", new Vector3(0f, 0.5f, 0f), typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(KarakterHareket));

    public KarakterHareketTest()
    {
        oyuncu.GetComponent<KarakterHareket>().zeminLayer = 1 << 8;
        // Presetting Dusman means that a later Player value can only come from the player touching
        // the ball.
        kontrol.sonDokunan = TopSahibi.Dusman;
    }

    [Fact]
    public void YukariGiriseDonupIlerlerVeTopuItir()
    {
        // The player starts facing +x, so the input (0, 1) must turn it to face +z.
        oyuncu.transform.rotation = Quaternion.LookRotation(Vector3.right, Vector3.up);
        GameObject top = Nesne("Top", new Vector3(0f, 0.5f, 3f), typeof(Rigidbody));
        IMobileInput.result = new Vector2(0f, 1f);
        Kareler(20);
        // At 3 units per second, 19 of the 20 frames of 0.02 s move the player: 19 × 3 × 0.02 =
        // 1.14 along z.
        Assert.Equal(19 * 3f * 0.02f, oyuncu.transform.position.z, 4);
        Assert.Equal(0f, Vector3.Angle(oyuncu.transform.forward, Vector3.forward), 1);
        Assert.True(oyuncu.GetComponent<Animator>().GetBool("Hareket") && oyuncu.GetComponent<KarakterHareket>().InputVarMi());
        Kareler(20);
        // The ball at z = 3 is reached within the next 20 frames, once the centres are under 1
        // unit apart; the push leaves the ball moving at exactly 1 along z.
        Assert.Equal(1f, top.GetComponent<Rigidbody>().velocity.z, 4);
        AudioSource ses = oyuncu.GetComponent<AudioSource>();
        Assert.True(ses.isPlaying && ses.pitch != 1f);
        Assert.Equal(TopSahibi.Player, kontrol.sonDokunan);
    }

    [Fact]
    public void GirissizDurarArkadanDegenTopuItmez()
    {
        oyuncu.GetComponent<Animator>().SetBool("Hareket", true);
        // The ball sits 0.5 behind the player, so it is in contact from the first frame: the touch
        // is recorded, but the ball gets no push and no sound plays.
        GameObject top = Nesne("Top", new Vector3(0f, 0.5f, -0.5f), typeof(Rigidbody));
        Kareler(2);
        Assert.True(top.GetComponent<Rigidbody>().velocity == Vector3.zero);
        Assert.False(oyuncu.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(TopSahibi.Player, kontrol.sonDokunan);
        // The bool set to true at 830 is cleared once there is no input.
        Assert.False(oyuncu.GetComponent<Animator>().GetBool("Hareket") || oyuncu.GetComponent<KarakterHareket>().InputVarMi());
    }

    [Fact]
    public void EgimliZemindeEgimBoyuncaGider()
    {
        // A normal of (0, 0.8, -0.6) is perpendicular to the direction (0, 0.6, 0.8), so moving
        // along +z rises 0.6 for every 0.8 forward.
        Host.grounds[0] = (Vector3.zero, new Vector3(0f, 0.8f, -0.6f), 8); // z boyunca 0.75 eğimle yükselen zemin
        IMobileInput.result = new Vector2(0f, 1f);
        Kareler(10);
        Vector3 pozisyon = oyuncu.transform.position;
        // Height gained above the start height of 0.5, divided by the distance travelled along z.
        Assert.Equal(0.75f, (pozisyon.y - 0.5f) / pozisyon.z, 3);
    }
}

public class DusmanHareketTest
{
    OyunKontrol kontrol = Kur();
    GameObject top = Nesne("Top", new Vector3(0f, 0.5f, 0f), typeof(Rigidbody));
    /// <summary>
    /// The enemy starts 5 units along x from the ball at the origin.
    /// </summary>
    GameObject dusman = Nesne("Dusman", new Vector3(5f, 0.5f, 0f), typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(NavMeshAgent), typeof(DusmanHareket));

    public DusmanHareketTest()
    {
        dusman.GetComponent<DusmanHareket>().zeminLayer = 1 << 8;
        kontrol.sonDokunan = TopSahibi.Player;
    }

    [Fact]
    public void TopaYuruyupDeger()
    {
        Kareler(20);
        // The NavMeshAgent's default speed of 3.5 over 19 moving frames: 5 − 19 × 3.5 × 0.02 =
        // 3.67, heading toward −x.
        Assert.Equal(5f - 19 * 3.5f * 0.02f, dusman.transform.position.x, 3);
        Assert.Equal(0f, Vector3.Angle(dusman.transform.forward, -Vector3.right), 1);
        Assert.True(dusman.GetComponent<Animator>().GetBool("Hareket"));
        // Forty more frames bring the enemy into contact, which is recorded as an enemy touch, and
        // a slow contact plays no sound.
        Kareler(40);
        Assert.Equal(TopSahibi.Dusman, kontrol.sonDokunan);
        Assert.False(dusman.GetComponent<AudioSource>().isPlaying);
        Vector3 hiz = top.GetComponent<Rigidbody>().velocity;
        Assert.True(hiz.x == 0f && hiz.z != 0f); // Düşmanın sağına doğru sapma
    }

    /// <summary>
    /// The ball starts 0.5 from the enemy, so contact comes in the first frame with a relative
    /// speed equal to hiz: 10 plays the sound and 9.9 does not.
    /// </summary>
    [Theory]
    [InlineData(10f, true)]
    [InlineData(9.9f, false)]
    public void SertCarpmadaSesCalar(float hiz, bool calar)
    {
        top.transform.position = new Vector3(4.5f, 0.5f, 0f);
        top.GetComponent<Rigidbody>().velocity = new Vector3(hiz, 0f, 0f);
        Kareler(1);
        Assert.Equal(calar, dusman.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void AtilincaSonPozisyonunaDoner()
    {
        Kareler(5);
        // Moving the enemy 20 units up for a single frame must send it straight back to ground
        // height, facing level.
        dusman.transform.position += new Vector3(0f, 20f, 0f);
        Kareler(1);
        Assert.Equal(0.5f, dusman.transform.position.y, 4);
        Assert.Equal(0f, dusman.transform.forward.y, 4);
    }
}

public class EngelRespawnTest
{
    EngelRespawn engel;

    public EngelRespawnTest()
    {
        Kur();
        engel = new GameObject("Engeller", typeof(EngelRespawn)).GetComponent<EngelRespawn>();
        engel.pervane = new GameObject("Pervane");
        engel.supurgeler = new[] { new GameObject("Supurge"), new GameObject("Supurge"), new GameObject("Supurge") };
        // Every obstacle starts inactive, so whatever is active afterwards was spawned.
        Kapat();
    }

    void Kapat()
    {
        foreach (GameObject e in engel.supurgeler.Append(engel.pervane)) e.SetActive(false);
    }

    [Fact]
    public void MaksimumSureGecinceEngelAcilir()
    {
        // Enough 0.02 s frames to pass the longest respawn time, plus 2 to spare; for example, 3 s
        // would give 152 frames.
        Kareler((int)(engel.maksimumRespawnSuresi / 0.02f) + 2);
        Assert.Contains(engel.supurgeler.Append(engel.pervane), e => e.activeSelf);
    }

    [Fact]
    public void PervaneCooldownIcindeYalnizTumEngellerleAcilir()
    {
        // The fixed seed makes the stub Random, and so the spawn sequence, repeat on every run.
        Random.InitState(1);
        // With both limits at 1 s, a spawn comes about every 50 frames, so 30000 frames (600 s)
        // give roughly 600 tries.
        engel.minimumRespawnSuresi = engel.maksimumRespawnSuresi = 1f;
        engel.pervaneCooldown = 1000f; // İlk açılıştan sonra pervaneyi yalnız %3'lük tüm engeller durumu açabilir
        int acilma = 0;
        for (int i = 0; i < 30000; i++)
        {
            Kareler(1);
            // The first propeller spawn is only counted; every later one must come with all three
            // sweepers active, and Kapat clears the scene after each frame.
            if (engel.pervane.activeSelf && acilma++ > 0) Assert.True(engel.supurgeler.All(s => s.activeSelf));
            Kapat();
        }
        // A second propeller spawn shows that the all-obstacles case really happened.
        Assert.True(acilma > 1);
    }

    [Fact]
    public void AcikSupurgeAtlanipKapaliAcilir()
    {
        // The propeller and two sweepers are already on, so the spawn after 1 s (51 frames > 50)
        // has to pick the third sweeper.
        Random.InitState(5);
        engel.minimumRespawnSuresi = engel.maksimumRespawnSuresi = 1f;
        engel.pervane.SetActive(true);
        engel.supurgeler[0].SetActive(true);
        engel.supurgeler[1].SetActive(true);
        Kareler(51);
        Assert.True(engel.supurgeler[2].activeSelf);
    }
}

public class KameraHareketTest
{
    /// <summary>
    /// Places the player at the origin and the ball at topPozisyonu, adds KameraHareket to the
    /// MainCamera-tagged camera, and runs kare frames.
    /// </summary>
    Camera Kamera(Vector3 topPozisyonu, int kare)
    {
        Kur();
        Nesne("Player", new Vector3(0f, 0.5f, 0f));
        Nesne("Top", topPozisyonu);
        Camera kamera = Camera.main;
        kamera.gameObject.AddComponent<KameraHareket>();
        Kareler(kare);
        return kamera;
    }

    [Fact]
    public void OyuncuIleTopunOrtasindaKalipIkisiniGosterir()
    {
        Camera kamera = Kamera(new Vector3(20f, 0.5f, 0f), 1);
        // From the stub's default size of 5, a value of 5.2 means the first frame covers a tenth
        // of the gap to 7.
        Assert.Equal(5.2f, kamera.orthographicSize, 4); // Hedef boyut 20 / (800 / 480) * 0.5 + 1 = 7
        Kareler(100);
        Assert.Equal(7f, kamera.orthographicSize, 3);
        // A point 25 units ahead of the camera lands on (10, 0.5, 0), the midpoint of the player
        // at x = 0 and the ball at x = 20.
        Vector3 fark = kamera.transform.position + kamera.transform.forward * 25f - new Vector3(10f, 0.5f, 0f);
        Assert.True(fark.sqrMagnitude < 1e-6f);
    }

    [Fact]
    public void BoyutDorttenKuculmez()
    {
        // The ball at x = 1 would give 1 / (800 / 480) × 0.5 + 1 = 1.3, but the size stays at the
        // lower bound of 4.
        Assert.Equal(4f, Kamera(new Vector3(1f, 0.5f, 0f), 200).orthographicSize, 3);
    }

    [Fact]
    public void DikEkrandaYandakiTopuDaGosterir()
    {
        Camera kamera = Kamera(new Vector3(20f, 0.5f, 0f), 0);
        (Screen.width, Screen.height) = (480, 800);
        // The screen turns portrait before any frame runs, so the width-to-height ratio of 0.6 is
        // what sets the size from the start.
        Kareler(200);
        Assert.Equal(17.667f, kamera.orthographicSize, 3); // 20 / (480 / 800) * 0.5 + 1
    }
}

public class EventSystemDelayTest
{
    [Fact]
    public void BirSaniyeSonraModulAcilirBilesenGider()
    {
        Kur();
        GameObject eventSystem = new GameObject("EventSystem", typeof(StandaloneInputModule), typeof(EventSystemDelay));
        StandaloneInputModule modul = eventSystem.GetComponent<StandaloneInputModule>();
        modul.enabled = false;
        // Fifty frames are 1.00 s, and the module is still off, so more than that must pass.
        Kareler(50);
        Assert.False(modul.enabled);
        Assert.NotNull(eventSystem.GetComponent<EventSystemDelay>());
        // Two frames later the module is on, and the component is gone, because the stub removes
        // destroyed components at the end of the frame.
        Kareler(2);
        Assert.True(modul.enabled);
        Assert.Null(eventSystem.GetComponent<EventSystemDelay>());
    }
}
