/*
 * On each enable, sets the local or world rotation to Euler angles drawn from the three per-axis
 * ranges, which default to -180 to 180 degrees.
 */
using UnityEngine;

public class RandomRotation : MonoBehaviour {
    public bool IsLocal = true;
    public Vector2 XRange = new Vector2(-180,180);
    public Vector2 YRange = new Vector2(-180,180);
    public Vector2 ZRange = new Vector2(-180,180);

    void OnEnable()
    {
        Vector3 eulerAngles = new Vector3(Random.Range(XRange.x, XRange.y), Random.Range(YRange.x, YRange.y), Random.Range(ZRange.x, ZRange.y));
        if (IsLocal)
        {
            transform.localRotation = Quaternion.Euler(eulerAngles);
        }
        else
        {
            transform.rotation = Quaternion.Euler(eulerAngles);
        }
    }
}
