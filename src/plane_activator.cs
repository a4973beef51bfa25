using UnityEngine;

/// <summary>
/// Shows the plane chosen in the store and runs the level's mission time; when it runs out the
/// level fails.
/// </summary>
public class plane_activator : MonoBehaviour
{
    public static bool is_missionTimeOver;
    public GameObject[] planes;
    public float missionTime;

    void Start()
    {
        is_missionTimeOver = false;
        planes[Store_Manager.plane_number].SetActive(true);
        Invoke("mission_time_over", missionTime);
    }

    void mission_time_over()
    {
        is_missionTimeOver = true;
        Game_Manager.isFailed = true;
    }
}
