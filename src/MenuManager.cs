/*
 * Starts a fresh game from the menu. reset destroys spawned board pieces and the dice, hides the
 * four stop objects, gives each of the four players 12000 in PlayerPrefs, moves the pieces to the
 * start positions held in GlobalValue and clears its counters, flags and square arrays. VsComBtn
 * and the ad result handler both call reset, then write each player's stored money into the price
 * labels and hide the menu panel. Pressing Escape quits the application from any frame.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public GameObject MenuPanel,Player1,Player2,Player3,Player4,stop1,stop2,stop3,stop4;
    public Text player1_price,player2_price,player3_price,player4_price;
    /// <summary>
    /// reset joins these into tags, tagName[i] followed by cityNo[j], and reads 4 entries of
    /// tagName and 26 of cityNo, so shorter arrays throw IndexOutOfRangeException.
    /// </summary>
    public string[] tagName;
    public int[] cityNo;
    public AudioSource button_Clickedsound;
    public AudioClip button_clicked_clip;
    // Start is called before the first frame update
    void Start()
    {
        
     }


    void OnEnable()
    {

    }
    void OnDisable()
    {
        
    }
    
    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down; on Android, Unity reports the
        // back button as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }
    public void buttonClickedSound()
    {
        button_Clickedsound.PlayOneShot(button_clicked_clip);
    }
    // Implement a function for acting on the values returned from the unit ad button.
    void HandleVsComBtnShowResult(ShowResult result)
    {
        // Every ShowResult branch resets and opens the game the same way and differs only in its
        // log message, so a skipped or failed ad still leads into play.
        if (result == ShowResult.Finished)
        {
            Debug.Log("Video completed - Offer a reward to the player");

            reset();
            // These keys were written by reset just before, so each label shows $12000.
            player1_price.text = "$" + PlayerPrefs.GetInt("PlayerMoney");
            player2_price.text = "$" + PlayerPrefs.GetInt("Player2Money");
            player3_price.text = "$" + PlayerPrefs.GetInt("Player3Money");
            player4_price.text = "$" + PlayerPrefs.GetInt("Player4Money");
            MenuPanel.SetActive(false);
           
        }
        else if (result == ShowResult.Skipped)
        {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

            reset();
            player1_price.text = "$" + PlayerPrefs.GetInt("PlayerMoney");
            player2_price.text = "$" + PlayerPrefs.GetInt("Player2Money");
            player3_price.text = "$" + PlayerPrefs.GetInt("Player3Money");
            player4_price.text = "$" + PlayerPrefs.GetInt("Player4Money");
            MenuPanel.SetActive(false);
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");

            reset();
            player1_price.text = "$" + PlayerPrefs.GetInt("PlayerMoney");
            player2_price.text = "$" + PlayerPrefs.GetInt("Player2Money");
            player3_price.text = "$" + PlayerPrefs.GetInt("Player3Money");
            player4_price.text = "$" + PlayerPrefs.GetInt("Player4Money");
            MenuPanel.SetActive(false);
        }
    }

    /// <summary>
    /// Starts a game with the same steps as each ad result branch, without involving an ad.
    /// </summary>
    public void VsComBtn()
    {
        reset();
        player1_price.text = "$" + PlayerPrefs.GetInt("PlayerMoney");
        player2_price.text = "$" + PlayerPrefs.GetInt("Player2Money");
        player3_price.text = "$" + PlayerPrefs.GetInt("Player3Money");
        player4_price.text = "$" + PlayerPrefs.GetInt("Player4Money");
        MenuPanel.SetActive(false);
    }


    public void reset()
    {
        // Each of the 4 x 26 tag combinations is looked up once; FindGameObjectWithTag throws when
        // a tag is not defined in the project, so every combination must exist as a tag.
        for(int i = 0; i < 4; i++)
        {
            for(int j = 0; j < 26; j++)
            {
                Destroy(GameObject.FindGameObjectWithTag(tagName[i] + cityNo[j]));
            }
        }

        // Removes one object tagged "dice(Clone)", if present.
        Destroy(GameObject.FindGameObjectWithTag("dice(Clone)"));
        stop1.SetActive(false);
        stop2.SetActive(false);
        stop3.SetActive(false);
        stop4.SetActive(false);

        // Every player starts with 12000; the price labels are filled from these values after
        // reset returns.
        PlayerPrefs.SetInt("PlayerMoney", 12000);
        PlayerPrefs.SetInt("Player2Money", 12000);
        PlayerPrefs.SetInt("Player3Money", 12000);
        PlayerPrefs.SetInt("Player4Money", 12000);

        Player1.transform.position = GlobalValue.p1_startPos;
        Player2.transform.position = GlobalValue.p2_startPos;
        Player3.transform.position = GlobalValue.p3_startPos;
        Player4.transform.position = GlobalValue.p4_startPos;

        GlobalValue.PlayerMoveNo = 0;
        GlobalValue.CompPlayer2No = 0;
        GlobalValue.CompPlayer3No = 0;
        GlobalValue.CompPlayer4No = 0;
        GlobalValue.PlayerDice = true;
        GlobalValue.Player2Turn = false;
        GlobalValue.Player3Turn = false;
        GlobalValue.Player4turn = false;
        GlobalValue.stop = true;
        GlobalValue.enemyTurn = true;
        // Cleared here with the rest of the game state so a new game does not inherit it.
        QuitScript.exit = false;
        // One pass clears all nine 36-slot square arrays, so no square stays owned or mortgaged
        // from a previous game.
        for (int i = 0; i < 36; i++)
        {
            GlobalValue.city[i] = false;
            GlobalValue.Player1City[i] = false;
            GlobalValue.mortCity[i] = false;
            GlobalValue.Player2City[i] = false;
            GlobalValue.player2Mort_city[i] = false;
            GlobalValue.Player3City[i] = false;
            GlobalValue.player3Mort_city[i] = false;
            GlobalValue.Player4City[i] = false;
            GlobalValue.player4Mort_city[i] = false;
        }
        // The auction counter, panel flags, total and the image and home counters go back to zero
        // or false.
        GlobalValue.auction_no = 0;
        GlobalValue.afterAuctionPanel = false;
        GlobalValue.afterTMRPanel = false;
        GlobalValue.total = 0;
        GlobalValue.imgno2 = 0;
        GlobalValue.imgno3 = 0;
        GlobalValue.imgno4 = 0;
        GlobalValue.homeno2 = 0;
        GlobalValue.homeno3 = 0;
        GlobalValue.homeno4 = 0;
    }
}
