using UnityEngine;

public class PlayerSelect : MonoBehaviour
{
    public PlayersList Player;

    /// <summary>
    /// True in the frame in which this player's key, as GameController holds it, goes down.
    /// </summary>
    public bool Pressed()
    {
        GameController controller = GameController.Instance;
        KeyCode[] controls = {
            controller.player1Control, controller.player2Control, controller.player3Control, controller.player4Control,
            controller.player5Control, controller.player6Control, controller.player7Control, controller.player8Control
        };
        return Input.GetKeyDown(controls[(int)Player]);
    }
}
