// Stand-ins for the engine's standard vehicle scripts (not those scripts): driving belongs to the
// engine's physics and input, which are not rebuilt here. They have no members; LoadCar and
// GamePlay find them by name and switch them on and off.
using UnityEngine;

public class CarController : MonoBehaviour { }
public class CarAudio : MonoBehaviour { }
public class CarUserControl : MonoBehaviour { }
