/*
 * Tests rebuild the same scene from shared static state (Host, IMobileInput.result, Screen), so
 * parallel test runs are turned off. Kur resets that state before it creates any objects, and the
 * other helpers make tagged objects and advance the simulation frame by frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Testlerin ortak sahnesi: her test temiz bir sahne, zemin, kamera ve OyunKontrol ile başlar
static class Sahne
{
    public static OyunKontrol Kur()
    {
        // Clearing first keeps the grounds and objects of the previous test out of this one.
        Host.Clear();
        IMobileInput.result = Vector2.zero;
        Screen.width = 800;
        Screen.height = 480;
        Host.grounds.Add((Vector3.zero, Vector3.up, 8));
        GameObject kamera = Nesne("MainCamera", new Vector3(0f, 18.18f, -17.68f), typeof(Camera)); // Oyuncunun 25 birim gerisinden 45° aşağı bakıyor
        kamera.transform.rotation = Quaternion.LookRotation(new Vector3(0f, -1f, 1f), Vector3.up);
        return new GameObject("OyunKontrol", typeof(OyunKontrol)).GetComponent<OyunKontrol>();
    }

    public static GameObject Nesne(string tag, Vector3 pozisyon, params System.Type[] tipler)
    {
        GameObject nesne = new GameObject(tag, tipler);
        // The tag matches the name, so tag lookups find the object.
        nesne.tag = tag;
        nesne.transform.position = pozisyon;
        return nesne;
    }

    public static T Resim<T>()
    {
        GameObject resim = new GameObject("Resim", typeof(RectTransform), typeof(Image));
        resim.SetActive(false);
        // T should be RectTransform or Image, since only those components are attached.
        return resim.GetComponent<T>();
    }

    public static void Kareler(int sayi)
    {
        // Zero or negative counts advance no frames.
        for (int i = 0; i < sayi; i++) Host.Frame();
    }
}
