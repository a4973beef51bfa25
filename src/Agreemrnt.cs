/*
 * Gates play behind a privacy agreement. On first launch the agreement panel is shown. Pressing
 * start with the toggle on stores acceptance in PlayerPrefs under "term", so later launches go
 * straight to the loading panel and enable the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class Agreemrnt : MonoBehaviour
{
    public Toggle startt;
    public Text startText;

    public GameObject Agreement;
    public GameObject loading;

   

    void Awake() {


        // Seeds the ad flag only when the key is absent, so a value saved earlier is never
        // overwritten.
        if (!PlayerPrefs.HasKey("AdStatus"))
        {
            PlayerPrefs.SetString("AdStatus", "true");

        }
    }

    // Use this for initialization
    void Start () {
        // GetInt yields 0 when "term" was never saved, so a first launch shows the agreement.
        if (PlayerPrefs.GetInt("term") == 1)
        {
            Agreement.SetActive(false);
            loading.SetActive(true);
            GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(1);

        }
        else {

            Agreement.SetActive(true);
            loading.SetActive(false);
        }

       


		
	}

   void hideAdmobInterstitial() {
		try {
			AdsManager.Instance.HideAdmobInterstitial();
		}
		catch(System.Exception e) {
			Debug.LogException(e, this);
		}
	}
    void admobInterstitial()
    {
		try {
			AdsManager.Instance.ShowInterstitial();
        }
		catch(System.Exception e) {
			Debug.LogException(e,this);
        }
    }

    public void startbtn() {
        // Saves acceptance before switching panels, then takes the same path Start uses for an
        // accepted agreement.
        if (startt.isOn)
        {
            PlayerPrefs.SetInt("term", 1);
            Agreement.SetActive(false);
            loading.SetActive(true);
            GameObject.Find("SliderMgr").GetComponent<sliderMgr>().enableSlider(1);
        }
        else {

            startText.text = "You should agree with our privacy policy to play the game. Thanks";

        }
    
    }

    public void Privacy() {
        try {
            Application.OpenURL("https://studio-policies.example/2018/09/services-conditions.html");
        }
        catch (System.Exception e) {
            Debug.LogException(e, this);
        }
    
    }
}
