/*
 * Swings the object along its local x axis with eased motion. Each swing ends at a random point on
 * the opposite side of zero from where it started.
 */
using UnityEngine;

public class CloudMovement : MonoBehaviour {

    private float StartPoint;
    private float NextPoint;
    public float maxOffset = 100f;
    public float speed = 5f;

    float timer;

    void Start () {
        timer = Random.value;
        // Overrides the inspector value. With a speed of 0.2 to 0.3, each swing lasts about 3.3 to
        // 5 seconds.
        speed = Random.Range (0.2f, 0.3f);
        GetNextPoint ();
    }

    void GetNextPoint () {

        StartPoint = NextPoint;

        float offset = Random.Range (0f, maxOffset);

        if (StartPoint > 0) {
            NextPoint = -offset;

        } else if (StartPoint < 0) {
            NextPoint = offset;

        } else { NextPoint = (Random.value < 0.5f) ? offset : -offset; }
    }

    void Update () {

        timer += Time.deltaTime * speed;
        timer = Mathf.Clamp01 (timer);

        // Cosine ease, where 0.5 * (1 - cos(pi * t)) gives 0 at t=0, 0.5 at t=0.5 and 1 at t=1.
        float weight = -0.5f * (Mathf.Cos (Mathf.PI * timer / 1f) - 1);
        float point = Mathf.Lerp (StartPoint, NextPoint, weight);

        transform.localPosition = new Vector3 (point, transform.localPosition.y, transform.localPosition.z);

        if (timer >= 1f) {
            timer = 0f;
            GetNextPoint ();
        }
    }
}
