using UnityEngine;

/// <summary>
/// Start and Update have no body, so attaching this component adds no behaviour.
/// </summary>
public class CurveMap : MonoBehaviour
{
	
	// Use this for initialization
	void Start () 
    {

        
	}
	
	// Update is called once per frame
	void Update () {
	}
}
