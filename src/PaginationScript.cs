using UnityEngine;

public class PaginationScript : MonoBehaviour {

  public Transform _Active;
  public Transform _Inactive;

  private bool _isIndicator;
  /// <summary>
  /// true shows _Active and hides _Inactive; false does the reverse. Both must be assigned.
  /// </summary>
  public bool IsIndicator {
    get {
      return _isIndicator;
    }
    set {
      _isIndicator = value;
      _Active.gameObject.SetActive(value);
      _Inactive.gameObject.SetActive(!value);
    }
  }

  // Use this for initialization
  void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
