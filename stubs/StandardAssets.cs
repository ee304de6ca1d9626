// Stand-in for the Standard Assets character components and DriveVehicle that CombatScript switches
// on and off while flying: plain components.
using UnityEngine;

public class ThirdPersonCharacter : MonoBehaviour { }
public class ThirdPersonUserControl : MonoBehaviour { }
public class DriveVehicle : MonoBehaviour { }
