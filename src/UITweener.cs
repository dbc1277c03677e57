using UnityEngine;
using DG.Tweening;

public class UITweener : MonoBehaviour {
  public enum Dirrection{
    Top,
    Right,
    Bottom,
    Left
  };

  public Dirrection TweenIn;
  public Dirrection TweenOut;

  private Canvas canvas;

  private Vector3 startLocalPos;

  #region Methods

  #endregion Methods

  /// <summary>
  /// Needs an object tagged MainCanvas. Without one, FindWithTag returns null and GetComponent
  /// throws.
  /// </summary>
  void Start () {
    // backup local start position
    startLocalPos = transform.localPosition;
  
    // get Canvas rendermode info
    canvas = GameObject.FindWithTag("MainCanvas").GetComponent<Canvas>();
  }



  // Update is called once per frame
  void Update () {
    if (Input.GetKeyDown(KeyCode.A)){
    }
  }
}
