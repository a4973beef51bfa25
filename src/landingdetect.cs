using UnityEngine;

/// <summary>
/// On the landing strip. The plane entering its approach opens the landing-instruction panel and
/// sets isLandingInstructionPanelClose to 1; Back in Game_Manager sets 2, which closes the panel.
/// The plane touching down on the strip completes the level.
/// </summary>
public class landingdetect : MonoBehaviour
{
    public static int isLandingInstructionPanelClose;
    public GameObject landingInstructionPanel;

    void Start()
    {
        isLandingInstructionPanelClose = 0;
    }

    void Update()
    {
        if (isLandingInstructionPanelClose == 2)
        {
            landingInstructionPanel.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        landingInstructionPanel.SetActive(true);
        isLandingInstructionPanelClose = 1;
    }

    void OnCollisionEnter(Collision collision)
    {
        Game_Manager.isComplete = true;
    }
}
