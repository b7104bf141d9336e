/*
 * Keeps the camera at Offset from the object tagged Player, which it looks up again in every
 * LateUpdate, so the camera follows after that frame's movement. Only the first instance is kept;
 * it records Offset as the value ResetOffset restores, and later copies destroy themselves.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public static CameraFollow CameraFollowInstance;

    public Vector3 Offset = new Vector3(0f, 0f, -10f);

    private Vector3 defaultOffset;

    void Awake()
    {
        DontDestroyOnLoad(this);

        if (CameraFollowInstance == null)
        {
            CameraFollowInstance = this;
            defaultOffset = Offset;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void ResetOffset()
    {
        Offset = defaultOffset;
    }

    void LateUpdate()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        if (player != null)
        {
            transform.position = player.transform.position + Offset;
        }
    }
}
