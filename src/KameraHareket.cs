/*
 * Follows the player and the ball with an orthographic camera that stays 25 units back along its
 * view direction from their midpoint and eases its size to keep both in frame.
 */
using UnityEngine;

public class KameraHareket : MonoBehaviour
{
    Transform tr;
    Transform player;
    Transform top;
    Camera cam;
    Vector3 deltaVektor;
    float aspectRatio;

    void Start()
    {
        tr = transform;
        player = GameObject.FindWithTag("Player").transform;
        top = GameObject.FindWithTag("Top").transform;
        cam = GetComponent<Camera>();
        aspectRatio = (float)Screen.width / Screen.height;
        deltaVektor = -tr.forward * 25f;
        tr.position = player.position + deltaVektor;
    } // Kamera, cisimlere daha uzakta olan tarafa göre boyutlarını ayarlıyor

    void FixedUpdate()
    {
        Vector3 topPos = tr.InverseTransformPoint(top.position);
        Vector3 karPos = tr.InverseTransformPoint(player.position);
        // Horizontal spread is divided by the aspect ratio so it compares in height units; size
        // approaches half the larger spread plus 1, at least 4, by 10% per step. Example: spread
        // 12 targets size 7.
        float x = Mathf.Abs(topPos.x - karPos.x) / aspectRatio;
        float y = Mathf.Abs(topPos.y - karPos.y);
        tr.position = (player.position + top.position) * 0.5f + deltaVektor;
        cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, Mathf.Max(4f, Mathf.Max(x, y) * 0.5f + 1f), 0.1f);
    }
}
