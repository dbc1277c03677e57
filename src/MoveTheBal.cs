/*
 * Pressing A toggles a motion; while on, Update moves the object's local position along a
 * quadratic Bezier curve from (0,-50) bending toward (0,0) and ending at (-50,0) over duration
 * seconds, then holds it at the end.
 */
using UnityEngine;

public class MoveTheBal : MonoBehaviour
{
    bool move;
    float startTime;
    Vector2 point1;
    Vector2 point2;
    Vector2 point3;
    float duration = 1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            move = !move;
            if (move)
            {
                startTime = Time.time;
                point1 = new Vector2(0, -50);
                point2 = new Vector2(0, 0);
                point3 = new Vector2(-50, 0);
            }


        }

        if (move)
        {
            // Normalized time: 0.5 s after the press, t is 0.5 and Bezier yields (-12.5,-12.5).
            float t = (Time.time - startTime) / duration;
            Vector2 bal;
            if (t < 1)
            {
                bal = Bezier(t, point1, point2, point3);
            }
            else
            {
                bal = point3;
            }

            transform.localPosition = bal;
        }
    }

    public Vector2 Bezier(float t, Vector2 a, Vector2 b, Vector2 c)
    {
        Vector2 ab = Vector2.Lerp(a, b, t);
        Vector2 bc = Vector2.Lerp(b, c, t);
        return Vector2.Lerp(ab, bc, t);
    }
}
