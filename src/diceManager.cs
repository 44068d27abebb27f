/*
 * Rolls the die when GlobalValue allows it. It plays a sound and an animation, shows the face
 * rolled, and one second later sets GlobalValue.diceClicked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class diceManager : MonoBehaviour
{
    public GameObject dice, diceAnim;
    public Sprite[] diceImg;
    public AudioSource dice_sound;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void diceClicked()
    {
        if(!GlobalValue.game_pause && GlobalValue.PlayerDice)
        {
            dice_sound.Play();
            Instantiate(diceAnim, dice.transform.position, Quaternion.identity);
            StartCoroutine(destroyDiceAnim());
            StartCoroutine(PlayerDiceClicked());
            // The int Random.Range excludes 7, so the roll is 1 to 6. diceImg needs at least seven
            // sprites, because index 0 is never used here.
            GlobalValue.diceNo = Random.Range(1,7);
            dice.GetComponent<Image>().sprite = diceImg[GlobalValue.diceNo];
            // Allows a single roll until PlayerDice is set true again.
            GlobalValue.PlayerDice = false;
        }
    }
    IEnumerator destroyDiceAnim()
    {
        yield return new WaitForSeconds(0.9f);
        // Removes the one object tagged dice(Clone) after 0.9 s.
        Destroy(GameObject.FindGameObjectWithTag("dice(Clone)"));
    }

    IEnumerator PlayerDiceClicked()
    {
        yield return new WaitForSeconds(1.0f);
        GlobalValue.diceClicked = true;
    }
}
