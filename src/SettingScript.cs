/*
 * Runs a settings panel and a rules panel, and keeps the music button's sprite in step with the
 * "sound" preference. Update reads it every frame, showing music_on for 0 and music_off for 1,
 * while music flips the stored value, so the sprite follows on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingScript : MonoBehaviour {

    public GameObject settingPanel, RulesPanel;
    public GameObject music_button;
    public Sprite music_on, music_off;
    public AudioSource button_Clickedsound;
    public AudioClip button_clicked_clip;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        int SoundOn = PlayerPrefs.GetInt ("sound");
        // An unset key reads as 0 and shows music_on; other values leave the sprite unchanged.
        if (SoundOn == 0) {
            music_button.GetComponent<Image>().sprite = music_on;
        }
        else if (SoundOn == 1) {
            music_button.GetComponent<Image>().sprite = music_off;
        }
    }

    public void settingBtn() {
        Debug.Log("Video completed - Offer a reward to the player");
        // Sets the shared pause flag, which settingBtnInPanel clears when the panel closes.
        GlobalValue.game_pause = true;
        settingPanel.SetActive(true);
    }

    public void settingBtnInPanel()
    {
        Debug.Log("Video completed - Offer a reward to the player");
        GlobalValue.game_pause = false;
        settingPanel.SetActive(false);
    }

    public void buttonClickedSound() {
        button_Clickedsound.PlayOneShot(button_clicked_clip);
    }

    public void music() {
        int SoundOn = PlayerPrefs.GetInt ("sound");
        // The first press on an unset key stores 1; values other than 0 or 1 are never changed.
        if (SoundOn == 0) {
            SoundOn = 1;
            PlayerPrefs.SetInt ("sound", SoundOn);
        } else if (SoundOn == 1) {
            SoundOn = 0;
            PlayerPrefs.SetInt ("sound", SoundOn);
            
        }
    }

    public void Rules() {
        RulesPanel.SetActive (true);
    }

    public void cancel() {
        RulesPanel.SetActive (false);
    }
}
