using UnityEngine;

public enum TopSahibi { Player, Dusman }

public class OyunKontrol : MonoBehaviour
{
    public static OyunKontrol instance;
    public TopSahibi? sonDokunan; // Topa en son kimin değdiği, henüz kimse değmediyse boş

    void Awake()
    {
        // Whichever OyunKontrol wakes last becomes instance.
        instance = this;
    }

    public void TopaDegdim(TopSahibi sahip)
    {
        sonDokunan = sahip;
    }
}
