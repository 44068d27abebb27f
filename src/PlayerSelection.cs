/*
 * Keeps the player-selection screen in step with saved preferences. Each frame it copies the name
 * field into PlayerPrefs, shows the saved win and lose counts, and opens the menu on Escape.
 * Newgame starts play only once a character number has been saved: it then shows an interstitial,
 * hides the banner, closes this panel and stops the background music.
 */
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelection : MonoBehaviour
{
    public GameObject PlayerSelctionPanel;
    public GameObject MenuPanel; 
    public GameObject Inputfield_name;
    public AudioSource bg_sound;
    public AudioSource button_Clickedsound;
    public AudioClip button_clicked_clip;
    public Text win;
    public Text lose;

    // Use this for initialization
    void Start()
    {
        // Creates the key only when it is absent; Update then overwrites it every frame with the
        // field's current text.
        if(!PlayerPrefs.HasKey("PlayerName")){
            PlayerPrefs.SetString("PlayerName", string.Empty);
        }
    }

    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetString("PlayerName", Inputfield_name.GetComponent<InputField>().text);
        win.text = PlayerPrefs.GetInt("win").ToString();
        lose.text = PlayerPrefs.GetInt("lose").ToString();

        if (Input.GetKeyDown(KeyCode.Escape)){
            MenuPanel.SetActive(true);
        }

    }
    public void buttonClickedSound(){
        button_Clickedsound.PlayOneShot(button_clicked_clip);
    }

    public void Newgame()
    {
        Debug.Log("Video completed - Offer a reward to the player");

        int playInGameNo = PlayerPrefs.GetInt("CharacterNo");
        // A CharacterNo of 0, which GetInt also returns when the key was never saved, means
        // nothing has been picked, so the game does not start.
        if(playInGameNo == 0)
        {
            Debug.Log("Please select HOme And Player");
        }else{
            AdManager.ShowInterstitialAd();
            AdManager.HideBannerAd();
            PlayerSelctionPanel.SetActive(false);
            bg_sound.Stop();   
        }

    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }


     public void Resume()
    {
        PlayerSelctionPanel.SetActive(false);
    }

}
