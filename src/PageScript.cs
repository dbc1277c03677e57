using UnityEngine;

public class PageScript : MonoBehaviour {

  /// <summary>
  /// Must be assigned before IsIndicator is written, because the setter forwards to it.
  /// </summary>
  internal PaginationScript pagination;
  internal string PageName;

  public Transform Container;
  public int MaxQuantity = 30;

  private bool _isIndicator;
  public bool IsIndicator {
    get {
      return _isIndicator;
    }
    set {
      _isIndicator = value;
      pagination.IsIndicator = value;
    }
  }

  // Use this for initialization
  void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
