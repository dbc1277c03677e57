using UnityEngine;
using UnityEngine.Events;

public class OnStartExecute : MonoBehaviour
{

    /// Unity Event that runs anything you want, drop an object and drag a function call. Since unlimited parameters,
    /// these are called with the editor
    [Tooltip("the events to Execute on Start()")]
    public UnityEvent MyEvent;

    // Start is called before the first frame update
    void Start()
    {
        // Runs every listener assigned in the Inspector, in list order, once when the object
        // starts.
        MyEvent.Invoke();
    }

    // Update is called once per frame
    private void Update()
    {

    }
}
