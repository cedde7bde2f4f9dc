/*
 * Turns on the StandaloneInputModule on this object once more than one real-time second has passed
 * since Start, then removes this component.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemDelay : MonoBehaviour
{
    float startTime;

    void Start()
    {
        startTime = Time.realtimeSinceStartup;
    }

    void Update() // 1. saniyeden sonra event system başlatılıyor
    {
        if (Time.realtimeSinceStartup - startTime > 1f)
        {
            GetComponent<StandaloneInputModule>().enabled = true;
            Destroy(this);
        }
    }
}
