/*
 * Applies the saved sound setting every frame. A value of 0, also written as the default on first
 * run, sets all four sources to full volume, 1 mutes them, and any other value leaves the volumes
 * unchanged.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public AudioSource dice;
    public AudioSource bg; 
    public AudioSource money;
    public AudioSource buttonClicked;

	void Start () {
        if (!PlayerPrefs.HasKey("sound")){
            PlayerPrefs.SetInt("sound", 0);
        }
	}
	
	// Update is called once per frame
	void Update () {

        int sound = PlayerPrefs.GetInt("sound");
        if(sound == 0){
            dice.volume = 1f;
            bg.volume = 1f;  
            money.volume = 1f;  
            buttonClicked.volume = 1f;  
        }
        else if(sound == 1){
            dice.volume = 0f;
            bg.volume = 0f;  
            money.volume = 0f;    
            buttonClicked.volume = 0f;  
        }

	}
}
