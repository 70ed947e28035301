/*
 * Steps the object named "animCard" along a row on a fixed timer, wrapping to the first slot at
 * gameController.maklaArray.Length; the static visible flag picks its height.
 */
using UnityEngine;

[System.Serializable]
public class animCardMovement : MonoBehaviour
{
    public float moveFreq;
    private float lastMov;
    
    [System.NonSerializedAttribute]
    public static bool visible;
    private int i;
    private float depth;
    
    public virtual void Awake() {
        visible = false;
        depth = 0.25f;
    }
    
    public virtual void Update() {
        if (visible) {
            depth = 0.2f;
        } else {
            depth = -1;
        }
        if (!(Time.time <= (lastMov + moveFreq))) {
            if (i >= gameController.maklaArray.Length) {
                i = 0;
            }
            // Slot i sits at x = -0.32 + 0.075·i, so slot 4 lands at x = -0.02.
            GameObject.Find("animCard").transform.position = new Vector3(-0.32f + (i * 0.075f), depth, 0.48f);
            i += 1;
            lastMov = Time.time;
        }
    }
}
