// Stand-ins for two scripts of Unity's Standard Assets, MouseLook and CharacterMotor, with only the
// members that NoticeBox and Pause use. They move nothing: a change of control is printed.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
    public float sensitivityX = 15, sensitivityY = 15;
}

public class CharacterMotor : MonoBehaviour
{
    bool control = true;
    public bool canControl
    {
        get => control;
        set { if (control != value) Engine.Say(name + " movement" + (value ? " on" : " off")); control = value; }
    }
    public CharacterMotorJumping jumping = new CharacterMotorJumping();
}

public class CharacterMotorJumping
{
    bool on = true;
    public bool enabled
    {
        get => on;
        set { if (on != value) Engine.Say("jumping" + (value ? " on" : " off")); on = value; }
    }
}
