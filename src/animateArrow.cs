/*
 * Blinks between two arrow meshes, swapping which one renders every 0.7 seconds, starting 0.7
 * seconds after Start.
 */
using UnityEngine;

public class animateArrow : MonoBehaviour  {
    public MeshRenderer Arrow1;
    public MeshRenderer Arrow2;
    private bool isActive = true;

    void Start() {
        InvokeRepeating("animate_Arrow", 0.7f, 0.7f);
    }

    void animate_Arrow() {
        // isActive starts true, so the first tick shows Arrow2.
        if (isActive) {
            isActive = false;
            Arrow1.enabled = false;
            Arrow2.enabled = true;

        } else {
            isActive = true;
            Arrow1.enabled = true;
            Arrow2.enabled = false;
        }
    }
}
