using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
    public Camera m_Camera;

    void Update()
    {
        //rotates all aarow guides to point up based on camera movement (easier to view and angle calculations)
        transform.LookAt( transform.position + m_Camera.transform.rotation * Vector3.up,
            m_Camera.transform.rotation * Vector3.forward );
    }
}
