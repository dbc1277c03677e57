/*
 * Slides this RectTransform over 0.3 seconds between its start position and a hidden position
 * offset by its own size along Direction.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>  
/// Script ele transform hareketi yapmak için kullanýlýr.  
/// </summary>  
public class TweenerRect : uFrame.Kernel.uFrameComponent {

    private bool _isOn;

    public Vector2 Direction;

    private Vector2 _startPos;

    private RectTransform _thisTransform;

    public bool IsOn
    {
        get { return _isOn; }
        set
        {
            // Reassigning the current value does nothing, so no tween restarts.
            if (value != _isOn)
            {
                _isOn = value;
                Tween();
            }
        }
    }

    void Start()
    {
        _thisTransform = GetComponent<RectTransform>();
        _startPos = _thisTransform.localPosition;
    }

    void Tween()
    {
        // Stops any running tween, so a quick toggle reverses from the current position.
        _thisTransform.DOKill();

        if (_isOn)
        {
            _thisTransform.DOLocalMove(_startPos, .3f, false);
        }
        else
        {
			// With width 200, height 100 and Direction (-1, 0), the target is 200 units left of
			// the start, with y unchanged.
			Vector2 hiddenPos = new Vector2(_startPos.x + (_thisTransform.rect.width * Direction.x),_startPos.y + (_thisTransform.rect.height*Direction.y));
            _thisTransform.DOLocalMove(hiddenPos, .3f, false); // Panelin hareket edeceði vektör .

        }
    }
    void Update()
    {

    }
}
