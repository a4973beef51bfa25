using UnityEngine;

/// <summary>
/// The flight control of a plane. Game_Manager enables it on the plane that flies, and burns fuel
/// only while islanded_Success is set: while this flies the plane, until it is disabled or the
/// tank runs dry (fuel_end_force stops the engine).
/// </summary>
public class HeliController : MonoBehaviour
{
    public static bool islanded_Success;

    void OnEnable()
    {
        islanded_Success = true;
    }

    void OnDisable()
    {
        islanded_Success = false;
    }

    void fuel_end_force()
    {
        islanded_Success = false;
    }
}
