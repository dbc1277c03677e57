/*
 * Debug helper around the object's CircleCollider2D. Test logs every 2D collider overlapping that
 * circle, the selection gizmo draws a sphere scaled by Radius, and DoRenderer builds a circle
 * outline in a LineRenderer that the lineRenderer property adds on first use.
 */
using UnityEngine;
using DG.Tweening;

public class CollideTest : MonoBehaviour
{
    [Range(0.1f, 100f)]
    public float radius = 1.0f;
    [Range(3, 256)]
    public int numSegments = 500;

    LineRenderer _lineRenderer;

    public void Test()
    {
        // Uses only the collider's own radius, not the radius field or Radius, and the results can
        // include this object's collider.
        var o = Physics2D.OverlapCircleAll(transform.position, GetComponent<CircleCollider2D>().radius);

        foreach (var c in o)
        {
            Debug.Log(c);
        }
    }


    public float Radius = 1.0f;

    private LineRenderer lineRenderer
    {
        get
        {
            if (_lineRenderer == null)
            {
                _lineRenderer = gameObject.AddComponent<LineRenderer>();
            }
            return _lineRenderer;
        }
    }

    void OnDrawGizmosSelected()
    {
        Draw();


    }

    private void Draw()
    {

        Gizmos.DrawSphere(transform.position, GetComponent<CircleCollider2D>().radius * Radius);


    }

    public void DoRenderer()
    {

        var color = new Color(.5f, .5f, .5f, 1);
        lineRenderer.material = new Material(Shader.Find("Particles/Additive"));

        lineRenderer.startColor = color;
        lineRenderer.endColor = color;
        lineRenderer.startWidth = 0.5f;
        lineRenderer.endWidth = 0.5f;
        lineRenderer.positionCount = numSegments + 1;
        lineRenderer.useWorldSpace = false;

        float x;
        float z;
        float angle = 0f;



        // This is the angle step per segment, and numSegments + 1 points are written so the last
        // one lands back on the first and closes the loop. With numSegments 4 the step is π/2,
        // giving points near (r,0,0), (0,0,r), (-r,0,0), (0,0,-r) and (r,0,0).
        float deltaTheta = (2f * Mathf.PI) / numSegments;

        for (int i = 0; i < (numSegments + 1); i++)
        {
            x = (radius * Mathf.Cos(angle));

            z = (radius * Mathf.Sin(angle));

            var lineTo = new Vector3(x, 0, z);
            lineRenderer.SetPosition(i, lineTo);


            angle += deltaTheta;
        }

    }
}
