/*
 * A GUIAnim subclass whose awake, move, rotate, scale, fade and idle-loop overrides just call the
 * base versions, while Anim_Start, Update and every completion callback are left empty. The base
 * animation behavior is kept, and the per-phase completion hooks do nothing here.
 */
using UnityEngine;
using DG.Tweening;

public class GAui : GUIAnim {
  // Use this for initialization
  public GAui(){
  }
  public override void Anim_Awake(){
    base.Anim_Awake();
    }
  /// <summary>
  /// Empty override with no base call, so the base start step is not run through this method.
  /// </summary>
  public override void Anim_Start(){}
  void Update(){}
 
  #region IN
  //--------------------------------------------------
  public override void Anim_In_Move(){
    base.Anim_In_Move();
  }
  /// <summary>
  /// Empty, so reaching the end of the move-in does nothing extra here; the same holds for each
  /// completion override below.
  /// </summary>
  public override void Anim_In_MoveComplete(){
  }
  //--------------------------------------------------
  public override void Anim_In_Rotate(){
    base.Anim_In_Rotate();
  }
  public override void Anim_In_RotateComplete(){
  }
  //--------------------------------------------------
  public override void Anim_In_Scale(){
    base.Anim_In_Scale();
  }
  public override void Anim_In_ScaleComplete(){
  }
  //--------------------------------------------------
  public override void Anim_In_Fade(){
    base.Anim_In_Fade();
  }
  public override void Anim_In_FadeComplete(){
  }
  //--------------------------------------------------
  public override void Anim_In_AllComplete(){
  }
  #endregion IN

  #region OUT
  //--------------------------------------------------
  public override void Anim_Out_Move(){
    // Out phases mirror the in phases: each motion calls the base, and each completion hook is
    // empty.
    base.Anim_Out_Move();
  }
  public override void Anim_Out_MoveComplete(){
  }
  //--------------------------------------------------
  public override void Anim_Out_Rotate(){
    base.Anim_Out_Rotate();
  }
  public override void Anim_Out_RotateComplete(){
  }
  //--------------------------------------------------
  public override void Anim_Out_Scale(){
    base.Anim_Out_Scale();
  }
  public override void Anim_Out_ScaleComplete(){
  }
  //--------------------------------------------------
  public override void Anim_Out_Fade(){
    base.Anim_Out_Fade();
  }
  public override void Anim_Out_FadeComplete(){
  }
  //--------------------------------------------------
  public override void Anim_Out_AllComplete(){
  }
  #endregion OUT

  #region IDLE
  /// <summary>
  /// Idle loops and their stop calls pass straight to the base, delay included, so starting and
  /// stopping behave as in GUIAnim.
  /// </summary>
  public override void Anim_Idle_RotationLoop(float delay){
    base.Anim_Idle_RotationLoop(delay);
  }
  public override void Anim_Idle_StopRotationLoop(){
    base.Anim_Idle_StopRotationLoop();
  }
  //--------------------------------------------------
  public override void Anim_Idle_ScaleLoop(float delay){
    base.Anim_Idle_ScaleLoop(delay);
  }
  public override void Anim_Idle_StopScaleLoop(){
    base.Anim_Idle_StopScaleLoop();
  }
  //--------------------------------------------------
  public override void Anim_Idle_FadeLoop(float delay){
    base.Anim_Idle_FadeLoop(delay);
  }
  public override void Anim_Idle_StopFadeLoop(){
    base.Anim_Idle_StopFadeLoop();
  }
  #endregion IDLE
}
