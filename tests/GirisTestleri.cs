/*
 * Drives the three touch input components with frames from Host.Frame and checks the shared static
 * direction IMobileInput.resultX and resultY, along with what each component shows on screen. Each
 * constructor builds its component on an inactive object, fills its fields, and only then
 * activates it, so Awake and OnEnable see those fields. IMobileInput.result is set to (1, 1)
 * before activation, so a zero read afterwards shows that activating resets it. Touches are screen
 * pixels on the 800x480 screen, and Time.timeScale is static, so the tests that set it to 0 put it
 * back to 1 before asserting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Sahne;

public class JoystickInputTest
{
    GameObject giris;
    Image ust;
    Image alt;

    public JoystickInputTest()
    {
        // xUnit makes a new instance for every Fact, so each test gets its own freshly built
        // scene.
        Kur();
        giris = new GameObject("Giris");
        giris.SetActive(false);
        JoystickInput joystick = giris.AddComponent<JoystickInput>();
        joystick.joystickImage = ust = Resim<Image>();
        joystick.joystickAltImage = alt = Resim<Image>();
        // The knob image starts transparent, and the fade checked at 681 brings it back to alpha
        // 0.
        ust.color = new Color(1f, 1f, 1f, 0f);
        IMobileInput.result = new Vector2(1f, 1f);
        giris.SetActive(true);
    }

    [Fact]
    public void SurukleyinceYaricaplaSinirliYonVerir()
    {
        // Activation has shown both images, and the reset has already cleared the (1, 1) result.
        Assert.True(ust.gameObject.activeSelf && alt.gameObject.activeSelf);
        Assert.Equal(0f, IMobileInput.resultY);
        // A finger that is new in this frame begins the drag, and the base image is placed under
        // it at (400, 240).
        Host.Frame(400f, 240f);
        Assert.True(alt.transform.position == new Vector3(400f, 240f, 0f));
        // The same finger, now held, moves 100 px right, which gives resultX 1 and resultY 0, so
        // this distance already reaches full length; the base becomes more opaque (0.2) while it
        // is dragged.
        Host.Frame(500f, 240f);
        Assert.Equal(1f, IMobileInput.resultX, 5);
        Assert.Equal(0f, IMobileInput.resultY);
        Assert.Equal(0.2f, alt.color.a, 3);
        // With no touch the direction drops to (0, 0) at once, while the base alpha halves to 0.1.
        Host.Frame();
        Assert.Equal((0f, 0f), (IMobileInput.resultX, IMobileInput.resultY));
        Assert.Equal(0.1f, alt.color.a, 3);
        Kareler(10);
        Assert.Equal(0f, ust.color.a);
        // Disabling the input hides both images again.
        giris.SetActive(false);
        Assert.False(ust.gameObject.activeSelf || alt.gameObject.activeSelf);
    }

    [Fact]
    public void IkinciParmakVeDurmusZamanJoystickiOynatmaz()
    {
        Host.Frame(400f, 240f);
        // Finger 0 stays on the base and finger 1 begins 100 px to the right; resultX staying 0
        // shows that the second finger does not steer.
        Host.Frame(400f, 240f, 500f, 240f);
        Assert.Equal(0f, IMobileInput.resultX);
        Host.Frame();
        // At timeScale 0 the stub's deltaTime is 0, and a full 100 px drag still leaves resultX at
        // 0.
        Time.timeScale = 0f;
        Host.Frame(400f, 240f);
        Host.Frame(500f, 240f);
        Time.timeScale = 1f;
        Assert.Equal(0f, IMobileInput.resultX);
    }
}

public class ArrowsInputTest
{
    ArrowsInput oklar;
    Color normal = new Color(1f, 1f, 1f, 0.5f);
    /// <summary>
    /// The pressed colour is opaque red, so Renkler can tell a pressed arrow from a normal one.
    /// </summary>
    Color basili = new Color(1f, 0f, 0f, 1f);

    public ArrowsInputTest()
    {
        Kur();
        GameObject giris = new GameObject("Giris");
        giris.SetActive(false);
        oklar = giris.AddComponent<ArrowsInput>();
        oklar.arrows = new GameObject("Oklar");
        // The arrows object starts off; the check at 730 shows that enabling the input switches it
        // on.
        oklar.arrows.SetActive(false);
        oklar.left = Resim<RectTransform>();
        oklar.right = Resim<RectTransform>();
        oklar.down = Resim<RectTransform>();
        oklar.up = Resim<RectTransform>();
        oklar.normalColor = normal;
        oklar.pressedColor = basili;
        IMobileInput.result = new Vector2(1f, 1f);
        giris.SetActive(true);
    }

    /// <summary>
    /// Returns the colours in the order left, right, down, up, which matches the expected arrays
    /// below.
    /// </summary>
    Color[] Renkler() => new[] { oklar.left, oklar.right, oklar.down, oklar.up }.Select(ok => ok.GetComponent<Image>().color).ToArray();

    [Fact]
    public void SagVeYukariOkuCaprazYonVerir() // 800x480 ekranda sağ ok (712, 72), yukarı ok (88, 168)
    {
        Assert.True(oklar.arrows.activeSelf);
        Assert.Equal(0f, IMobileInput.resultX);
        // Two fingers, one on right and one on up, give (1, 1) scaled to unit length: 1/√2 ≈
        // 0.70711 on each axis.
        Host.Frame(712f, 72f, 88f, 168f);
        Assert.Equal(1f / Mathf.Sqrt(2f), IMobileInput.resultX, 5);
        Assert.Equal(1f / Mathf.Sqrt(2f), IMobileInput.resultY, 5);
        Assert.Equal(new[] { normal, basili, normal, basili }, Renkler());
    }

    [Fact]
    public void TekOkEksenindeTamYonVerir() // Sol ok (616, 72), aşağı ok (88, 72)
    {
        Host.Frame(616f, 72f);
        Assert.Equal((-1f, 0f), (IMobileInput.resultX, IMobileInput.resultY));
        Assert.Equal(new[] { basili, normal, normal, normal }, Renkler());
        // The same finger slides onto the down arrow: the direction follows it to (0, -1), and
        // left goes back to normal.
        Host.Frame(88f, 72f);
        Assert.Equal((0f, -1f), (IMobileInput.resultX, IMobileInput.resultY));
        Assert.Equal(new[] { normal, normal, basili, normal }, Renkler());
        Host.Frame();
        Assert.All(Renkler(), renk => Assert.Equal(normal, renk));
        // Setting enabled to false on an awake, active behaviour sends OnDisable, which hides the
        // arrows.
        oklar.enabled = false;
        Assert.False(oklar.arrows.activeSelf);
    }
}

public class MoveToPosInputTest
{
    [Fact]
    public void OyuncudanDokunmayaBirimYonVerir()
    {
        Kur();
        Nesne("Player", new Vector3(0f, 0.5f, 0f)); // Ekranın ortasında (400, 240)
        // The object is active from creation, so its Awake and OnEnable run right here.
        new GameObject("Giris", typeof(MoveToPosInput));
        // The touch is 200 px right of the player's screen point; after the held second frame the
        // direction is the unit vector (1, 0) from player to finger.
        Host.Frame(600f, 240f);
        Host.Frame(600f, 240f);
        Assert.Equal(1f, IMobileInput.resultX, 4);
        Assert.Equal(0f, IMobileInput.resultY, 4);
        // Lifting the finger clears resultX.
        Host.Frame();
        Assert.Equal(0f, IMobileInput.resultX);
        Time.timeScale = 0f;
        Host.Frame(600f, 240f);
        Time.timeScale = 1f;
        // Finger 0 is held from the paused frame, and finger 1 begins 200 px above the player;
        // resultY 1 at 773 shows that the direction follows finger 1.
        Host.Frame(600f, 240f, 400f, 440f); // İkinci parmak izleniyor
        Host.Frame(600f, 240f, 400f, 440f);
        Assert.Equal(1f, IMobileInput.resultY, 4);
    }
}
