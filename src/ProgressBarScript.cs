/*
 * Shows remaining time as an image fill: setting CurrentTime recomputes the fill as one minus
 * elapsed time over LimitTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarScript : MonoBehaviour {

  public Image Fill;
  public Image Star1;
  public Image Star2;
  public Image Star3;

  public float LimitTime;

  private float _currentTime;
  public float CurrentTime {
    get {
      return _currentTime;
    }
    set {
      _currentTime = value;
      CalculateFill();
    }
  }

  #region Methods

  private void CalculateFill() {
    // For example, CurrentTime 15 with LimitTime 60 gives a fill of 0.75.
    Fill.fillAmount = 1f - (CurrentTime / LimitTime);
  }

  #endregion Methods


  // Use this for initialization
  void Start () {
	  
	}
	
	// Update is called once per frame
	void Update () {
	}
}
