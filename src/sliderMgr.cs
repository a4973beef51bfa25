using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Sits on the "SliderMgr" object of every scene: shows the loading slider, then loads a scene by
/// build index.
/// </summary>
public class sliderMgr : MonoBehaviour
{
    public GameObject loadingSlider;

    public void enableSlider(int level)
    {
        loadingSlider.SetActive(true);
        SceneManager.LoadScene(level);
    }
}
