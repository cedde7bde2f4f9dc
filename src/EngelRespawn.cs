/*
 * Switches obstacles on at random times: one propeller object and an array of sweepers. A
 * coroutine started in Start waits a random time between the minimum and maximum, then rolls once
 * to open one, two, three or almost all obstacles. A random pick opens the propeller only after it
 * has been inactive for pervaneCooldown seconds, a timer that Update advances while it is off;
 * otherwise the pick falls back to a sweeper.
 */
using System.Collections;
using UnityEngine;

public class EngelRespawn : MonoBehaviour
{
    public GameObject pervane;
    public GameObject[] supurgeler;
    int supurgeSayisi;
    float pervaneKapaliSure;
    public float minimumRespawnSuresi = 10f;
    public float maksimumRespawnSuresi = 25f;
    public float pervaneCooldown = 15f;

    void Start()
    {
        supurgeSayisi = supurgeler.Length;
        // Starting at the cooldown value makes the propeller eligible from the first pick.
        pervaneKapaliSure = pervaneCooldown;
        StartCoroutine(EngelRespawner());
    }

    void Update()
    {
        if (!pervane.activeSelf) pervaneKapaliSure += Time.deltaTime;
    }

    IEnumerator EngelRespawner() // Engelleri rastgele zamanlarda rastgele şekilde açan fonksiyon
    {
        while (true)
        {
            float respawnSuresi = Random.Range(minimumRespawnSuresi, maksimumRespawnSuresi);
            yield return new WaitForSeconds(respawnSuresi);
            float randomSayi = Random.value;
            if (randomSayi < 0.42f) RastgeleEngelCikar(); // %42 ihtimasile tek engel açılıyor
            else if (randomSayi < 0.82f) // %40 ihtimalle 2 engel açılıyor
            {
                RastgeleEngelCikar();
                RastgeleEngelCikar();
            }
            else if (randomSayi < 0.97f) // %15 ihtimalle 3 engel açılıyor
            {
                RastgeleEngelCikar();
                RastgeleEngelCikar();
                RastgeleEngelCikar();
            }
            else // %3 ihtimalle (neredeyse) tüm engeller açılıyor
            {
                // This branch opens the propeller without checking its cooldown.
                if (!pervane.activeSelf) PervaneCikar();
                for (int i = 0; i < supurgeSayisi; i++)
                {
                    if (!supurgeler[i].activeSelf) supurgeler[i].SetActive(true);
                }
            }
        }
    }

    void RastgeleEngelCikar()
    {
        float randomSayi = Random.value;

        if (randomSayi < 0.33f) // %33 ihtimalle pervane açılıyor
        {
            // Example: with cooldown 15 and the propeller off for 12 seconds, a propeller roll
            // opens a sweeper instead.
            if (!pervane.activeSelf && pervaneKapaliSure >= pervaneCooldown) PervaneCikar();
            else SupurgeCikar();
        }
        else SupurgeCikar();
    }

    void PervaneCikar()
    {
        pervane.SetActive(true);
        pervaneKapaliSure = 0f;
    }

    void SupurgeCikar() // Rastgele bir süpürgenin açılmasını sağlayan fonksiyon
    {
        // Scans forward from a random index, wrapping at the end, and opens the first inactive
        // sweeper; if all are active the loop ends after one full lap and nothing changes.
        int rastgele = Random.Range(0, supurgeSayisi);
        int supurgeIndex = rastgele;
        do
        {
            if (!supurgeler[supurgeIndex].activeSelf)
            {
                supurgeler[supurgeIndex].SetActive(true);
                return; // Süpürge açılır açılmaz çağırıldığı yere geri dönüyor
            }
            supurgeIndex = (supurgeIndex + 1) % supurgeSayisi; // Döngüden çıkış koşulu
        }
        while (supurgeIndex != rastgele);
    }
}
