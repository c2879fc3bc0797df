/*
 * Moves this object along a quadratic Bezier curve through three control points read from the
 * first three entries of trans at Awake. Pressing the middle mouse button restarts the sweep at t
 * = 0. Update then advances t until it reaches 1 and parks it at 10, which stops the movement
 * until the next press.
 */
using UnityEngine;

public class Bezier : MonoBehaviour
{
    public Transform[] trans;
    public Vector3 p0, p1, p2;
    public float timer = 10;
    [Range(0f, 5f)]
    public float speed = 1f;
    public float ztime = 1;
    void Awake()
    {
        p0 = trans[0].position;
        p1 = trans[1].position;
        p2 = trans[2].position;
    }

    void Update()
    {
        if (timer <= 1)
        {
            transform.position = GetBezierPos(timer);
            // The clamp below makes this exact match possible, so the last frame lands on p2 and
            // the following frame ends the sweep.
            if (timer == 1)
            {
                timer = 10;
            }
            else
            {
                // Dividing by ztime makes one full sweep from 0 to 1 take ztime seconds.
                timer += Time.deltaTime / ztime;
                if (trans[0].position.x < p1.x)
                {
                    speed -= Time.deltaTime * 0.5f;
                }
                else
                {
                    speed += Time.deltaTime;
                }
                speed = Mathf.Clamp(speed, 0.5f, 2f);
                if (timer > 1)
                {
                    timer = 1;
                }
            }
        }

        if (Input.GetMouseButtonDown(2))
        {
            speed = 1;
            timer = 0;
        }
    }

    public Vector3 GetBezierPos(float t)
    {
        Vector3 pos = new Vector3();

        // At t = 0.5 the weights are 0.25, 0.5 and 0.25, so the point lies between p0, p1 and p2
        // and is pulled most toward p1.
        pos.x = (1 - t) * (1 - t) * p0.x + 2 * t * (1 - t) * p1.x + t * t * p2.x;
        pos.y = (1 - t) * (1 - t) * p0.y + 2 * t * (1 - t) * p1.y + t * t * p2.y;
        pos.z = (1 - t) * (1 - t) * p0.z + 2 * t * (1 - t) * p1.z + t * t * p2.z;

        return pos;
    }

}
