// Stand-in for the engine's standard first-person input script; the game only switches it on and off.
using UnityEngine;

public class FPSInputController : MonoBehaviour {}
