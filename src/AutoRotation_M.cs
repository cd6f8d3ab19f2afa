/*
 * Spins this object each frame by rotaAngle degrees per second on each axis, scaled by frame time.
 */
using UnityEngine;

public class AutoRotation_M : MonoBehaviour
{
    public Vector3 rotaAngle;
    // Update is called once per frame
    void Update()
    {
        transform.eulerAngles += new Vector3(
             rotaAngle.x * Time.deltaTime,
            rotaAngle.y * Time.deltaTime,
             rotaAngle.z * Time.deltaTime
        );
    }
}
