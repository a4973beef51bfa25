// Stand-in for Unity's standard SmoothLookAt camera script: nothing is drawn here, and the game only
// switches it on and off.
using UnityEngine;

public class SmoothLookAt : MonoBehaviour { }
