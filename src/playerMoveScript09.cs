/*
 * Moves the human player's token round a 36-square board. When the shared dice flag is set during
 * this player's turn, it advances GlobalValue.PlayerMoveNo, walks the token square by square, and
 * after a fixed delay applies the landed square's effect: a fine, a chance card, rent, or the city
 * purchase panel. Each player's money lives in PlayerPrefs under its own key, so every change is
 * read, adjusted, written back and mirrored into the price labels. The turn ends through
 * PlayersTurnOver, which writes into the matching TurnClass09 entry held by the turn system. When
 * debt or a panel needs input, TMRPanel is shown instead, and Update ends the turn once
 * GlobalValue.afterTMRPanel is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class playerMoveScript09 : MonoBehaviour
{
    public Canvas canvas;
    /// <summary>
    /// Start finds this entry by matching this object's name against the turn system's player list;
    /// this script both reads and clears its isTurn flag.
    /// </summary>
    public turnSystemScript09 turnSystem;
    public TurnClass09 turnClass;
    public bool isTurn;
    public GameObject Player1, Player1ImgOnPanel, giveUpBtn;
    /// <summary>
    /// Board square positions indexed by square number 0 to 35; PlayerMove places the token on them
    /// one at a time.
    /// </summary>
    public GameObject[] points;

    /*Different Panels ****************************/
    public GameObject cityPanel, auctionPanel, Incometax_CommuPanel, Chance_RollAgainPanel, Chance_RepeatMovesPanel,
        Club_HousePanel,JailPanel, RestHousePanel, TMRPanel, RentPanel;
    /*********************************************/
    /****************Rent Panel*******************/
    public GameObject rentTakerImg, rentGiverImg;
    public Text rent_panel_value_txt;
    /*********************************************/
   
    public Sprite[] home;
    /// <summary>
    /// Indexed by character number minus one, and by the imgno2 to imgno4 indices that the player
    /// manager derives for the opponents.
    /// </summary>
    public Sprite[] player_faces;
    public GameObject HomeImg;

    public GameObject buy_btn_disable_reason_txt;
   
    /// <summary>
    /// turn counts turns handed over automatically while the token sits on square 9 or 27, and it
    /// is reset to 0 on each roll. defaultVal seeds PlayerMoney the first time the game runs.
    /// </summary>
    int turn, defaultVal = 12000;

    //City Panel Texts
   public Text CityNameTxt, RentTxt, MortgageTxt, PriceText;
    /// <summary>
    /// Parallel arrays indexed together over 26 entries: cityPanelPoints gives each city's board
    /// square, and the other arrays hold that city's name, rent, mortgage and price.
    /// </summary>
    public string[] cityName;
    public int[] cityPanelPoints,RentValue,MortgageValue,PriceValue;
    /***********************/
    public Text totalPriceTxt,player2PriceTxt, player3PriceTxt, player4PriceTxt;
    public Button BuyBtn;

    /// <summary>
    /// floatingTxt is a template whose text is overwritten and then cloned for each money change,
    /// so it keeps the last amount shown.
    /// </summary>
    public GameObject stop1, floatingTxt;

    //Win Lose Panel
    public GameObject win_losePanel;
    public Text congratsTxt, winTxt;
    /****************************/
    
    /*Music*/
    public AudioSource money_sound, button_Clickedsound;
    public AudioClip button_clicked_clip;
   
    /******************************************************
     ***************ON START FUNCTION**********************
     ******************************************************/
    void Start()
    {
        // Keys are seeded only when missing, so saved money and the win and lose counts carry over
        // between runs.
        if (!PlayerPrefs.HasKey("PlayerMoney"))
            PlayerPrefs.SetInt("PlayerMoney", defaultVal);

        if (!PlayerPrefs.HasKey("PlayerBuyHome"))
            PlayerPrefs.SetInt("PlayerBuyHome", 0);

        if (!PlayerPrefs.HasKey("win"))
            PlayerPrefs.SetInt("win", 0);

        if (!PlayerPrefs.HasKey("lose"))
            PlayerPrefs.SetInt("lose", 0);

        totalPriceTxt.text = "$" + PlayerPrefs.GetInt("PlayerMoney").ToString();

        turnSystem = GameObject.Find("Turn-basedSystem").GetComponent<turnSystemScript09>();
        // If several entries share this object's name, the last one wins; if none match, turnClass
        // keeps the value assigned in the inspector.
        foreach (TurnClass09 t in turnSystem.playersGroup)
        {
            if (t.playerGameObject.name == this.gameObject.name)
            {
                turnClass = t;
            }
        }
    }
    /******************************************************
     ***************ON UPDATE FUNCTION********************
     ******************************************************/
    void Update()
    {
        // Re-applies the chosen character sprite every frame; a CharacterNo of 0 leaves the
        // current sprite.
        int imgVar = PlayerPrefs.GetInt("CharacterNo");
        if (imgVar > 0)
            Player1.GetComponent<SpriteRenderer>().sprite = player_faces[imgVar-1];

        if (!GlobalValue.game_pause)
        {
            isTurn = turnClass.isTurn;

            // Squares 9 and 27 end turns automatically. The check already fires on the frame after
            // the roll, while the token is still moving. With turn starting at 0, landing on 9
            // ends that turn and then skips two more turns (turn 1 and 2), and square 27 skips
            // one. After that the player may roll again.
            if (GlobalValue.PlayerMoveNo == 9 && isTurn)
            {
                if (turn < 3)//This condition is for moving one step ahead cause we are holding one step back.!!!
                {
                    PlayersTurnOver();
                    turn++;
                }
            }
            else if (GlobalValue.PlayerMoveNo == 27 && isTurn)
            {
                if (turn < 2)//This condition is for moving one step ahead cause we are holding one step back.!!!
                {
                    PlayersTurnOver();
                    turn++;
                }
            }
            if (isTurn)
            {
                Player1ImgOnPanel.GetComponent<Image>().color = Color.gray;
            }
            else
                Player1ImgOnPanel.GetComponent<Image>().color = Color.white;
            if (isTurn)
            {
                // Bankruptcy check: with negative money, count the cities this player owns that
                // are not mortgaged in mortCity. The game is lost only when none remain.
                int playerMoney = PlayerPrefs.GetInt("PlayerMoney");
                if (playerMoney < 0)
                {
                    GlobalValue.total = 0;
                    for(int i=0; i<36;i++)
                    {
                        if (!GlobalValue.mortCity[i] && GlobalValue.Player1City[i])
                            GlobalValue.total++;
                    }
                    Debug.Log("GlobalValue.total value :" + GlobalValue.total);
                    // The activeSelf test makes the loss count once, since this block otherwise
                    // runs every frame while the money stays negative.
                    if (GlobalValue.total == 0 && playerMoney < 0 && !win_losePanel.activeSelf)
                    {
                        /*Game over, we are out of money and we have sold all our properties
                          You lose**/
                        int lose = PlayerPrefs.GetInt("lose");
                        lose += 1;
                        PlayerPrefs.SetInt("lose", lose);
                        Debug.Log("player OUT:");
                        stop1.SetActive(true);
                        congratsTxt.text = "Sorry";
                        winTxt.text = "You lose...";
                        win_losePanel.SetActive(true);
                        GlobalValue.enemyTurn = false;
                    }

                }
            }
           
            //Movement
            if (isTurn && GlobalValue.diceClicked)
            {
                // PlayerMoveNo may go past 35 here; PlayerMove wraps it back. diceClicked is
                // cleared in the same frame, so the move starts once per roll.
                turn = 0;
                GlobalValue.PlayerMoveNo = GlobalValue.PlayerMoveNo + GlobalValue.diceNo;
                StartCoroutine(wait());/*Make it just like for loops we need delay for 
                                         Animation. My first approach was using a for loop
                                         which was not a grt idea*/
                GlobalValue.diceClicked = false;
            }
            //Deactivating GiveUp Button
            if(PlayerPrefs.GetInt("PlayerMoney") > 0)
            {
                // Hidden only when money is above 0; at exactly 0 the button keeps whatever state
                // it had.
                giveUpBtn.SetActive(false);
            }

           
            // afterTMRPanel is set outside this script. The flag is acted on only during this
            // player's turn and then cleared, so the turn ends once.
            if(GlobalValue.afterTMRPanel&& isTurn)
            {
                PlayersTurnOver();
                GlobalValue.afterTMRPanel = false;
            }
        }
    }
    /******************************************************
     ***********WAIT FUNCTION FOR PLAYER MOVEMENT WITH DIFFERENT 
     * ******************DELAYS**********************
     ******************************************************/
    IEnumerator wait()
    {
        int playerMoney = PlayerPrefs.GetInt("PlayerMoney");//To get the latest money status
        // PlayerMove runs alongside at 0.3 s per square, and the delay below lets it finish before
        // the square is resolved. Example: a roll of 3 walks for 0.9 s within the 1.5 s wait, and
        // a roll of 6 walks for 1.8 s within 2.5 s.
        StartCoroutine(PlayerMove());
        if (GlobalValue.diceNo < 4)
            yield return new WaitForSeconds(1.5f);
        else if (GlobalValue.diceNo >=4)
        {
            yield return new WaitForSeconds(2.5f);
        }
               
        if (GlobalValue.PlayerMoveNo == 9 || GlobalValue.PlayerMoveNo == 27)//Jail .. deduction of money
        {

            if (GlobalValue.PlayerMoveNo == 9)
            {
                playerMoney = playerMoney - 300;
                money_sound.Play();
                floatingTxt.GetComponent<Text>().text = "-300";
                GameObject go = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                go.transform.SetParent(canvas.transform);
                // SetParent keeps world position and scale by default, so after parenting to the
                // canvas the clone's local scale is reset to 1. destroyFloatingTxt removes a
                // tagged text after 1.1 s.
                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                StartCoroutine(destroyFloatingTxt());
                PlayerPrefs.SetInt("PlayerMoney", playerMoney);
                totalPriceTxt.text = "$" + playerMoney.ToString();
                JailPanel.SetActive(true);
                StartCoroutine(destroyJailPanel());
            }
            else if (GlobalValue.PlayerMoveNo == 27)
            {
                // Square 27 only shows its panel here; ending the turn for 9 and 27 is left to the
                // counter in Update.
                RestHousePanel.SetActive(true);
                StartCoroutine(destroyRestHousePanel());
            }

        }


        else if (GlobalValue.PlayerMoveNo == 5 || GlobalValue.PlayerMoveNo == 16 || GlobalValue.PlayerMoveNo == 29 || GlobalValue.PlayerMoveNo == 31)//Income Tax Or Commuinty Chest -> -500
        {
            playerMoney = playerMoney - 500;
            money_sound.Play();
            floatingTxt.GetComponent<Text>().text = "-500";
            GameObject go = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
            go.transform.SetParent(canvas.transform);
            go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            StartCoroutine(destroyFloatingTxt());
            PlayerPrefs.SetInt("PlayerMoney", playerMoney);
            totalPriceTxt.text = "$" + playerMoney.ToString();
            Incometax_CommuPanel.SetActive(true);
            StartCoroutine(destroyTaxPanel());
            // A negative balance keeps the turn open and shows TMRPanel with the give-up button;
            // otherwise the turn ends at once.
            if (playerMoney<0)
            {
                /* If player owes money activating the tax
                 reality room here TMRpanel*****************/
                giveUpBtn.SetActive(true);
                TMRPanel.SetActive(true);
            }
            else
            {
                giveUpBtn.SetActive(false);
                PlayersTurnOver();
            }

        }
        else if (GlobalValue.PlayerMoveNo == 7 || GlobalValue.PlayerMoveNo == 20 || GlobalValue.PlayerMoveNo == 18)
        {
            if (GlobalValue.PlayerMoveNo == 7)//Repeat Moves Chance
            {
                Chance_RepeatMovesPanel.SetActive(true);
                StartCoroutine(destroyChanceRepeateMovesPanel());
                // Moves again by the same dice value and re-runs this whole sequence for the new
                // square. Example: on 7 with a roll of 3, the token walks 8, 9, 10, and square 10
                // is then resolved.
                GlobalValue.PlayerMoveNo = GlobalValue.PlayerMoveNo + GlobalValue.diceNo;
                StartCoroutine(wait());
               
            }
            else if (GlobalValue.PlayerMoveNo == 20)//RollAgain Chance
            {
                Chance_RollAgainPanel.SetActive(true);
                StartCoroutine(destroyChanceRollAgainPanel());
                // The turn is not ended on this square; only PlayerDice is set, unlike the other
                // squares.
                GlobalValue.PlayerDice = true;//IMP Point !!!

            }
            else if (GlobalValue.PlayerMoveNo == 18)
            {
                Club_HousePanel.SetActive(true);
                StartCoroutine(destroyClubHousePanel());
                // Costs 200, with the same debt handling as the tax squares.
                playerMoney = playerMoney - 200;
                money_sound.Play();
                floatingTxt.GetComponent<Text>().text = "-200";
                GameObject go = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                go.transform.SetParent(canvas.transform);
                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                StartCoroutine(destroyFloatingTxt());
                PlayerPrefs.SetInt("PlayerMoney", playerMoney);
                totalPriceTxt.text = "$" + playerMoney.ToString();
                if (playerMoney<0)
                {
                    /* If player owes money activating the tax
                     reality room here TMRpanel*****************/
                    giveUpBtn.SetActive(true);
                    TMRPanel.SetActive(true);
                }
                else
                {
                    giveUpBtn.SetActive(false);
                    PlayersTurnOver();
                }
            }


        }
        else if (GlobalValue.PlayerMoveNo != 0)//This is for city Panel
        {
            // Linear search of the 26 city entries for the landed square. GlobalValue.city and the
            // owner arrays are indexed by square number, not by city index.
            for (int i = 0; i < 26; i++)
            {
                if (GlobalValue.PlayerMoveNo == cityPanelPoints[i])
                {
                    if (!GlobalValue.city[cityPanelPoints[i]])
                    {
                        cityPanel.SetActive(true);
                        CityNameTxt.text = cityName[i].ToString();
                        RentTxt.text = RentValue[i].ToString();
                        MortgageTxt.text = MortgageValue[i].ToString();
                        PriceText.text = "$ " + PriceValue[i].ToString();

                        // The buy button is enabled only when money strictly exceeds the price, so
                        // an exact balance disables it, while Buy itself accepts equality.
                        if(playerMoney<=PriceValue[i])
                        {
                            BuyBtn.interactable = false;
                            buy_btn_disable_reason_txt.SetActive(true);
                        }
                        else
                        {
                            BuyBtn.interactable = true;
                            buy_btn_disable_reason_txt.SetActive(false);
                        }
                    }
                    else
                    {
                        // Re-read from PlayerPrefs so any change saved while the token moved is
                        // counted before rent is charged.
                        playerMoney = PlayerPrefs.GetInt("PlayerMoney");
                        // The owner is found by checking Player2City, Player3City and Player4City
                        // in that order; rent is charged only if that owner has not mortgaged the
                        // square.
                        if (GlobalValue.Player2City[cityPanelPoints[i]])
                        {
                            if (!GlobalValue.player2Mort_city[cityPanelPoints[i]])
                            {
                                RentPanel.SetActive(true);
                                if (PlayerPrefs.GetInt("CharacterNo") > 0)
                                    rentGiverImg.GetComponent<Image>().sprite
                                        = player_faces[PlayerPrefs.GetInt("CharacterNo") - 1];
                                // The taker face uses imgno2, the index the player manager gave
                                // opponent 2's slot, so the rent panel matches the face shown for
                                // that opponent.
                                rentTakerImg.GetComponent<Image>().sprite
                                    =player_faces[GlobalValue.imgno2];
                                rent_panel_value_txt.text ="$" + RentValue[i].ToString();
                                StartCoroutine(false_rentPanel());
                                // Rent moves between two PlayerPrefs keys: the owner gains
                                // RentValue[i] and this player loses it. Example: a rent of 200
                                // with balances of 1000 and 150 leaves the owner at 1200 and this
                                // player at -50, which opens TMRPanel.
                                int ownerMoney = PlayerPrefs.GetInt("Player2Money");
                                ownerMoney = ownerMoney + RentValue[i];
                                PlayerPrefs.SetInt("Player2Money",ownerMoney);
                                player2PriceTxt.text = "$" + ownerMoney.ToString();
                                /******************Player Money*****************/
                                playerMoney = playerMoney - RentValue[i];
                                money_sound.Play();
                                floatingTxt.GetComponent<Text>().text = "-" + RentValue[i].ToString();
                                GameObject go = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                                go.transform.SetParent(canvas.transform);
                                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                                StartCoroutine(destroyFloatingTxt());
                                PlayerPrefs.SetInt("PlayerMoney", playerMoney);
                                totalPriceTxt.text = "$" + playerMoney.ToString();
                                if (playerMoney < 0)
                                {
                                    /* If player owes money activating the tax
                                     reality room here TMRpanel*****************/
                                    giveUpBtn.SetActive(true);
                                    TMRPanel.SetActive(true);
                                }
                                else
                                {
                                    giveUpBtn.SetActive(false);
                                    PlayersTurnOver();
                                }
                            }
                            else
                            {
                                // The owner's square is mortgaged, so no rent is charged. TMRPanel
                                // is shown, and the turn ends through afterTMRPanel.
                                TMRPanel.SetActive(true);
                            }

                        }
                        else if (GlobalValue.Player3City[cityPanelPoints[i]])
                        {
                            // Same rent handling as opponent 2, using Player3Money and imgno3.
                            if(!GlobalValue.player3Mort_city[cityPanelPoints[i]])
                            {
                                RentPanel.SetActive(true);
                                if (PlayerPrefs.GetInt("CharacterNo") > 0)
                                    rentGiverImg.GetComponent<Image>().sprite
                                        = player_faces[PlayerPrefs.GetInt("CharacterNo") - 1];
                                rentTakerImg.GetComponent<Image>().sprite
                                     = player_faces[GlobalValue.imgno3];
                                rent_panel_value_txt.text ="$" + RentValue[i].ToString();
                                StartCoroutine(false_rentPanel());
                                int ownerMoney = PlayerPrefs.GetInt("Player3Money");
                                ownerMoney = ownerMoney + RentValue[i];
                                PlayerPrefs.SetInt("Player3Money", ownerMoney);
                                player3PriceTxt.text = "$" + ownerMoney.ToString();

                                
                                /**************Player 1 Money***************/
                                playerMoney = playerMoney - RentValue[i];
                                money_sound.Play();
                                floatingTxt.GetComponent<Text>().text = "-" + RentValue[i].ToString();
                                GameObject go = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                                go.transform.SetParent(canvas.transform);
                                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                                StartCoroutine(destroyFloatingTxt());
                                PlayerPrefs.SetInt("PlayerMoney", playerMoney);
                                totalPriceTxt.text = "$" + playerMoney.ToString();
                                if (playerMoney < 0)
                                {
                                    /* If player owes money activating the tax
                                     reality room here TMRpanel*****************/
                                    giveUpBtn.SetActive(true);
                                    TMRPanel.SetActive(true);
                                }
                                else
                                {
                                    giveUpBtn.SetActive(false);
                                    PlayersTurnOver();
                                }
                            }
                            else
                            {
                                TMRPanel.SetActive(true);
                            }
                               

                        }
                        else if (GlobalValue.Player4City[cityPanelPoints[i]])
                        {
                            // Same rent handling, using Player4Money and imgno4.
                            if(!GlobalValue.player4Mort_city[cityPanelPoints[i]])
                            {
                                RentPanel.SetActive(true);
                                if (PlayerPrefs.GetInt("CharacterNo") > 0)
                                    rentGiverImg.GetComponent<Image>().sprite
                                        = player_faces[PlayerPrefs.GetInt("CharacterNo") - 1];
                                rentTakerImg.GetComponent<Image>().sprite
                                     = player_faces[GlobalValue.imgno4];
                                rent_panel_value_txt.text = "$" + RentValue[i].ToString();
                                StartCoroutine(false_rentPanel());
                                int ownerMoney = PlayerPrefs.GetInt("Player4Money");
                                ownerMoney = ownerMoney + RentValue[i];
                                PlayerPrefs.SetInt("Player4Money", ownerMoney);
                                player4PriceTxt.text = "$" + ownerMoney.ToString();

                                playerMoney = playerMoney - RentValue[i];
                                money_sound.Play();
                                floatingTxt.GetComponent<Text>().text = "-" + RentValue[i].ToString();
                                GameObject go = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                                go.transform.SetParent(canvas.transform);
                                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                                StartCoroutine(destroyFloatingTxt());
                                PlayerPrefs.SetInt("PlayerMoney", playerMoney);
                                totalPriceTxt.text = "$" + playerMoney.ToString();
                                if (playerMoney < 0)
                                {
                                    /* If player owes money activating the tax
                                     reality room here TMRpanel*****************/
                                    giveUpBtn.SetActive(true);
                                    TMRPanel.SetActive(true);
                                }
                                else
                                {
                                    giveUpBtn.SetActive(false);
                                    PlayersTurnOver();
                                }
                            }
                            else
                            {
                                TMRPanel.SetActive(true);
                            }
                        }
                        else
                        {
                            // The square is owned, but not by opponent 2, 3 or 4, so no rent is
                            // charged and only TMRPanel opens.
                            TMRPanel.SetActive(true);
                        }

                    }
                }

            }
        }
        else                                /*This is for go panel*/
        {
            // Square 0 needs nothing beyond the bonus PlayerMove already paid. PlayerMove also
            // ends the turn when it wraps to exactly 0, and calling again only rewrites the same
            // flags.
            PlayersTurnOver();
        }
    }
    /******************************************************
     ***********PLAYER MOVE******************
     ******************************************************/
    IEnumerator PlayerMove()
    {
        // PlayerMoveNo already holds the destination, so x is the first square after the start.
        // Example: from 33 with a roll of 5, PlayerMoveNo is 38 and x is 34.
        int x = GlobalValue.PlayerMoveNo - GlobalValue.diceNo + 1;

        /*To check whether we need to update the GO value*/
        for (int i = x; i <= GlobalValue.PlayerMoveNo; ++i)
        {
            // Reaching index 36 means passing GO: pay 1000 once, walk the remaining squares from
            // 0, then wrap PlayerMoveNo. Continuing the example, the token visits 34, 35, then 0,
            // 1, 2, and PlayerMoveNo becomes 2.
            if (i > 35)
            {
                int playerMoney = PlayerPrefs.GetInt("PlayerMoney");
                playerMoney = playerMoney + 1000;
                money_sound.Play();
                floatingTxt.GetComponent<Text>().text ="+1000";
                GameObject go = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                go.transform.SetParent(canvas.transform);
                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                StartCoroutine(destroyFloatingTxt());
                PlayerPrefs.SetInt("PlayerMoney", playerMoney);
                totalPriceTxt.text = "$" + playerMoney.ToString();
                // j runs from 0 up to PlayerMoveNo minus 36 inclusive, so square 0 is visited too.
                for (int j = 0; j < GlobalValue.PlayerMoveNo -35; j++)
                {

                    this.transform.position = points[j].transform.position;
                    yield return new WaitForSeconds(.3f);
                }
                GlobalValue.PlayerMoveNo -= 36;
                if (GlobalValue.PlayerMoveNo == 0)
                {
                    PlayersTurnOver();

                }
                // Leaves the outer loop, whose bound was the unwrapped destination.
                break;
            }
            else
            {
                this.transform.position = points[i].transform.position;
                yield return new WaitForSeconds(.3f);
            }

        }

    }
    /******************************************************
     ***********OTHER PANELS FUNCTIONS******************
     ******************************************************/
    IEnumerator false_rentPanel()
    {
        // The rent panel closes after 0.6 s and the other info panels after 0.8 s. These
        // coroutines only hide panels; the square's effect has already been applied.
        yield return new WaitForSeconds(.6f);
        RentPanel.SetActive(false);
    }
    IEnumerator destroyTaxPanel()
    {
        yield return new WaitForSeconds(.8f);
        Incometax_CommuPanel.SetActive(false);
    }
    IEnumerator destroyChanceRollAgainPanel()
    {
        yield return new WaitForSeconds(.8f);
        Chance_RollAgainPanel.SetActive(false);
    }
    IEnumerator destroyChanceRepeateMovesPanel()
    {
        yield return new WaitForSeconds(.8f);
        Chance_RepeatMovesPanel.SetActive(false);
    }
    IEnumerator destroyClubHousePanel()
    {
        yield return new WaitForSeconds(.8f);
        Club_HousePanel.SetActive(false);
    }
    IEnumerator destroyJailPanel()
    {
        yield return new WaitForSeconds(.8f);
        JailPanel.SetActive(false);
    }
    IEnumerator destroyRestHousePanel()
    {
        yield return new WaitForSeconds(.8f);
        RestHousePanel.SetActive(false);
    }
   
    void PlayersTurnOver()
    {
        // Clearing the local copy as well makes the rest of this frame's Update treat the turn as
        // over. wasTurnPrev marks the entry for the turn system.
        isTurn = false;
        turnClass.isTurn = isTurn;
        turnClass.wasTurnPrev = true;
    }
    /******************************************************
     ***********BUY BUTTON**********************
     ******************************************************/
    public void Buy()
    {
        // Buy button handler: finds the city for the current square, charges its price if
        // affordable, places a home marker there and records ownership.
        int playerMoney = PlayerPrefs.GetInt("PlayerMoney");
        for (int i = 0; i < 26; i++)
        {
            if (GlobalValue.PlayerMoveNo == cityPanelPoints[i])
            {
                // The price is taken only when money covers it, with equality allowed; the label
                // is refreshed either way.
                if (playerMoney >= PriceValue[i])
                {
                    playerMoney = playerMoney - PriceValue[i];

                    money_sound.Play();
                    floatingTxt.GetComponent<Text>().text = "-" + PriceValue[i].ToString();
                    GameObject go = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                    go.transform.SetParent(canvas.transform);
                    go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    StartCoroutine(destroyFloatingTxt());
                   
                }
                totalPriceTxt.text = "$" + playerMoney.ToString();


                // HomeImg is the marker template, and its sprite follows the saved HomeNo; a value
                // of 0 leaves it unchanged.
                if (PlayerPrefs.GetInt("HomeNo") > 0)
                    HomeImg.GetComponent<SpriteRenderer>().sprite = home[PlayerPrefs.GetInt("HomeNo") - 1];
                // Marker placement by board side. Squares 1 to 8 use fixed y -2.3 and the square's
                // x; 10 to 17 use fixed x -1.9 and the square's y; 19 to 26 use fixed y 2.1; 28 to
                // 35 use fixed x 1.9. The first and last square of each side get fixed
                // coordinates, and no marker is placed for squares 0, 9, 18 or 27.
                if (GlobalValue.PlayerMoveNo > 0 && GlobalValue.PlayerMoveNo < 9)
                {
                    if (GlobalValue.PlayerMoveNo == 1)
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(1.9f, -2.3F, 0)
                        , Quaternion.identity);
                        // The tag is home plus the square number. Unity requires each such tag to
                        // exist in the project's tag list, or assigning it throws.
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                    else if (GlobalValue.PlayerMoveNo == 8)
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(-1.9f, -2.3F, 0)
                        , Quaternion.identity);
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                    else
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(points[GlobalValue.PlayerMoveNo].transform.position.x, -2.3F, 0)
                        , Quaternion.identity);
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                }
                else if (GlobalValue.PlayerMoveNo > 9 && GlobalValue.PlayerMoveNo < 18)
                {
                    if (GlobalValue.PlayerMoveNo == 10)
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(-1.9f, -2F, 0)
                        , Quaternion.identity);
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                    else if (GlobalValue.PlayerMoveNo == 17)
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(-1.9f, 1.8F, 0)
                        , Quaternion.identity);
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                    else
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(-1.9f, points[GlobalValue.PlayerMoveNo].transform.position.y, 0)
                        , Quaternion.identity);
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                }
                else if (GlobalValue.PlayerMoveNo > 18 && GlobalValue.PlayerMoveNo < 27)
                {
                    if (GlobalValue.PlayerMoveNo == 19)
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(-1.85f, 2.1F, 0)
                        , Quaternion.identity);
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                    else if (GlobalValue.PlayerMoveNo == 26)
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(1.85f, 2.1F, 0)
                        , Quaternion.identity);
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                    else
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(points[GlobalValue.PlayerMoveNo].transform.position.x, 2.1F, 0)
                        , Quaternion.identity);
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                }
                else if (GlobalValue.PlayerMoveNo > 27 && GlobalValue.PlayerMoveNo < 36)
                {
                    if (GlobalValue.PlayerMoveNo == 28)
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(1.9f, 1.8F, 0)
                        , Quaternion.identity);
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                    else if (GlobalValue.PlayerMoveNo == 35)
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(1.9f, -2F, 0)
                        , Quaternion.identity);
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                    else
                    {
                        GameObject homeClone = Instantiate(HomeImg, new Vector3(1.9f, points[GlobalValue.PlayerMoveNo].transform.position.y, 0)
                        , Quaternion.identity);
                        homeClone.gameObject.tag = "home" + cityPanelPoints[i].ToString();
                    }
                }
                // city marks the square as owned by anyone, and Player1City as owned by this
                // player. Both are indexed by square number and read by the rent and bankruptcy
                // checks.
                GlobalValue.city[cityPanelPoints[i]] = true;
                GlobalValue.Player1City[cityPanelPoints[i]] = true;
            }
        }
        // Saved after the loop. TMRPanel then lets the player finish, and Update ends the turn
        // once afterTMRPanel is set.
        PlayerPrefs.SetInt("PlayerMoney", playerMoney);
        cityPanel.SetActive(false);
        TMRPanel.SetActive(true);
    }

    /******************************************************
     *********    ACCOUNTION BUTTON        ************************
     ******************************************************/
    public void Acution()
    {
        // Auction button handler: stores the square being auctioned in auction_no for the auction
        // panel and swaps the city panel for it.
        auctionPanel.SetActive(true);
        GlobalValue.auction_no = GlobalValue.PlayerMoveNo;
        cityPanel.SetActive(false);
    }

    IEnumerator destroyFloatingTxt()
    {
        yield return new WaitForSeconds(1.100f);
        // FindGameObjectWithTag returns a single object, so each call removes one floating text
        // tagged text, 1.1 s after it was spawned.
        Destroy(GameObject.FindGameObjectWithTag("text"));
    }
    /************Sound Effect on Button Clicked**************/
    public void buttonClickedSound()
    {
        // PlayOneShot lets rapid clicks overlap instead of restarting the clip.
        button_Clickedsound.PlayOneShot(button_clicked_clip);
    }
   
}
