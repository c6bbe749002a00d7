// Stand-in for Unity's Input System: actions raised by typed lines (see Engine.Type) in place of devices
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        internal static Dictionary<string, InputAction> enabled = new Dictionary<string, InputAction>();

        public string name;

        public event Action<CallbackContext> started, performed, canceled;

        public InputAction (string name)
        {
            this.name = name;
        }

        public struct CallbackContext
        {
            internal object value;

            public T ReadValue<T> () where T : struct => (T)value;
        }

        // No value presses and releases a button; a value is held until a value of 0 lets go
        internal static void Type (string name, float[] values)
        {
            if (!enabled.TryGetValue(name, out InputAction action))
            {
                Console.WriteLine("No enabled action is named " + name + "; they are: " + string.Join(", ", enabled.Keys));
                return;
            }
            object value = values.Length == 0 ? 1f : values.Length == 1 ? values[0] : new Vector2(values[0], values[1]);
            if (values.Any(v => v != 0) || values.Length == 0)
            {
                action.started?.Invoke(new CallbackContext { value = value });
                action.performed?.Invoke(new CallbackContext { value = value });
            }
            if (values.All(v => v == 0))
            {
                action.canceled?.Invoke(new CallbackContext { value = values.Length == 2 ? Vector2.zero : 0f });
            }
        }
    }

    public class InputActionMap
    {
        List<InputAction> actions = new List<InputAction>();

        public InputAction AddAction (string name)
        {
            InputAction action = new InputAction(name);
            actions.Add(action);
            return action;
        }

        /// <summary>
        /// This stub registers each action globally by name, so a same-named action from another
        /// map replaces it; Unity keeps actions of different maps apart.
        /// </summary>
        public void Enable () => actions.ForEach(action => InputAction.enabled[action.name] = action);
    }

    public class Mouse
    {
        /// <summary>
        /// Never null in this stub, whereas Unity's Mouse.current is null when no mouse is present.
        /// </summary>
        public static Mouse current = new Mouse();

        public Vector2Control position = new Vector2Control();
    }

    public class Vector2Control
    {
        internal Vector2 value;

        public Vector2 ReadValue () => value;
    }
}
