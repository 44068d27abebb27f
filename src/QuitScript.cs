/*
 * Handles the quit-confirmation dialog and returns a running game to its starting state. yes sets
 * the static exit flag, runs reset, hides every in-game panel, brings back the menu and
 * player-selection panels and shows a top AdMob banner; no just closes the dialog. Both set
 * Time.timeScale to 1, so game time runs at normal speed after either choice. reset removes
 * spawned property markers and the dice, refills all four players' money to 12000, puts the tokens
 * on their start positions and clears the ownership and mortgage flags shared through GlobalValue.
 */
using EasyMobile;
using UnityEngine;

public class QuitScript : MonoBehaviour {
    public GameObject QuitPanel,MenuPanel,PlayerSelectionPanel,Player1,Player2,Player3,Player4;
    public GameObject stop1,stop2,stop3,stop4;
   
    public GameObject CityPAnelForComputer,CityPanel, RentPanel, IncomTaxPanel, Club_HousePanel,Chance_RepeatMovesPanel, Chance_RollAgainPanel,JailPanel,RestHousePanel,AuctionPanel,TradePanel,MortgagePanel, RedeemPanel,TMRPanel, player_money_less_display_panel;
 
    public UnityEngine.UI.Text player1Price, player2Price, player3Price, player4Price;

    public string[] tagName;
    public int[] cityNo;
    /// <summary>
    /// Static, so other scripts can read it without a reference to this component; only yes sets it
    /// here, and nothing in this file clears it.
    /// </summary>
    public static bool exit = false;
    public AudioSource button_Clickedsound;
    public AudioClip button_clicked_clip;
    // Use this for initialization
    void Start () {
   
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void buttonClickedSound(){
        button_Clickedsound.PlayOneShot(button_clicked_clip);
    }

    public void yes()
    {
        exit = true;
        reset();

        CityPAnelForComputer.SetActive(false);
        CityPanel.SetActive(false);
        RentPanel.SetActive(false);
        IncomTaxPanel.SetActive(false);
        Club_HousePanel.SetActive(false);
        Chance_RepeatMovesPanel.SetActive(false);
        Chance_RollAgainPanel.SetActive(false);
        JailPanel.SetActive(false);
        RestHousePanel.SetActive(false);
        AuctionPanel.SetActive(false);
        TradePanel.SetActive(false);
        MortgagePanel.SetActive(false);
        RedeemPanel.SetActive(false);
        TMRPanel.SetActive(false);
        player_money_less_display_panel.SetActive(false);

        MenuPanel.SetActive(true);
        PlayerSelectionPanel.SetActive(true);
        QuitPanel.SetActive(false);
        Time.timeScale = 1f;
        AdManager.ShowBannerAd(BannerAdNetwork.AdMob, BannerAdPosition.Top, BannerAdSize.Banner);

    }

    public void no()
    {
        QuitPanel.SetActive(false);
        Time.timeScale = 1f;
    }

     public void reset()
    {
        // Each marker tag is one of the first four tagName entries joined with one of the first 26
        // cityNo entries, so both arrays must hold at least that many items or indexing throws.
        for (int i = 0; i < 4; i++){    
            for (int j = 0; j < 26; j++){          
                Destroy(GameObject.FindGameObjectWithTag(tagName[i] + cityNo[j]));         
            }
        }

        // Only one object carrying this tag is found and destroyed per call.
        Destroy(GameObject.FindGameObjectWithTag("dice(Clone)"));     

        stop1.SetActive(false);
        stop2.SetActive(false);
        stop3.SetActive(false);
        stop4.SetActive(false);

        // Money lives in PlayerPrefs under these four keys, so the starting balance is what any
        // script reading those keys sees next.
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

        // Clears indexes 0 to 35 of every ownership and mortgage array, so each array must hold at
        // least 36 entries.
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


        // Also clears the auction and post-panel flags, the total, and the image and home indexes
        // that other scripts use to pick sprites, such as TradeManager's playerImgs.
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
