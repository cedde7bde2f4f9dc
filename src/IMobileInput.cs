using UnityEngine;

public abstract class IMobileInput : MonoBehaviour
{
    public static float resultX = 0; // Tüm yöntemlerin ortak olarak kullanıldığı statik 2 değişken
    public static float resultY;

    /// <summary>
    /// Write-only: it sets both axes together. Readers use resultX and resultY.
    /// </summary>
    public static Vector2 result
    {
        set 
        {
            resultX = value.x;
            resultY = value.y;
        }
    }
}
