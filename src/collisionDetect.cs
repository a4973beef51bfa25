using UnityEngine;

/// <summary>
/// On each plane: a crash into water or scenery fails the level, touching the landing strip does
/// not; a collectible ("sprite") flown through is counted for the completion reward and hidden.
/// </summary>
public class collisionDetect : MonoBehaviour
{
    public static bool isWaterDetected, environment_collision;

    void Start()
    {
        isWaterDetected = false;
        environment_collision = false;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Water")
        {
            isWaterDetected = true;
            Game_Manager.isFailed = true;
        }
        else if (collision.gameObject.tag != "Landing")
        {
            environment_collision = true;
            Game_Manager.isFailed = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "sprite")
        {
            Game_Manager.sprite_obj_count++;
            other.gameObject.SetActive(false);
        }
    }
}
