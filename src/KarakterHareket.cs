/*
 * Moves the player from the shared IMobileInput values: Update copies resultX and resultY, and
 * FixedUpdate turns them into a camera-relative step, tilts it onto the ground found by a raycast
 * slightly ahead, turns toward it and moves the Rigidbody. Touching the ball kicks it when it is
 * roughly in front and reports the player to OyunKontrol.
 */
using UnityEngine;

public class KarakterHareket : MonoBehaviour
{
    Transform tr;
    Rigidbody rb;
    Animator anim;
    AudioSource ses;
    public float hareketHizi = 3f;
    public float donmeHizi = 360f;
    float horizontalInput;
    float verticalInput;
    Vector3 kameraForward;
    Vector3 kameraRight;
    public LayerMask zeminLayer;
    float kok2;

    void Start()
    {
        tr = transform;
        rb = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
        ses = GetComponent<AudioSource>();
        // Camera axes are read once here and flattened to the ground plane, so input maps to
        // screen directions as long as the camera does not rotate.
        kameraForward = Camera.main.transform.forward;
        kameraRight = Camera.main.transform.right;
        kameraForward.y = 0f;
        kameraRight.y = 0f;
        kameraForward.Normalize();
        kameraRight.Normalize();
        kok2 = 1f / Mathf.Sqrt(2f);
    }

    void Update()
    {
        horizontalInput = IMobileInput.resultX; // Hareketin yönünü ve hızını inputlardan alıyor
        verticalInput = IMobileInput.resultY;
    }

    void FixedUpdate()
    {
        if (horizontalInput != 0f || verticalInput != 0f) // Eğer input yapılıyorsa karakterin hareketlerini ayarlıyor
        {
            anim.SetBool("Hareket", true);
            // Step per physics tick; inside FixedUpdate deltaTime is the fixed step. Example:
            // input (1, 0), speed 3, step 0.02 gives 0.06 units along the camera's right.
            Vector3 hedefHareket = (kameraForward * verticalInput + kameraRight * horizontalInput) * hareketHizi * Time.deltaTime;

            // Raycast ile zemine eğilerek gitmek
            Vector3 zeminYonelimi = Vector3.up;
            RaycastHit rh;
            // The ray starts a quarter unit ahead of the body, so the slope being walked onto sets
            // the tilt.
            if (Physics.Raycast(tr.position + tr.forward * 0.25f, Vector3.down, out rh, 2f, zeminLayer))
            {
                zeminYonelimi = rh.normal;
                hedefHareket = Vector3.ProjectOnPlane(hedefHareket, rh.normal);
            }

            Quaternion hedefRotasyon = Quaternion.LookRotation(hedefHareket, zeminYonelimi);
            tr.rotation = Quaternion.RotateTowards(tr.rotation, hedefRotasyon, donmeHizi * Time.deltaTime);
            rb.MovePosition(rb.position + hedefHareket);
        }
        else anim.SetBool("Hareket", false);
    }

    void OnCollisionEnter(Collision temas)
    {
        if (temas.gameObject.CompareTag("Top")) // Eğer topa bakarak vurursa top ileri yönde hareket ediyor
        {
            Vector3 hedefDogrultu = temas.transform.position - tr.position;
            float hedefAcisi = Vector3.Angle(tr.forward, hedefDogrultu);
            // A kick only happens when the ball lies within 45 degrees of the facing direction;
            // the sound pitch varies between 0.8 and 1.2.
            if (hedefAcisi <= 45f)
            {
                temas.rigidbody.AddForce(tr.forward * 1f, ForceMode.Impulse);
                ses.pitch = 1f + Random.Range(-0.2f, 0.2f);
                ses.Play();
            }
            // Reported on every ball contact, including ones outside the kick cone.
            OyunKontrol.instance.TopaDegdim(TopSahibi.Player);
        }
    }

    /// <summary>
    /// Reads the values cached in the last Update, not the shared input directly.
    /// </summary>
    public bool InputVarMi()
    {
        return horizontalInput != 0f || verticalInput != 0f;
    }
}
