// Stand-in for GUI Animator (GUIAnim / GUIAnimSystem): nothing moves on screen; MoveIn/MoveOut run the In/Out hooks,
// report IsAnimating for a fixed span of game time, then run the Complete hooks. Showing and hiding the object is left
// to the callers, as the game's callers do it themselves.
using System.Collections;
using UnityEngine;

public class GUIAnim : MonoBehaviour
{
    const float AnimTime = 0.3f;

    Coroutine _running;

    protected void Awake() => Anim_Awake();
    protected void Start() => Anim_Start();

    public bool IsAnimating() => _running != null;

    // Only an active, enabled component animates.
    public void MoveIn()
    {
        if (!isActiveAndEnabled) return;
        Stop();
        Anim_In_Move();
        Anim_In_Rotate();
        Anim_In_Scale();
        Anim_In_Fade();
        _running = Engine.StartCoroutine(Finish(true));
    }

    public void MoveOut()
    {
        if (!isActiveAndEnabled) return;
        Stop();
        Anim_Out_Move();
        Anim_Out_Rotate();
        Anim_Out_Scale();
        Anim_Out_Fade();
        _running = Engine.StartCoroutine(Finish(false));
    }

    // Cancels a running move (its Complete hooks do not run).
    public void Reset() => Stop();

    void Stop()
    {
        if (_running != null) Engine.StopCoroutine(_running);
        _running = null;
    }

    // Runs on the engine's ownerless runner so that deactivating the object does not leave IsAnimating stuck.
    IEnumerator Finish(bool moveIn)
    {
        yield return new WaitForSeconds(AnimTime);
        _running = null;
        if (this == null) yield break;
        if (moveIn)
        {
            Anim_In_MoveComplete();
            Anim_In_RotateComplete();
            Anim_In_ScaleComplete();
            Anim_In_FadeComplete();
            Anim_In_AllComplete();
        }
        else
        {
            Anim_Out_MoveComplete();
            Anim_Out_RotateComplete();
            Anim_Out_ScaleComplete();
            Anim_Out_FadeComplete();
            Anim_Out_AllComplete();
        }
    }

    public virtual void Anim_Awake() { }
    public virtual void Anim_Start() { }

    public virtual void Anim_In_Move() { }
    public virtual void Anim_In_MoveComplete() { }
    public virtual void Anim_In_Rotate() { }
    public virtual void Anim_In_RotateComplete() { }
    public virtual void Anim_In_Scale() { }
    public virtual void Anim_In_ScaleComplete() { }
    public virtual void Anim_In_Fade() { }
    public virtual void Anim_In_FadeComplete() { }
    public virtual void Anim_In_AllComplete() { }

    public virtual void Anim_Out_Move() { }
    public virtual void Anim_Out_MoveComplete() { }
    public virtual void Anim_Out_Rotate() { }
    public virtual void Anim_Out_RotateComplete() { }
    public virtual void Anim_Out_Scale() { }
    public virtual void Anim_Out_ScaleComplete() { }
    public virtual void Anim_Out_Fade() { }
    public virtual void Anim_Out_FadeComplete() { }
    public virtual void Anim_Out_AllComplete() { }

    public virtual void Anim_Idle_RotationLoop(float delay) { }
    public virtual void Anim_Idle_StopRotationLoop() { }
    public virtual void Anim_Idle_ScaleLoop(float delay) { }
    public virtual void Anim_Idle_StopScaleLoop() { }
    public virtual void Anim_Idle_FadeLoop(float delay) { }
    public virtual void Anim_Idle_StopFadeLoop() { }
}

public class GUIAnimSystem : MonoBehaviour
{
    protected void Start() => GUIAnimSystemStart();
    protected void Update() => GUIAnimSystemUpdate();

    public virtual void GUIAnimSystemStart() { }
    public virtual void GUIAnimSystemUpdate() { }
}
