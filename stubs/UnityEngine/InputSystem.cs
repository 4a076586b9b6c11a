// Stand-in for Unity: UnityEngine.InputSystem actions that the start presses and releases, and
// the empty UnityEngine.SceneManagement namespace.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        private bool pressed;

        public bool IsPressed()
        {
            return pressed;
        }

        public void Press(bool down)
        {
            pressed = down;
        }
    }

    public class InputActionAsset : Object
    {
        private readonly Dictionary<string, InputAction> actions;

        public InputActionAsset(params string[] names)
        {
            actions = names.ToDictionary(name => name, name => new InputAction());
        }

        public InputAction this[string name] => actions[name];
    }

    public class PlayerInput : MonoBehaviour
    {
        public InputActionAsset actions { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    internal static class SceneManager
    {
    }
}
