// Stand-in for the Easy Touch joystick: the HUD only looks the component up.
using UnityEngine;

public class EasyJoystick : MonoBehaviour {}
