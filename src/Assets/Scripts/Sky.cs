/*
 * Rotates this object clockwise by 0.02 degrees each physics step.
 */
using UnityEngine;

public class Sky : MonoBehaviour
{
    void FixedUpdate()
    {
		transform.localEulerAngles += Vector3.back * 0.02f;
    }
}
