// Stand-in for UnityEngine.Input and KeyCode: mouse button 0, mouse position and keys, fed from outside
// (player or test) through SetMouse/PressKey; edges (Down/Up) last exactly one frame (advanced on Engine.BeforeInput).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }

    public static class Input
    {
        static bool _rawHeld, _pendingDown, _pendingUp;
        static bool _held, _down, _up;
        static Vector3 _mouse;
        static readonly HashSet<KeyCode> _pendingKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> _keysHeld = new HashSet<KeyCode>(), _keysDown = new HashSet<KeyCode>(), _keysUp = new HashSet<KeyCode>();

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
        public static bool GetKey(KeyCode key) => _keysHeld.Contains(key);
        public static bool GetKeyUp(KeyCode key) => _keysUp.Contains(key);

        // Stand-in API: mouse button 0 state and position in screen pixels; the change shows from the next frame.
        public static void SetMouse(bool held, Vector3 screenPosition)
        {
            _mouse = screenPosition;
            if (held && !_rawHeld) _pendingDown = true;
            if (!held && _rawHeld) _pendingUp = true;
            _rawHeld = held;
        }

        // Stand-in API: the key is down (and held) for exactly the next frame, up the frame after.
        public static void PressKey(KeyCode key) => _pendingKeys.Add(key);

        static void Advance()
        {
            _down = _pendingDown; _up = _pendingUp; _held = _rawHeld;
            _pendingDown = _pendingUp = false;
            _keysUp.Clear();
            _keysUp.UnionWith(_keysHeld);
            _keysUp.ExceptWith(_pendingKeys);
            _keysHeld.Clear();
            _keysHeld.UnionWith(_pendingKeys);
            _keysDown.Clear();
            _keysDown.UnionWith(_pendingKeys);
            _pendingKeys.Clear();
        }

        public static void Reset()
        {
            _rawHeld = _pendingDown = _pendingUp = _held = _down = _up = false;
            _mouse = Vector3.zero;
            _pendingKeys.Clear(); _keysHeld.Clear(); _keysDown.Clear(); _keysUp.Clear();
            Engine.BeforeInput -= Advance;
            Engine.BeforeInput += Advance;
        }
    }
}
