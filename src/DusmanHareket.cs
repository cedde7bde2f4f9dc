/*
 * Drives an enemy toward the object tagged Top through a NavMeshAgent whose own position and
 * rotation updates are turned off, so Update moves the Rigidbody to the agent's next position
 * itself and tilts the body to the ground normal found by a short downward raycast. On touching
 * the ball it reports the enemy to OyunKontrol, plays a sound above a speed threshold and nudges
 * the ball sideways.
 */
using UnityEngine;

public class DusmanHareket : MonoBehaviour
{
    NavMeshAgent yapayZeka;
    Transform tr;
    Rigidbody rb;
    Transform top;
    Vector3 oncekiPozisyon;
    public LayerMask zeminLayer;
    public float minimumRelativeHiz = 100f;

    void Start()
    {
        yapayZeka = GetComponent<NavMeshAgent>();
        tr = transform;
        rb = GetComponent<Rigidbody>();
        oncekiPozisyon = tr.position;
        top = GameObject.FindWithTag("Top").transform;
        GetComponent<Animator>().SetBool("Hareket", true);
        yapayZeka.updatePosition = false;
        yapayZeka.updateRotation = false;
    }

    void Update()
    {
        // If the body ends up more than 10 units above or below zero height, it is put back at the
        // last position stored at the end of a completed Update.
        if (Mathf.Abs(tr.position.y) > 10f) tr.position = oncekiPozisyon; // NavMesh'in bazen etraftan atan şekilde bozulduğu olur
        yapayZeka.destination = top.position;
        Vector3 hedefPozisyon = yapayZeka.nextPosition;
        Vector3 hedefDogrultu = hedefPozisyon - tr.position;

        // Yapay Zeka ile zeminine eğilmek
        RaycastHit rh;
        Vector3 zeminNormali = Vector3.up;
        if (Physics.Raycast(tr.position, Vector3.down, out rh, 2f, zeminLayer))
        {
            zeminNormali = rh.normal;
            hedefDogrultu = Vector3.ProjectOnPlane(hedefDogrultu, rh.normal);
        }

        // LookRotation cannot take a zero vector, so the frame is skipped; that also skips the
        // move and leaves the stored fallback position unchanged.
        if (hedefDogrultu == Vector3.zero) return;
        Quaternion hedefRotasyon = Quaternion.LookRotation(hedefDogrultu, zeminNormali);
        tr.rotation = Quaternion.RotateTowards(tr.rotation, hedefRotasyon, 360f * Time.deltaTime);
        rb.MovePosition(hedefPozisyon);
        oncekiPozisyon = tr.position;
    }

    void OnCollisionEnter(Collision temas)
    {
        if (temas.gameObject.CompareTag("Top"))
        {
            OyunKontrol.instance.TopaDegdim(TopSahibi.Dusman);
            // Compared as a squared speed, so the default 100 means a relative speed of 10.
            if (temas.relativeVelocity.sqrMagnitude >= minimumRelativeHiz) GetComponent<AudioSource>().Play();
            temas.rigidbody.AddForce(tr.right * Random.Range(-5f, 5f)); // Dokunma anında toptaki rastgele sapma
        }
    }
}
