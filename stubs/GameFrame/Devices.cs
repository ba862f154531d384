// Stand-in for the GameFrame engine's pads and players (the engine is not on any registry). A pad
// is held or not each frame; pad 1 also reads the keyboard (see README), and a test holds buttons
// through Simulated.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace GameFrame
{
    public class Controller
    {
        public PlayerIndex Index;
        public GamePadState Simulated;

        GamePadState State;
        KeyboardState Key_State;
        Vector2 Left_Stick, Right_Stick;

        public Controller(PlayerIndex index) { Index = index; }

        internal void Update()
        {
            State = GamePad.GetState(Index);
            Left_Stick = State.ThumbSticks.Left + Simulated.ThumbSticks.Left;
            Right_Stick = State.ThumbSticks.Right + Simulated.ThumbSticks.Right;

            if (Index == PlayerIndex.One)
            {
                KeyboardState keys = Keyboard.GetState();
                Left_Stick += Keys_to_Stick(keys, Keys.Left, Keys.Right, Keys.Up, Keys.Down);
                Right_Stick += Keys_to_Stick(keys, Keys.J, Keys.L, Keys.I, Keys.K);
                Key_State = keys;
            }
        }

        static Vector2 Keys_to_Stick(KeyboardState keys, Keys left, Keys right, Keys up, Keys down)
        {
            return new Vector2((keys.IsKeyDown(right) ? 1 : 0) - (keys.IsKeyDown(left) ? 1 : 0), (keys.IsKeyDown(up) ? 1 : 0) - (keys.IsKeyDown(down) ? 1 : 0));
        }

        bool Held(Buttons button, Keys key)
        {
            return State.IsButtonDown(button) || Simulated.IsButtonDown(button) || Key_State.IsKeyDown(key);
        }

        public bool A_Down() { return Held(Buttons.A, Keys.A); }
        public bool B_Down() { return Held(Buttons.B, Keys.B); }
        public bool Y_Down() { return Held(Buttons.Y, Keys.Y); }
        public bool Start_Down() { return Held(Buttons.Start, Keys.Enter); }
        public bool DPadUp_Down() { return Held(Buttons.DPadUp, Keys.Up); }
        public bool DPadDown_Down() { return Held(Buttons.DPadDown, Keys.Down); }
        public bool DPadLeft_Down() { return Held(Buttons.DPadLeft, Keys.Left); }
        public bool DPadRight_Down() { return Held(Buttons.DPadRight, Keys.Right); }
        public bool LeftThumbstickUp_Down() { return Left_Stick.Y > .5f; }
        public bool LeftThumbstickDown_Down() { return Left_Stick.Y < -.5f; }
        public bool LeftThumbstickLeft_Down() { return Left_Stick.X < -.5f; }
        public bool LeftThumbstickRight_Down() { return Left_Stick.X > .5f; }
        public Vector2 Get_LeftThumbstick() { return Vector2.Clamp(Left_Stick, -Vector2.One, Vector2.One); }
        public Vector2 Get_RightThumbstick() { return Vector2.Clamp(Right_Stick, -Vector2.One, Vector2.One); }
    }
}

namespace GameFrame.Controllers
{
    public class ControllerManager
    {
        public Controller[] Controllers = { new Controller(PlayerIndex.One), new Controller(PlayerIndex.Two), new Controller(PlayerIndex.Three), new Controller(PlayerIndex.Four) };

        internal void Update()
        {
            foreach (Controller controller in Controllers)
                controller.Update();
        }

        public Controller Pressed_Start() { return System.Array.Find(Controllers, c => c.Start_Down()); }

        public Controller Pressed_B() { return System.Array.Find(Controllers, c => c.B_Down()); }
    }
}

namespace GameFrame.Nodes.Devices
{
    public class Player
    {
        public Controller Controller;
        public SignedInGamer Profile;
        public bool WantsProfile;

        public Player(Controller controller) { Controller = controller; }
    }

    public class PlayerManager
    {
        public Player Player_1;

        public void Add_Player(Controller controller) { Player_1 = new Player(controller); }

        public void Remove_Player(Player player)
        {
            if (Player_1 == player)
                Player_1 = null;
        }
    }
}
