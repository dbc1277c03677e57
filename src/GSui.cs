using UnityEngine;
using DG.Tweening;

/// <summary>
/// GUIAnimSystem subclass with empty start and update hooks. It adds no behaviour of its own.
/// </summary>
public class GSui : GUIAnimSystem {
  // Use this for initialization
  public override void GUIAnimSystemStart () {
  }

  // Update is called once per frame
  public override void GUIAnimSystemUpdate () {    

  }
}
