// Stand-in for Unity's standard SmoothFollow camera script: nothing is drawn here, and the game only
// switches it on and off.
using UnityEngine;

public class SmoothFollow : MonoBehaviour { }
