/*
 * Keeps a single music object across scene loads; the first plays its AudioSource, later copies
 * destroy themselves.
 */
using UnityEngine;

public class ArkaplanMuzik : MonoBehaviour
{
	static ArkaplanMuzik instance = null;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            GetComponent<AudioSource>().Play();
            DontDestroyOnLoad(gameObject);
        }
        else if (this != instance)
        {
            Destroy(gameObject);
        }
    }
}
