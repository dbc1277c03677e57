// Stand-in for UnityEngine.Input and KeyCode: mouse button 0, mouse position and keys, fed from outside
// (player or test) through SetMouse/PressKey; edges (Down/Up) last exactly one frame (advanced on Engine.BeforeInput).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27, A = 97 }

    public static class Input
    {
        static bool _rawHeld, _pendingDown, _pendingUp;
        static bool _held, _down, _up;
        static Vector3 _mouse;
        static readonly HashSet<KeyCode> _pendingKeys = new HashSet<KeyCode>(), _keysDown = new HashSet<KeyCode>();

        static Input()
        {
            Engine.BeforeInput += Advance;
            Engine.Resetting += Reset;
        }

        public static Vector3 mousePosition => _mouse;
        public static bool GetMouseButtonDown(int button) => button == 0 && _down;
        public static bool GetMouseButtonUp(int button) => button == 0 && _up;
        public static bool GetMouseButton(int button) => button == 0 && _held;
        public static bool GetKeyDown(KeyCode key) => _keysDown.Contains(key);

        // Stand-in API: mouse button 0 state and position in screen pixels; the change shows from the next frame.
        public static void SetMouse(bool held, Vector3 screenPosition)
        {
            _mouse = screenPosition;
            if (held && !_rawHeld) _pendingDown = true;
            if (!held && _rawHeld) _pendingUp = true;
            _rawHeld = held;
        }

        // Stand-in API: the key is down for exactly the next frame.
        public static void PressKey(KeyCode key) => _pendingKeys.Add(key);

        static void Advance()
        {
            _down = _pendingDown; _up = _pendingUp; _held = _rawHeld;
            _pendingDown = _pendingUp = false;
            _keysDown.Clear();
            _keysDown.UnionWith(_pendingKeys);
            _pendingKeys.Clear();
        }

        public static void Reset()
        {
            _rawHeld = _pendingDown = _pendingUp = _held = _down = _up = false;
            _mouse = Vector3.zero;
            _pendingKeys.Clear(); _keysDown.Clear();
            Engine.BeforeInput -= Advance;
            Engine.BeforeInput += Advance;
        }
    }
}
