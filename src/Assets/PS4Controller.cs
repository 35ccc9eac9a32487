// Stands for the class that Unity generates from the project's PS4Controller input actions.
using UnityEngine.InputSystem;

public class PS4Controller
{
    public GamePlayActions GamePlay = new GamePlayActions();

    public class GamePlayActions
    {
        public InputAction Move = Bind("Move", "leftStick");
        public InputAction Rotation = Bind("Rotation", "rightStick");
        public InputAction Shoot_rady = Bind("Shoot_rady", "leftTrigger");
        public InputAction Fire = Bind("Fire", "rightTrigger");
        public InputAction Close = Bind("Close", "start");

        /// <summary>
        /// Each path is "&lt;Gamepad&gt;/" plus a control name, such as
        /// "&lt;Gamepad&gt;/leftStick", so the action fires for that control on the gamepad.
        /// </summary>
        static InputAction Bind(string name, string control) => new InputAction(name, binding: "<Gamepad>/" + control);

        /// <summary>
        /// All builds a new array on each read, so an action added above must also be listed here
        /// or Enable and Disable will skip it.
        /// </summary>
        InputAction[] All => new[] { Move, Rotation, Shoot_rady, Fire, Close };

        public void Enable() => System.Array.ForEach(All, action => action.Enable());

        public void Disable() => System.Array.ForEach(All, action => action.Disable());
    }
}
