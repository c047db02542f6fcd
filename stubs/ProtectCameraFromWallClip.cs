// Stand-in for the standard assets' camera guard: keeps the camera m_OriginalDist behind its object, no wall test.
using UnityEngine;

public class ProtectCameraFromWallClip : MonoBehaviour
{
    public float m_OriginalDist;

    void LateUpdate()
    {
        transform.position -= transform.forward * m_OriginalDist;
    }
}
