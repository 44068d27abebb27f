/*
 * Automates the turns of the seats named Player2, Player3 and Player4 on a 36-square board. Update
 * watches the shared turn flags, and when this object's turn and GlobalValue.enemyTurn are both
 * set, it rolls the die and starts WaitAndMove. WaitAndMove advances the stored position, walks
 * the token with MovePlayer2/3/4 and then calls check, which settles the landing square through
 * rent, purchase, auction, tax or chance. Money lives in PlayerPrefs keys, while positions and
 * ownership live in static GlobalValue fields. Update also mortgages or eliminates a seat whose
 * money drops below zero, and shows the win panel once all three seats are out.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// One instance serves exactly one seat, chosen by matching this GameObject's name against the turn
/// system's player list, but each instance holds references for all three seats so that rent can be
/// paid between them.
/// </summary>
public class enemyMoveScript09 : MonoBehaviour
{
    /// <summary>
    /// Parent for the floating "+rent" text clones created in check, so that they are drawn inside
    /// the UI canvas rather than in world space.
    /// </summary>
    public Canvas canvas;

    /// <summary>
    /// Looked up in Start by the exact object name "Turn-basedSystem". Its playersGroup list
    /// supplies the entry this script reads and writes.
    /// </summary>
    public turnSystemScript09 turnSystem;
    /// <summary>
    /// This seat's entry in the turn system's list. Update reads its isTurn flag, and enemyTurnOver
    /// clears isTurn and sets wasTurnPrev when the seat is done.
    /// </summary>
    public TurnClass09 turnClass;
    /// <summary>
    /// Copied from turnClass.isTurn at the top of every unpaused frame. enemyTurnOver also clears
    /// it, so the checks later in the same Update see the turn as already over.
    /// </summary>
    public bool isTurn;

    /// <summary>
    /// Token objects whose sprites are reset from the GlobalValue image numbers on every frame,
    /// whether or not the game is paused.
    /// </summary>
    public GameObject Player2, Player3, Player4;
    /// <summary>
    /// Panel portraits that Update tints gray during that seat's turn and white otherwise.
    /// </summary>
    public GameObject Player2ImgOnPanel, Player3ImgOnPanel, Player4ImgOnPanel;

    /// <summary>
    /// RentPanel is filled with the payee's face in rentTakerImg, the payer's face in rentGiverImg,
    /// and the amount. false_rentPanel hides it again after 0.6 seconds.
    /// </summary>
    public GameObject RentPanel, rentTakerImg, rentGiverImg;
    public Text rent_panel_value_txt;

    /// <summary>
    /// Board squares indexed by square number 0 to 35. MovePlayer2/3/4 move this object onto them
    /// step by step, and check reads their x or y coordinate when placing a home.
    /// </summary>
    public GameObject[] points;
    public GameObject dice;
    /// <summary>
    /// Template instantiated at the die's position on every roll. destroyDiceAnim removes one
    /// object tagged "dice(Clone)" a second later.
    /// </summary>
    public GameObject diceanim;
    /// <summary>
    /// imgs is indexed by the die value, 1 to 6, so it needs at least seven entries. home is
    /// indexed by GlobalValue.homeno2..4. faces is indexed by GlobalValue.imgno2..4, and by
    /// CharacterNo minus one for the seat stored under "PlayerMoney".
    /// </summary>
    public Sprite[] imgs, home, faces;

    /// <summary>
    /// Per-seat counters for squares 9 and 27. WaitAndMove resets a counter to 0 when that seat
    /// moves, and Update raises it each time it ends a turn spent on one of those squares.
    /// </summary>
    int turn2, turn3, turn4;
    /// <summary>
    /// Balance labels, always written as "$" followed by the integer just stored in PlayerPrefs, so
    /// the label and the saved value stay equal.
    /// </summary>
    public Text totalPlayer2, totalPlayer3, totalPlayer4, totalPlayer1;

    /// <summary>
    /// Starting balance, written to a PlayerPrefs key only when that key is absent. Balances
    /// therefore carry over between scene loads until something else resets the keys.
    /// </summary>
    int defaultVal = 12000;

    /// <summary>
    /// Parallel arrays indexed by city number 0 to 25, with cityPoints mapping each city to its
    /// board square. The GlobalValue ownership arrays are indexed by square instead. For example,
    /// if cityPoints[3] were 4, landing on square 4 would charge RentValue[3] but read ownership
    /// from GlobalValue.city[4].
    /// </summary>
    public int[] cityPoints, RentValue, MortgageValue, PriceValue;
    /// <summary>
    /// cityName is shown on the purchase panel. Update builds the tags of the homes to destroy on
    /// elimination from tagName[0], tagName[1] and tagName[2] followed by the square number, for
    /// Player2, Player3 and Player4 respectively.
    /// </summary>
    public string[] cityName, tagName;

    /// <summary>
    /// HomeImg is the template cloned for every purchased home; its sprite is swapped to the
    /// buyer's home image just before each clone. The panels listed here are opened by check and
    /// closed by the matching false_ coroutines.
    /// </summary>
    public GameObject HomeImg, auctionPanel, cityPanelForComputer, Incometax_CommuPanel, Chance_RollAgainPanel;
    public GameObject Chance_RepeatMovesPanel, Club_HousePanel, JailPanel, RestHousePanel;
    public Text cityPanelRentBy, cityPanelMortage, cityPanelPriceValue, cityPanelCityName;


    /// <summary>
    /// cityNo holds the square of the city currently being mortgaged. no2/no3/no4 count that seat's
    /// owned, unmortgaged cities and decide when a seat with negative money is eliminated.
    /// </summary>
    int cityNo2, cityNo3, cityNo4, no2, no3, no4;
    /// <summary>
    /// Holds the home most recently placed for each seat. It is only needed long enough to set its
    /// tag, which is how Update later finds the home to gray out or destroy.
    /// </summary>
    GameObject player2clone, player3clone, player4clone;

    /// <summary>
    /// Activated when a seat is eliminated. The win check in Update fires only when all three are
    /// active.
    /// </summary>
    public GameObject stop2, stop3, stop4;
    public GameObject floatingTxt;

    /// <summary>
    /// Shared end-of-game panel. Its own active state is the guard that keeps the win count from
    /// being raised more than once.
    /// </summary>
    public GameObject win_losePanel;
    public Text congratsTxt, winTxt;

    public AudioSource dice_sound;
    public AudioSource money_sound;

    /// <summary>
    /// Notice shown whenever a seat starts its turn with negative money. It is hidden 0.8 seconds
    /// later by false_player_mony_less_display_panel.
    /// </summary>
    public GameObject player_money_less_display_panel;
    public Text player_name_on_money_less_panel;

    // Use this for initialization
    void Start()
    {
        // Each of the three balances is seeded independently, so a missing key gets 12000 without
        // touching balances that already exist.
        if (!PlayerPrefs.HasKey("Player2Money"))
        {
            PlayerPrefs.SetInt("Player2Money", defaultVal);
        }
        if (!PlayerPrefs.HasKey("Player3Money"))
        {
            PlayerPrefs.SetInt("Player3Money", defaultVal);
        }
        if (!PlayerPrefs.HasKey("Player4Money"))
        {
            PlayerPrefs.SetInt("Player4Money", defaultVal);
        }
        turnSystem = GameObject.Find("Turn-basedSystem").GetComponent<turnSystemScript09>();

        // The entry is matched by GameObject name, and the last match wins. If nothing matches,
        // turnClass keeps whatever value it had before, and every later access goes through it.
        foreach (TurnClass09 temp in turnSystem.playersGroup)
        {
            if (temp.playerGameObject.name == this.gameObject.name)
            {
                turnClass = temp;
            }
        }

        // Shows the stored balances at load. The human seat's label, totalPlayer1, is only written
        // here when that seat receives rent.
        totalPlayer2.text = "$" + PlayerPrefs.GetInt("Player2Money");
        totalPlayer3.text = "$" + PlayerPrefs.GetInt("Player3Money");
        totalPlayer4.text = "$" + PlayerPrefs.GetInt("Player4Money");
    }

    // Update is called once per frame
    void Update()
    {
        // On quit, this seat's turn flags are cleared and every coroutine of this component is
        // stopped, so pending moves, checks and turn endings never run.
        if (QuitScript.exit)
        {
            turnClass.isTurn = false;
            turnClass.wasTurnPrev = false;
            StopAllCoroutines();
            return;
        }
        // Runs before the pause check, so token faces follow GlobalValue.imgno2..4 even while the
        // game is paused.
        Player2.GetComponent<SpriteRenderer>().sprite = faces[GlobalValue.imgno2];
        Player3.GetComponent<SpriteRenderer>().sprite = faces[GlobalValue.imgno3];
        Player4.GetComponent<SpriteRenderer>().sprite = faces[GlobalValue.imgno4];
        // While paused, all turn logic below is skipped for the frame. Coroutines that are already
        // running are not stopped by this check.
        if (!GlobalValue.game_pause)
        {
            isTurn = turnClass.isTurn;

            // Each branch handles one seat, chosen by the name of this instance's turn entry. The
            // three branches differ only in which keys, arrays, labels and tag prefixes they use.
            if (turnClass.playerGameObject.name == "Player2")
            {
                if (isTurn == true)
                {
                    Player2ImgOnPanel.GetComponent<Image>().color = Color.gray;
                }
                else
                {
                    Player2ImgOnPanel.GetComponent<Image>().color = Color.white;
                }

                // Runs on every frame of this seat's turn, not just once. While the balance stays
                // negative, each frame mortgages at most one more city.
                if (isTurn)
                {
                    int player2Money = PlayerPrefs.GetInt("Player2Money");
                    if (player2Money < 0)
                    {
                        Debug.Log("player 2 money is less 0");
                        player_money_less_display_panel.SetActive(true);
                        player_name_on_money_less_panel.text = "Player 2";
                        StartCoroutine(false_player_mony_less_display_panel());

                        // Counts the owned cities not yet mortgaged. The count is rebuilt from
                        // scratch each frame, so it always reflects the mortgages made in earlier
                        // frames.
                        no2 = 0;

                        for (int i = 0; i < 36; i++)
                        {
                            if (!GlobalValue.player2Mort_city[i])
                            {
                                if (GlobalValue.Player2City[i])
                                {
                                    no2++;
                                }
                            }
                        }

                       

                        // Mortgages only the first owned, unmortgaged city per frame, adds its
                        // MortgageValue and grays its home. For example, at -300 with cities worth
                        // 200 and 250: frame one gives -100 with one city left, and frame two
                        // gives 150.
                        for (int i = 0; i < 36; i++)
                        {
                            if (GlobalValue.Player2City[i])
                            {
                                if (!GlobalValue.player2Mort_city[i])
                                {
                                    Debug.Log("player 2 buyed city:" + i);
                                    cityNo2 = i;
                                    // Finds the city number for the board square, because
                                    // MortgageValue is indexed by city and not by square. no2
                                    // drops by one for each match, so it reaches 0 after the last
                                    // city is mortgaged.
                                    for (int j = 0; j < 26; j++)
                                    {

                                        if (cityPoints[j] == cityNo2)
                                        {
                                            Debug.Log("j:" + j);

                                            player2Money = player2Money + MortgageValue[j];
                                            money_sound.Play();
                                            PlayerPrefs.SetInt("Player2Money", player2Money);
                                            totalPlayer2.text = "$" + player2Money;
                                            GlobalValue.player2Mort_city[cityNo2] = true;
                                            GameObject.FindGameObjectWithTag("player2home" + cityNo2).GetComponent<SpriteRenderer>().color = Color.gray;
                                            Debug.Log("player2Money:" + player2Money);

                                            no2--;

                                        }
                                    }
                                    break;
                                }
                            }
                        }

                        // Eliminates the seat when nothing is left to mortgage and the balance is
                        // still negative. This can happen in the same frame that the last city was
                        // mortgaged.
                        if (no2 == 0 && player2Money < 0)
                        {
                            stop2.SetActive(true);
                            // Frees every square this seat owned, clears its mortgage flags and
                            // destroys its home object, so those cities become unowned again for
                            // the remaining seats.
                            for (int i = 0; i < 36; i++)
                            {
                                if (GlobalValue.city[i])
                                {
                                    if (GlobalValue.Player2City[i])
                                    {
                                        GlobalValue.city[i] = false;
                                        GlobalValue.Player2City[i] = false;
                                        GlobalValue.player2Mort_city[i] = false;
                                        Destroy(GameObject.FindGameObjectWithTag(tagName[0] + i));
                                    }
                                }
                            }
                            // Ends the turn after elimination. Because stop2 is now active, the
                            // win check further down can see this seat as out.
                            enemyTurnOver();
                        }

                    }

                }

                // Square 9 ends the turn immediately, with no roll, while turn2 is below 3. The
                // first call happens in the frame after WaitAndMove sets the position to 9, while
                // the token is still walking, which leaves turn2 at 1. The next two turns on 9 are
                // then ended the same way, and the turn after that rolls.
                if (GlobalValue.CompPlayer2No == 9 && isTurn == true)
                {
                    Debug.Log("In 9 ==================>>>>>>>>>turn 2 value before +: " + turn2);
                    if (turn2 < 3)
                    {
                        enemyTurnOver();
                        turn2++;

                    }

                }
                else if (GlobalValue.CompPlayer2No == 27 && isTurn == true)
                {
                    Debug.Log("In 27 ==================>>>>>>>>>turn 2 value before +: " + turn2);

                    if (turn2 < 2)
                    {
                        enemyTurnOver();
                        turn2++;
                    }

                }
            }
            else if (turnClass.playerGameObject.name == "Player3")
            {

                // Player3 branch: the same steps as Player2, using the Player3 keys, arrays and
                // labels, the player3home tags and tagName[1].
                if (isTurn == true)
                {
                    Player3ImgOnPanel.GetComponent<Image>().color = Color.gray;
                }
                else
                {
                    Player3ImgOnPanel.GetComponent<Image>().color = Color.white;
                }

                // Negative-balance handling for Player3, including mortgaging one city per frame
                // and elimination when no unmortgaged city remains.
                if (isTurn)
                {
                    int player3Money = PlayerPrefs.GetInt("Player3Money");
                    if (player3Money < 0)
                    {
                        player_money_less_display_panel.SetActive(true);
                        player_name_on_money_less_panel.text = "Player 3";
                        StartCoroutine(false_player_mony_less_display_panel());

                        no3 = 0;

                        for (int i = 0; i < 36; i++)
                        {
                            if (!GlobalValue.player3Mort_city[i])
                            {
                                if (GlobalValue.Player3City[i])
                                {
                                    no3++;
                                }
                            }
                        }

                        for (int i = 0; i < 36; i++)
                        {
                            if (GlobalValue.Player3City[i])
                            {
                                if (!GlobalValue.player3Mort_city[i])
                                {
                                    cityNo3 = i;
                                    for (int j = 0; j < 26; j++)
                                    {

                                        if (cityPoints[j] == cityNo3)
                                        {

                                            player3Money = player3Money + MortgageValue[j];
                                            money_sound.Play();
                                            PlayerPrefs.SetInt("Player3Money", player3Money);
                                            totalPlayer3.text = "$" + player3Money;
                                            GlobalValue.player3Mort_city[cityNo3] = true;
                                            GameObject.FindGameObjectWithTag("player3home" + cityNo3).GetComponent<SpriteRenderer>().color = Color.gray;

                                            no3--;

                                        }
                                    }
                                    break;
                                }
                            }
                        }

                        if (no3 == 0 && player3Money < 0)
                        {
                            stop3.SetActive(true);
                            for (int i = 0; i < 36; i++)
                            {
                                if (GlobalValue.city[i])
                                {
                                    if (GlobalValue.Player3City[i])
                                    {
                                        GlobalValue.city[i] = false;
                                        GlobalValue.Player3City[i] = false;
                                        GlobalValue.player3Mort_city[i] = false;
                                        Destroy(GameObject.FindGameObjectWithTag(tagName[1] + i));
                                    }
                                }
                            }
                            enemyTurnOver();
                        }
                    }

                }

                // Same square-9 and square-27 turn limits as for Player2, counted with turn3.
                if (GlobalValue.CompPlayer3No == 9 && isTurn == true)
                {
                    Debug.Log("In 9 ==================>>>>>>>>>turn 3 value before +: " + turn3);
                    if (turn3 < 3)
                    {
                        enemyTurnOver();
                        turn3++;

                    }

                }
                else if (GlobalValue.CompPlayer3No == 27 && isTurn == true)
                {
                    Debug.Log("In 27 ==================>>>>>>>>>turn 3 value before +: " + turn3);

                    if (turn3 < 2)
                    {
                        enemyTurnOver();
                        turn3++;
                    }

                }
            }
            else if (turnClass.playerGameObject.name == "Player4")
            {

                // Player4 branch: the same steps as Player2, using the Player4 keys, arrays and
                // labels, the player4home tags and tagName[2].
                if (isTurn == true)
                {
                    Player4ImgOnPanel.GetComponent<Image>().color = Color.gray;
                }
                else
                {
                    Player4ImgOnPanel.GetComponent<Image>().color = Color.white;
                }

                // Negative-balance handling for Player4, mirroring the other two seats.
                if (isTurn)
                {
                    int player4Money = PlayerPrefs.GetInt("Player4Money");
                    if (player4Money < 0)
                    {
                        player_money_less_display_panel.SetActive(true);
                        player_name_on_money_less_panel.text = "Player 4";
                        StartCoroutine(false_player_mony_less_display_panel());

                        no4 = 0;
                        for (int i = 0; i < 36; i++)
                        {
                            if (!GlobalValue.player4Mort_city[i])
                            {
                                if (GlobalValue.Player4City[i])
                                {
                                    no4++;
                                }
                            }
                        }

                        for (int i = 0; i < 36; i++)
                        {
                            if (GlobalValue.Player4City[i])
                            {
                                if (!GlobalValue.player4Mort_city[i])
                                {
                                    cityNo4 = i;
                                    for (int j = 0; j < 26; j++)
                                    {

                                        if (cityPoints[j] == cityNo4)
                                        {

                                            player4Money = player4Money + MortgageValue[j];
                                            money_sound.Play();
                                            PlayerPrefs.SetInt("Player4Money", player4Money);
                                            totalPlayer4.text = "$" + player4Money;
                                            GlobalValue.player4Mort_city[cityNo4] = true;
                                            GameObject.FindGameObjectWithTag("player4home" + cityNo4).GetComponent<SpriteRenderer>().color = Color.gray;

                                            no4--;

                                        }
                                    }
                                    break;
                                }
                            }
                        }

                        if (no4 == 0 && player4Money < 0)
                        {
                            stop4.SetActive(true);
                            for (int i = 0; i < 36; i++)
                            {
                                if (GlobalValue.city[i])
                                {
                                    if (GlobalValue.Player4City[i])
                                    {
                                        GlobalValue.city[i] = false;
                                        GlobalValue.Player4City[i] = false;
                                        GlobalValue.player4Mort_city[i] = false;
                                        Destroy(GameObject.FindGameObjectWithTag(tagName[2] + i));
                                    }
                                }
                            }
                            enemyTurnOver();
                        }
                    }

                }

                // Same square-9 and square-27 turn limits, counted with turn4.
                if (GlobalValue.CompPlayer4No == 9 && isTurn == true)
                {
                    Debug.Log("In 9 ==================>>>>>>>>>turn 4 value before +: " + turn4);
                    if (turn4 < 3)
                    {
                        enemyTurnOver();
                        turn4++;

                    }

                }
                else if (GlobalValue.CompPlayer4No == 27 && isTurn == true)
                {
                    Debug.Log("In 27 ==================>>>>>>>>>turn 4 value before +: " + turn4);
                    if (turn4 < 2)
                    {
                        enemyTurnOver();
                        turn4++;
                    }

                }

            }
            // Every instance evaluates this, but SetActive takes effect at once, so the first
            // instance to pass shows the panel and the others then fail the activeSelf test. The
            // stored "win" count is therefore raised only once.
            if (stop2.activeSelf == true && stop3.activeSelf == true && stop4.activeSelf == true && !win_losePanel.activeSelf)
            {
                int tempwin = PlayerPrefs.GetInt("win");
                tempwin++;
                PlayerPrefs.SetInt("win", tempwin);
                congratsTxt.text = "Congratulation";
                winTxt.text = "You win...";
                win_losePanel.SetActive(true);
            }
            // Starts a roll only when this seat holds the turn and the shared enemyTurn flag is
            // set. The flag is cleared right away so later frames of the same turn do not roll
            // again, and enemyTurnOver sets it back for the next seat.
            if (isTurn == true && GlobalValue.enemyTurn == true)
            {
                dicePlay();
                StartCoroutine("WaitAndMove");
                GlobalValue.enemyTurn = false;
            }

            // A set afterTMRPanel flag ends the current turn of whichever seat holds it, and is
            // then cleared so it is used only once.
            if (GlobalValue.afterTMRPanel == true && isTurn == true)
            {
                enemyTurnOver();
                GlobalValue.afterTMRPanel = false;
            }



        }
    }
    /// <summary>
    /// Waits 2 seconds for the dice animation, moves the seat, then waits another 2.1 seconds
    /// before check. The second wait covers the longest walk, six steps of 0.3 seconds each, so the
    /// wrap-around correction in MovePlayer2/3/4 has finished before check reads the position.
    /// </summary>
    IEnumerator WaitAndMove()
    {

        yield return new WaitForSeconds(2);

        if (turnClass.playerGameObject.name == "Player2")
        {
            turn2 = 0;
            // The position is advanced before the walk starts. MovePlayer2 rebuilds the starting
            // square as the new position minus diceNo, so diceNo must not change between these two
            // lines.
            GlobalValue.CompPlayer2No = GlobalValue.CompPlayer2No + GlobalValue.diceNo;
            StartCoroutine(MovePlayer2());
        }
        else if (turnClass.playerGameObject.name == "Player3")
        {
            turn3 = 0;
            GlobalValue.CompPlayer3No = GlobalValue.CompPlayer3No + GlobalValue.diceNo;
            StartCoroutine(MovePlayer3());
        }
        else if (turnClass.playerGameObject.name == "Player4")
        {
            turn4 = 0;
            GlobalValue.CompPlayer4No = GlobalValue.CompPlayer4No + GlobalValue.diceNo;
            StartCoroutine(MovePlayer4());
        }


        yield return new WaitForSeconds(2.1f);

        // Settles the square the seat landed on. Most outcomes queue wait2, which ends the turn
        // one second later.
        check();

        StopCoroutine("WaitAndMove");

    }

    /// <summary>
    /// The three balances are read once at the start. The tax, fine and purchase branches subtract
    /// from these copies, while the rent branches reread the payer's balance into payerMoney.
    /// </summary>
    void check()
    {
        int player2Money = PlayerPrefs.GetInt("Player2Money");
        int player3Money = PlayerPrefs.GetInt("Player3Money");
        int player4Money = PlayerPrefs.GetInt("Player4Money");
        if (turnClass.playerGameObject.name == "Player2")
        {
            // Squares 9 and 27 only show their panels, and square 9 also charges 300. Neither
            // queues wait2, because Update ends turns on these squares itself.
            if (GlobalValue.CompPlayer2No == 9 || GlobalValue.CompPlayer2No == 27)
            {
                if (GlobalValue.CompPlayer2No == 9)
                {
                    JailPanel.SetActive(true);
                    StartCoroutine(false_JailPanel());

                    player2Money = player2Money - 300;
                    money_sound.Play();
                    PlayerPrefs.SetInt("Player2Money", player2Money);
                    totalPlayer2.text = "$" + player2Money;

                }
                else if (GlobalValue.CompPlayer2No == 27)
                {
                    RestHousePanel.SetActive(true);
                    StartCoroutine(false_RestHousePanel());
                }
            }
            else if (GlobalValue.CompPlayer2No == 5 || GlobalValue.CompPlayer2No == 16 || GlobalValue.CompPlayer2No == 29 || GlobalValue.CompPlayer2No == 31)
            {
                Incometax_CommuPanel.SetActive(true);
                StartCoroutine(false_TaxPanel());
                player2Money = player2Money - 500;
                money_sound.Play();
                PlayerPrefs.SetInt("Player2Money", player2Money);
                totalPlayer2.text = "$" + player2Money;
                StartCoroutine(wait2());
            }
            else if (GlobalValue.CompPlayer2No == 7)
            {
                Chance_RepeatMovesPanel.SetActive(true);
                StartCoroutine(false_ChanceRepeateMovesPanel());

                // wait_for_diceNo2 walks the token and then calls check again for the new square,
                // so the turn ends from that second resolution.
                GlobalValue.CompPlayer2No = GlobalValue.CompPlayer2No + GlobalValue.diceNo;
                StartCoroutine(wait_for_diceNo2());

            }
            else if (GlobalValue.CompPlayer2No == 20)
            {
                Chance_RollAgainPanel.SetActive(true);
                StartCoroutine(false_ChanceRollAgainPanel());

                dicePlay();

                GlobalValue.CompPlayer2No = GlobalValue.CompPlayer2No + GlobalValue.diceNo;
                StartCoroutine(wait_for_diceNo2());

            }
            else if (GlobalValue.CompPlayer2No == 18)
            {
                Club_HousePanel.SetActive(true);
                StartCoroutine(false_ClubHousePanel());

                player2Money = player2Money - 200;

                money_sound.Play();
                PlayerPrefs.SetInt("Player2Money", player2Money);
                totalPlayer2.text = "$" + player2Money;
                StartCoroutine(wait2());
            }
            else
            {
                // Every other non-zero square is looked up among the 26 city squares. Square 0
                // goes to the else branch below and just ends the turn.
                if (GlobalValue.CompPlayer2No != 0)
                {
                    int payerMoney = PlayerPrefs.GetInt("Player2Money");
                    for (int i = 0; i <= 25; i++)
                    {


                        // i is the city number, used for RentValue, PriceValue, MortgageValue and
                        // cityName. cityPoints[i] is the board square, used for every GlobalValue
                        // ownership array.
                        if (GlobalValue.CompPlayer2No == cityPoints[i])
                        {

                            // An owned city pays rent to whichever seat's ownership array marks
                            // it, unless that owner has mortgaged it. A city owned by this seat
                            // itself matches none of these owners, so it falls through to the last
                            // else and costs nothing.
                            if (GlobalValue.city[cityPoints[i]] == true)
                            {
                                // This owner is the seat stored under the "PlayerMoney" key. Its
                                // ownership array is Player1City and its mortgage flags are
                                // mortCity.
                                if (GlobalValue.Player1City[cityPoints[i]] == true)
                                {
                                    if (GlobalValue.mortCity[cityPoints[i]] == false)
                                    {
                                        RentPanel.SetActive(true);
                                        // The payee's face is set only when CharacterNo is
                                        // positive, because faces is read at CharacterNo minus
                                        // one. Otherwise the panel keeps its previous sprite.
                                        if (PlayerPrefs.GetInt("CharacterNo") > 0)
                                            rentTakerImg.GetComponent<Image>().sprite = faces[PlayerPrefs.GetInt("CharacterNo") - 1];
                                        rentGiverImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno2];
                                        rent_panel_value_txt.text = "$" + RentValue[i].ToString();

                                        StartCoroutine(false_rentPanel());

                                        // Pays RentValue[i] to the owner and takes the same amount
                                        // from the payer, so the total money across seats does not
                                        // change. A floating "+amount" clone is also shown under
                                        // the canvas and removed about 1.1 seconds later.
                                        int ownerMoney = PlayerPrefs.GetInt("PlayerMoney");

                                        ownerMoney = ownerMoney + RentValue[i];
                                        money_sound.Play();
                                        floatingTxt.GetComponent<Text>().text = "+" + RentValue[i];
                                        GameObject go = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                                        go.transform.SetParent(canvas.transform);
                                        go.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
                                        StartCoroutine(destroyFloatingTxt());
                                        PlayerPrefs.SetInt("PlayerMoney", ownerMoney);
                                        totalPlayer1.text = "$" + ownerMoney;

                                        // payerMoney was read from PlayerPrefs just before the
                                        // loop. This subtraction leaves the player2Money local
                                        // from the top of check unchanged.
                                        payerMoney = payerMoney - RentValue[i];
                                        PlayerPrefs.SetInt("Player2Money", payerMoney);
                                        totalPlayer2.text = "$" + payerMoney;



                                        StartCoroutine(wait2());
                                    }
                                    else
                                    {

                                        // A mortgaged city collects no rent; the turn just ends.
                                        StartCoroutine(wait2());
                                    }

                                }
                                else if (GlobalValue.Player3City[cityPoints[i]] == true)
                                {
                                    if (GlobalValue.player3Mort_city[cityPoints[i]] == false)
                                    {
                                        RentPanel.SetActive(true);
                                        rentTakerImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno3];
                                        rentGiverImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno2];
                                        rent_panel_value_txt.text = "$" + RentValue[i].ToString();

                                        StartCoroutine(false_rentPanel());

                                        int ownerMoney = PlayerPrefs.GetInt("Player3Money");

                                        ownerMoney = ownerMoney + RentValue[i];
                                        money_sound.Play();
                                        PlayerPrefs.SetInt("Player3Money", ownerMoney);
                                        totalPlayer3.text = "$" + ownerMoney;

                                        payerMoney = payerMoney - RentValue[i];
                                        PlayerPrefs.SetInt("Player2Money", payerMoney);
                                        totalPlayer2.text = "$" + payerMoney;

                                        StartCoroutine(wait2());
                                    }
                                    else
                                    {
                                        StartCoroutine(wait2());

                                    }


                                }
                                else if (GlobalValue.Player4City[cityPoints[i]] == true)
                                {
                                    if (GlobalValue.player4Mort_city[cityPoints[i]] == false)
                                    {
                                        RentPanel.SetActive(true);
                                        rentTakerImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno4];
                                        rentGiverImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno2];
                                        rent_panel_value_txt.text = "$" + RentValue[i].ToString();

                                        StartCoroutine(false_rentPanel());

                                        int ownerMoney = PlayerPrefs.GetInt("Player4Money");

                                        ownerMoney = ownerMoney + RentValue[i];
                                        money_sound.Play();
                                        PlayerPrefs.SetInt("Player4Money", ownerMoney);
                                        totalPlayer4.text = "$" + ownerMoney;

                                        payerMoney = payerMoney - RentValue[i];
                                        PlayerPrefs.SetInt("Player2Money", payerMoney);
                                        totalPlayer2.text = "$" + payerMoney;

                                        StartCoroutine(wait2());
                                    }
                                    else
                                    {
                                        StartCoroutine(wait2());
                                    }
                                }
                                else
                                {
                                    // The city is marked taken but none of the other seats own it,
                                    // which covers this seat's own cities. No money moves.
                                    StartCoroutine(wait2());
                                }




                            }


                            else
                            {

                                // The comparison is strict, so a seat with exactly the price
                                // cannot buy. For example, 1500 against a price of 1500 opens the
                                // auction instead.
                                if (player2Money > PriceValue[i])
                                {
                                    money_sound.Play();
                                    cityPanelForComputer.SetActive(true);
                                    cityPanelCityName.text = cityName[i].ToString();
                                    cityPanelRentBy.text = RentValue[i].ToString();
                                    cityPanelMortage.text = MortgageValue[i].ToString();
                                    cityPanelPriceValue.text = "$" + PriceValue[i].ToString();

                                    StartCoroutine(false_cityPanel());

                                    player2Money = player2Money - PriceValue[i];
                                    PlayerPrefs.SetInt("Player2Money", player2Money);
                                    totalPlayer2.text = "$" + player2Money;
                                    // The shared HomeImg template gets this seat's home sprite
                                    // before it is cloned, so each clone carries the buyer's
                                    // image.
                                    HomeImg.GetComponent<SpriteRenderer>().sprite = home[GlobalValue.homeno2];
                                    // Homes are placed along four runs of squares separated by 0,
                                    // 9, 18 and 27. On 1 to 8 the y is fixed at -2.3, on 10 to 17
                                    // the x is fixed at -1.9, on 19 to 26 the y is fixed at 2.1,
                                    // and on 28 to 35 the x is fixed at 1.9. The first and last
                                    // square of each run use hardcoded positions.
                                    if (GlobalValue.CompPlayer2No > 0 && GlobalValue.CompPlayer2No < 9)
                                    {
                                        if (GlobalValue.CompPlayer2No == 1)
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(1.9f, -2.3f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer2No == 8)
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(-1.9f, -2.3f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(points[GlobalValue.CompPlayer2No].transform.position.x, -2.3f, 0), Quaternion.identity);

                                        }


                                    }
                                    else if (GlobalValue.CompPlayer2No > 9 && GlobalValue.CompPlayer2No < 18)
                                    {
                                        if (GlobalValue.CompPlayer2No == 10)
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(-1.9f, -2f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer2No == 17)
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(-1.9f, 1.8f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(-1.9f, points[GlobalValue.CompPlayer2No].transform.position.y, 0), Quaternion.identity);

                                        }


                                    }
                                    else if (GlobalValue.CompPlayer2No > 18 && GlobalValue.CompPlayer2No < 27)
                                    {
                                        if (GlobalValue.CompPlayer2No == 19)
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(-1.85f, 2.1f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer2No == 26)
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(1.85f, 2.1f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(points[GlobalValue.CompPlayer2No].transform.position.x, 2.1f, 0), Quaternion.identity);

                                        }

                                    }
                                    else if (GlobalValue.CompPlayer2No > 27 && GlobalValue.CompPlayer2No < 36)
                                    {
                                        if (GlobalValue.CompPlayer2No == 28)
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(1.9f, 1.8f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer2No == 35)
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(1.9f, -2f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player2clone = Instantiate(HomeImg, new Vector3(1.9f, points[GlobalValue.CompPlayer2No].transform.position.y, 0), Quaternion.identity);

                                        }
                                    }

                                    // The tag "player2home" plus the square number is how Update
                                    // later finds this home to gray it on mortgage.
                                    player2clone.gameObject.tag = "player2home" + cityPoints[i];
                                    // Marks the square as taken and owned by this seat. Both
                                    // arrays are indexed by square, which the rent branches of all
                                    // seats rely on.
                                    GlobalValue.city[cityPoints[i]] = true;
                                    GlobalValue.Player2City[cityPoints[i]] = true;
                                    StartCoroutine(wait2());
                                }
                                else
                                {
                                    // Too little money opens the auction panel for this square
                                    // through GlobalValue.auction_no. No wait2 is queued here, so
                                    // the turn is not ended by this branch.
                                    auctionPanel.SetActive(true);
                                    GlobalValue.auction_no = GlobalValue.CompPlayer2No;

                                }



                            }
                        }
                    }
                }
                else
                {
                    // Landing on square 0 has no effect other than ending the turn.
                    StartCoroutine(wait2());
                }
            }


        }
        else if (turnClass.playerGameObject.name == "Player3")
        {
            if (GlobalValue.CompPlayer3No == 9 || GlobalValue.CompPlayer3No == 27)
            {
                if (GlobalValue.CompPlayer3No == 9)
                {
                    JailPanel.SetActive(true);
                    StartCoroutine(false_JailPanel());

                    player3Money = player3Money - 300;

                    money_sound.Play();
                    PlayerPrefs.SetInt("Player3Money", player3Money);
                    totalPlayer3.text = "$" + player3Money;

                }
                else if (GlobalValue.CompPlayer3No == 27)
                {
                    RestHousePanel.SetActive(true);
                    StartCoroutine(false_RestHousePanel());
                }
            }
            else if (GlobalValue.CompPlayer3No == 5 || GlobalValue.CompPlayer3No == 16 || GlobalValue.CompPlayer3No == 29 || GlobalValue.CompPlayer3No == 31)
            {
                Incometax_CommuPanel.SetActive(true);
                StartCoroutine(false_TaxPanel());
                player3Money = player3Money - 500;

                money_sound.Play();
                PlayerPrefs.SetInt("Player3Money", player3Money);
                totalPlayer3.text = "$" + player3Money;
                StartCoroutine(wait2());
            }
            else if (GlobalValue.CompPlayer3No == 7)
            {
                Chance_RepeatMovesPanel.SetActive(true);
                StartCoroutine(false_ChanceRepeateMovesPanel());

                GlobalValue.CompPlayer3No = GlobalValue.CompPlayer3No + GlobalValue.diceNo;
                StartCoroutine(wait_for_diceNo3());
            }
            else if (GlobalValue.CompPlayer3No == 20)
            {
                Chance_RollAgainPanel.SetActive(true);
                StartCoroutine(false_ChanceRollAgainPanel());

                dicePlay();

                GlobalValue.CompPlayer3No = GlobalValue.CompPlayer3No + GlobalValue.diceNo;
                StartCoroutine(wait_for_diceNo3());
            }
            else if (GlobalValue.CompPlayer3No == 18)
            {
                Club_HousePanel.SetActive(true);
                StartCoroutine(false_ClubHousePanel());

                player3Money = player3Money - 200;

                money_sound.Play();
                PlayerPrefs.SetInt("Player3Money", player3Money);
                totalPlayer3.text = "$" + player3Money;

                StartCoroutine(wait2());
            }
            else
            {
                if (GlobalValue.CompPlayer3No != 0)
                {
                    int payerMoney = PlayerPrefs.GetInt("Player3Money");
                    for (int i = 0; i <= 25; i++)
                    {


                        if (GlobalValue.CompPlayer3No == cityPoints[i])
                        {

                            if (GlobalValue.city[cityPoints[i]] == true)
                            {
                                if (GlobalValue.Player1City[cityPoints[i]] == true)
                                {
                                    if (GlobalValue.mortCity[cityPoints[i]] == false)
                                    {
                                        RentPanel.SetActive(true);
                                        if (PlayerPrefs.GetInt("CharacterNo") > 0)
                                            rentTakerImg.GetComponent<Image>().sprite = faces[PlayerPrefs.GetInt("CharacterNo") - 1];
                                        rentGiverImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno3];
                                        rent_panel_value_txt.text = "$" + RentValue[i].ToString();

                                        StartCoroutine(false_rentPanel());
                                        money_sound.Play();
                                        int ownerMoney = PlayerPrefs.GetInt("PlayerMoney");
                                        ownerMoney = ownerMoney + RentValue[i];
                                        floatingTxt.GetComponent<Text>().text = "+" + RentValue[i];
                                        GameObject go = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                                        go.transform.SetParent(canvas.transform);
                                        go.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
                                        StartCoroutine(destroyFloatingTxt());
                                        PlayerPrefs.SetInt("PlayerMoney", ownerMoney);
                                        totalPlayer1.text = "$" + ownerMoney;

                                        payerMoney = payerMoney - RentValue[i];
                                        PlayerPrefs.SetInt("Player3Money", payerMoney);
                                        totalPlayer3.text = "$" + payerMoney;



                                        StartCoroutine(wait2());
                                    }
                                    else
                                    {

                                        StartCoroutine(wait2());
                                    }

                                }
                                else if (GlobalValue.Player2City[cityPoints[i]] == true)
                                {
                                    if (GlobalValue.player2Mort_city[cityPoints[i]] == false)
                                    {
                                        RentPanel.SetActive(true);
                                        rentTakerImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno2];
                                        rentGiverImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno3];
                                        rent_panel_value_txt.text = "$" + RentValue[i].ToString();

                                        StartCoroutine(false_rentPanel());
                                        money_sound.Play();
                                        int ownerMoney = PlayerPrefs.GetInt("Player2Money");

                                        ownerMoney = ownerMoney + RentValue[i];

                                        PlayerPrefs.SetInt("Player2Money", ownerMoney);
                                        totalPlayer2.text = "$" + ownerMoney;

                                        payerMoney = payerMoney - RentValue[i];
                                        PlayerPrefs.SetInt("Player3Money", payerMoney);
                                        totalPlayer3.text = "$" + payerMoney;

                                        StartCoroutine(wait2());
                                    }
                                    else
                                    {
                                        StartCoroutine(wait2());

                                    }


                                }
                                else if (GlobalValue.Player4City[cityPoints[i]] == true)
                                {
                                    if (GlobalValue.player4Mort_city[cityPoints[i]] == false)
                                    {
                                        RentPanel.SetActive(true);
                                        rentTakerImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno4];
                                        rentGiverImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno3];
                                        rent_panel_value_txt.text = "$" + RentValue[i].ToString();

                                        StartCoroutine(false_rentPanel());
                                        money_sound.Play();
                                        int ownerMoney = PlayerPrefs.GetInt("Player4Money");

                                        ownerMoney = ownerMoney + RentValue[i];

                                        PlayerPrefs.SetInt("Player4Money", ownerMoney);
                                        totalPlayer4.text = "$" + ownerMoney;

                                        payerMoney = payerMoney - RentValue[i];
                                        PlayerPrefs.SetInt("Player3Money", payerMoney);
                                        totalPlayer3.text = "$" + payerMoney;

                                        StartCoroutine(wait2());
                                    }
                                    else
                                    {
                                        StartCoroutine(wait2());
                                    }
                                }
                                else
                                {
                                    StartCoroutine(wait2());
                                }




                            }


                            else
                            {

                                // Player3 buys only with strictly more money than the price, just
                                // like Player2.
                                if (player3Money > PriceValue[i])
                                {
                                    money_sound.Play();
                                    cityPanelForComputer.SetActive(true);
                                    cityPanelCityName.text = cityName[i].ToString();
                                    cityPanelRentBy.text = RentValue[i].ToString();
                                    cityPanelMortage.text = MortgageValue[i].ToString();
                                    cityPanelPriceValue.text = "$" + PriceValue[i].ToString();
                                    cityPanelForComputer.SetActive(true);
                                    StartCoroutine(false_cityPanel());

                                    player3Money = player3Money - PriceValue[i];
                                    PlayerPrefs.SetInt("Player3Money", player3Money);
                                    totalPlayer3.text = "$" + player3Money;
                                    HomeImg.GetComponent<SpriteRenderer>().sprite = home[GlobalValue.homeno3];
                                    if (GlobalValue.CompPlayer3No > 0 && GlobalValue.CompPlayer3No < 9)
                                    {
                                        if (GlobalValue.CompPlayer3No == 1)
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(1.9f, -2.3f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer3No == 8)
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(-1.9f, -2.3f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(points[GlobalValue.CompPlayer3No].transform.position.x, -2.3f, 0), Quaternion.identity);

                                        }


                                    }
                                    else if (GlobalValue.CompPlayer3No > 9 && GlobalValue.CompPlayer3No < 18)
                                    {
                                        if (GlobalValue.CompPlayer3No == 10)
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(-1.9f, -2f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer3No == 17)
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(-1.9f, 1.8f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(-1.9f, points[GlobalValue.CompPlayer3No].transform.position.y, 0), Quaternion.identity);

                                        }


                                    }
                                    else if (GlobalValue.CompPlayer3No > 18 && GlobalValue.CompPlayer3No < 27)
                                    {
                                        if (GlobalValue.CompPlayer3No == 19)
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(-1.85f, 2.1f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer3No == 26)
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(1.85f, 2.1f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(points[GlobalValue.CompPlayer3No].transform.position.x, 2.1f, 0), Quaternion.identity);

                                        }

                                    }
                                    else if (GlobalValue.CompPlayer3No > 27 && GlobalValue.CompPlayer3No < 36)
                                    {
                                        if (GlobalValue.CompPlayer3No == 28)
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(1.9f, 1.8f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer3No == 35)
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(1.9f, -2f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player3clone = Instantiate(HomeImg, new Vector3(1.9f, points[GlobalValue.CompPlayer3No].transform.position.y, 0), Quaternion.identity);

                                        }
                                    }

                                    // The home tag uses the player3home prefix, which Player3's
                                    // mortgage step later searches for.
                                    player3clone.gameObject.tag = "player3home" + cityPoints[i];
                                    GlobalValue.city[cityPoints[i]] = true;
                                    GlobalValue.Player3City[cityPoints[i]] = true;
                                    StartCoroutine(wait2());
                                }
                                else
                                {
                                    auctionPanel.SetActive(true);
                                    GlobalValue.auction_no = GlobalValue.CompPlayer3No;

                                }



                            }
                        }
                    }
                }
                else
                {
                    StartCoroutine(wait2());
                }

            }


        }
        else if (turnClass.playerGameObject.name == "Player4")
        {
            if (GlobalValue.CompPlayer4No == 9 || GlobalValue.CompPlayer4No == 27)
            {
                if (GlobalValue.CompPlayer4No == 9)
                {
                    JailPanel.SetActive(true);
                    StartCoroutine(false_JailPanel());

                    player4Money = player4Money - 300;
                    money_sound.Play();
                    PlayerPrefs.SetInt("Player4Money", player4Money);
                    totalPlayer4.text = "$" + player4Money;

                }
                else if (GlobalValue.CompPlayer4No == 27)
                {
                    RestHousePanel.SetActive(true);
                    StartCoroutine(false_RestHousePanel());
                }
            }
            else if (GlobalValue.CompPlayer4No == 5 || GlobalValue.CompPlayer4No == 16 || GlobalValue.CompPlayer4No == 29 || GlobalValue.CompPlayer4No == 31)
            {
                Incometax_CommuPanel.SetActive(true);
                StartCoroutine(false_TaxPanel());
                player4Money = player4Money - 500;
                money_sound.Play();
                PlayerPrefs.SetInt("Player4Money", player4Money);
                totalPlayer4.text = "$" + player4Money;
                StartCoroutine(wait2());
            }
            else if (GlobalValue.CompPlayer4No == 7)
            {
                Chance_RepeatMovesPanel.SetActive(true);
                StartCoroutine(false_ChanceRepeateMovesPanel());

                GlobalValue.CompPlayer4No = GlobalValue.CompPlayer4No + GlobalValue.diceNo;
                StartCoroutine(wait_for_diceNo4());
            }
            else if (GlobalValue.CompPlayer4No == 20)
            {
                Chance_RollAgainPanel.SetActive(true);
                StartCoroutine(false_ChanceRollAgainPanel());

                dicePlay();

                GlobalValue.CompPlayer4No = GlobalValue.CompPlayer4No + GlobalValue.diceNo;
                StartCoroutine(wait_for_diceNo4());
            }
            else if (GlobalValue.CompPlayer4No == 18)
            {
                Club_HousePanel.SetActive(true);
                StartCoroutine(false_ClubHousePanel());

                player4Money = player4Money - 200;
                money_sound.Play();
                PlayerPrefs.SetInt("Player4Money", player4Money);
                totalPlayer4.text = "$" + player4Money;
                StartCoroutine(wait2());
            }
            else
            {
                if (GlobalValue.CompPlayer4No != 0)
                {
                    int payerMoney = PlayerPrefs.GetInt("Player4Money");
                    for (int i = 0; i <= 25; i++)
                    {


                        if (GlobalValue.CompPlayer4No == cityPoints[i])
                        {

                            if (GlobalValue.city[cityPoints[i]] == true)
                            {
                                if (GlobalValue.Player1City[cityPoints[i]] == true)
                                {
                                    if (GlobalValue.mortCity[cityPoints[i]] == false)
                                    {
                                        RentPanel.SetActive(true);
                                        if (PlayerPrefs.GetInt("CharacterNo") > 0)
                                            rentTakerImg.GetComponent<Image>().sprite = faces[PlayerPrefs.GetInt("CharacterNo") - 1];
                                        rentGiverImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno4];
                                        rent_panel_value_txt.text = "$" + RentValue[i].ToString();

                                        StartCoroutine(false_rentPanel());
                                        money_sound.Play();
                                        int ownerMoney = PlayerPrefs.GetInt("PlayerMoney");
                                        ownerMoney = ownerMoney + RentValue[i];
                                        floatingTxt.GetComponent<Text>().text = "+" + RentValue[i];
                                        GameObject go = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                                        go.transform.SetParent(canvas.transform);
                                        go.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
                                        StartCoroutine(destroyFloatingTxt());
                                        PlayerPrefs.SetInt("PlayerMoney", ownerMoney);
                                        totalPlayer1.text = "$" + ownerMoney;

                                        payerMoney = payerMoney - RentValue[i];
                                        PlayerPrefs.SetInt("Player4Money", payerMoney);
                                        totalPlayer4.text = "$" + payerMoney;



                                        StartCoroutine(wait2());
                                    }
                                    else
                                    {

                                        StartCoroutine(wait2());
                                    }

                                }
                                else if (GlobalValue.Player2City[cityPoints[i]] == true)
                                {
                                    if (GlobalValue.player2Mort_city[cityPoints[i]] == false)
                                    {
                                        RentPanel.SetActive(true);
                                        rentTakerImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno2];
                                        rentGiverImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno4];
                                        rent_panel_value_txt.text = "$" + RentValue[i].ToString();

                                        StartCoroutine(false_rentPanel());
                                        money_sound.Play();
                                        int ownerMoney = PlayerPrefs.GetInt("Player2Money");

                                        ownerMoney = ownerMoney + RentValue[i];

                                        PlayerPrefs.SetInt("Player2Money", ownerMoney);
                                        totalPlayer2.text = "$" + ownerMoney;

                                        payerMoney = payerMoney - RentValue[i];
                                        PlayerPrefs.SetInt("Player4Money", payerMoney);
                                        totalPlayer4.text = "$" + payerMoney;

                                        StartCoroutine(wait2());
                                    }
                                    else
                                    {
                                        StartCoroutine(wait2());

                                    }


                                }
                                else if (GlobalValue.Player3City[cityPoints[i]] == true)
                                {
                                    if (GlobalValue.player3Mort_city[cityPoints[i]] == false)
                                    {
                                        RentPanel.SetActive(true);
                                        rentTakerImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno3];
                                        rentGiverImg.GetComponent<Image>().sprite = faces[GlobalValue.imgno4];
                                        rent_panel_value_txt.text = "$" + RentValue[i].ToString();

                                        StartCoroutine(false_rentPanel());
                                        money_sound.Play();
                                        int ownerMoney = PlayerPrefs.GetInt("Player3Money");

                                        ownerMoney = ownerMoney + RentValue[i];

                                        PlayerPrefs.SetInt("Player3Money", ownerMoney);
                                        totalPlayer3.text = "$" + ownerMoney;

                                        payerMoney = payerMoney - RentValue[i];
                                        PlayerPrefs.SetInt("Player4Money", payerMoney);
                                        totalPlayer4.text = "$" + payerMoney;

                                        StartCoroutine(wait2());
                                    }
                                    else
                                    {
                                        StartCoroutine(wait2());
                                    }
                                }
                                else
                                {
                                    StartCoroutine(wait2());
                                }




                            }


                            else
                            {

                                // Player4 buys only with strictly more money than the price, just
                                // like the other seats.
                                if (player4Money > PriceValue[i])
                                {
                                    money_sound.Play();
                                    cityPanelForComputer.SetActive(true);
                                    cityPanelCityName.text = cityName[i].ToString();
                                    cityPanelRentBy.text = RentValue[i].ToString();
                                    cityPanelMortage.text = MortgageValue[i].ToString();
                                    cityPanelPriceValue.text = "$" + PriceValue[i].ToString();
                                    cityPanelForComputer.SetActive(true);
                                    StartCoroutine(false_cityPanel());

                                    player4Money = player4Money - PriceValue[i];
                                    PlayerPrefs.SetInt("Player4Money", player4Money);
                                    totalPlayer4.text = "$" + player4Money;
                                    HomeImg.GetComponent<SpriteRenderer>().sprite = home[GlobalValue.homeno4];
                                    if (GlobalValue.CompPlayer4No > 0 && GlobalValue.CompPlayer4No < 9)
                                    {
                                        if (GlobalValue.CompPlayer4No == 1)
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(1.9f, -2.3f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer4No == 8)
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(-1.9f, -2.3f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(points[GlobalValue.CompPlayer4No].transform.position.x, -2.3f, 0), Quaternion.identity);

                                        }


                                    }
                                    else if (GlobalValue.CompPlayer4No > 9 && GlobalValue.CompPlayer4No < 18)
                                    {
                                        if (GlobalValue.CompPlayer4No == 10)
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(-1.9f, -2f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer4No == 17)
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(-1.9f, 1.8f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(-1.9f, points[GlobalValue.CompPlayer4No].transform.position.y, 0), Quaternion.identity);

                                        }


                                    }
                                    else if (GlobalValue.CompPlayer4No > 18 && GlobalValue.CompPlayer4No < 27)
                                    {
                                        if (GlobalValue.CompPlayer4No == 19)
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(-1.85f, 2.1f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer4No == 26)
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(1.85f, 2.1f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(points[GlobalValue.CompPlayer4No].transform.position.x, 2.1f, 0), Quaternion.identity);

                                        }

                                    }
                                    else if (GlobalValue.CompPlayer4No > 27 && GlobalValue.CompPlayer4No < 36)
                                    {
                                        if (GlobalValue.CompPlayer4No == 28)
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(1.9f, 1.8f, 0), Quaternion.identity);
                                        }
                                        else if (GlobalValue.CompPlayer4No == 35)
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(1.9f, -2f, 0), Quaternion.identity);
                                        }
                                        else
                                        {
                                            player4clone = Instantiate(HomeImg, new Vector3(1.9f, points[GlobalValue.CompPlayer4No].transform.position.y, 0), Quaternion.identity);

                                        }
                                    }

                                    // The home tag uses the player4home prefix, which Player4's
                                    // mortgage step later searches for.
                                    player4clone.gameObject.tag = "player4home" + cityPoints[i];
                                    GlobalValue.city[cityPoints[i]] = true;
                                    GlobalValue.Player4City[cityPoints[i]] = true;
                                    StartCoroutine(wait2());
                                }
                                else
                                {
                                    auctionPanel.SetActive(true);
                                    GlobalValue.auction_no = GlobalValue.CompPlayer4No;

                                }
                            }
                        }
                    }
                }
                else if (GlobalValue.CompPlayer4No == 0)
                {
                    StartCoroutine(wait2());
                }
            }


        }
    }
    /// <summary>
    /// Hands the turn back by clearing isTurn, setting wasTurnPrev and raising the shared enemyTurn
    /// flag. The guard makes any further call in the same turn change nothing, although the
    /// floating-text cleanup is still started on every call.
    /// </summary>
    void enemyTurnOver()
    {
        StartCoroutine(destroyFloatingTxt());
        if (!turnClass.isTurn)
            return;
        isTurn = false;
        turnClass.isTurn = isTurn;
        turnClass.wasTurnPrev = true;
        GlobalValue.enemyTurn = true;
    }

    /// <summary>
    /// Plays the sound, spawns the dice animation, and stores a new roll in GlobalValue.diceNo.
    /// Random.Range with integer bounds excludes the upper bound, so the roll is 1 to 6, which is
    /// also the index into imgs.
    /// </summary>
    void dicePlay()
    {
        dice_sound.Play();
        Instantiate(diceanim, dice.transform.position, Quaternion.identity);
        StartCoroutine(destroyDiceAnim());
        GlobalValue.diceNo = Random.Range(1, 7);
        dice.GetComponent<Image>().sprite = imgs[GlobalValue.diceNo];
    }

    /// <summary>
    /// Removes one spawned dice animation after a second, found by its tag.
    /// </summary>
    IEnumerator destroyDiceAnim()
    {
        yield return new WaitForSeconds(1);
        Destroy(GameObject.FindGameObjectWithTag("dice(Clone)"));
    }

    /// <summary>
    /// Walks from the square after the old position up to the new one, waiting 0.3 seconds per
    /// step. For example, from 33 with a roll of 5 the position is 38: the token steps onto 34 and
    /// 35, then at i = 36 the seat gains 1000, steps onto 0, 1 and 2, and the position is set to 2.
    /// </summary>
    IEnumerator MovePlayer2()
    {
        for (int i = GlobalValue.CompPlayer2No - GlobalValue.diceNo + 1; i <= GlobalValue.CompPlayer2No; i++)
        {
            // Passing square 35 pays the 1000 bonus once. The rest of the move is walked from
            // square 0 before the loop breaks.
            if (i > 35)
            {
                int player2Money = PlayerPrefs.GetInt("Player2Money");
                player2Money = player2Money + 1000;

                money_sound.Play();
                PlayerPrefs.SetInt("Player2Money", player2Money);
                totalPlayer2.text = "$" + player2Money;

                // CompPlayer2No minus 35 is the number of steps still left after square 35. Those
                // steps land on squares 0 up to CompPlayer2No minus 36.
                for (int j = 0; j < GlobalValue.CompPlayer2No - 35; j++)
                {
                    transform.position = points[j].transform.position;
                    yield return new WaitForSeconds(0.3f);
                }
                // Brings the stored position back into the range 0 to 35. This happens before the
                // 2.1-second wait in the caller ends, so check sees the wrapped value.
                if (GlobalValue.CompPlayer2No > 35)
                {
                    GlobalValue.CompPlayer2No = GlobalValue.CompPlayer2No - 36;
                }

                break;
            }
            transform.position = points[i].transform.position;
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Same walk and 1000 bonus for Player3, using CompPlayer3No and the Player3Money key.
    /// </summary>
    IEnumerator MovePlayer3()
    {
        for (int i = GlobalValue.CompPlayer3No - GlobalValue.diceNo + 1; i <= GlobalValue.CompPlayer3No; i++)
        {
            if (i > 35)
            {
                int player3Money = PlayerPrefs.GetInt("Player3Money");

                player3Money = player3Money + 1000;
                money_sound.Play();
                PlayerPrefs.SetInt("Player3Money", player3Money);
                totalPlayer3.text = "$" + player3Money;

                for (int j = 0; j < GlobalValue.CompPlayer3No - 35; j++)
                {
                    transform.position = points[j].transform.position;
                    yield return new WaitForSeconds(0.3f);
                }
                if (GlobalValue.CompPlayer3No > 35)
                {
                    GlobalValue.CompPlayer3No = GlobalValue.CompPlayer3No - 36;
                }

                break;
            }
            transform.position = points[i].transform.position;
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Same walk and 1000 bonus for Player4, using CompPlayer4No and the Player4Money key.
    /// </summary>
    IEnumerator MovePlayer4()
    {
        for (int i = GlobalValue.CompPlayer4No - GlobalValue.diceNo + 1; i <= GlobalValue.CompPlayer4No; i++)
        {
            if (i > 35)
            {
                int player4Money = PlayerPrefs.GetInt("Player4Money");

                player4Money = player4Money + 1000;

                money_sound.Play();
                PlayerPrefs.SetInt("Player4Money", player4Money);
                totalPlayer4.text = "$" + player4Money;

                for (int j = 0; j < GlobalValue.CompPlayer4No - 35; j++)
                {
                    transform.position = points[j].transform.position;
                    yield return new WaitForSeconds(0.3f);
                }
                if (GlobalValue.CompPlayer4No > 35)
                {
                    GlobalValue.CompPlayer4No = GlobalValue.CompPlayer4No - 36;
                }

                break;
            }
            transform.position = points[i].transform.position;
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Rolls the die after a one-second delay, without moving any seat.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
        dicePlay();
    }

    /// <summary>
    /// The one-second pause before a turn ends, which gives the panels opened by check time to
    /// show. Most outcomes in check finish through this coroutine.
    /// </summary>
    IEnumerator wait2()
    {
        yield return new WaitForSeconds(1);
        enemyTurnOver();
    }

    /// <summary>
    /// Destroys one object tagged "text" after 1.1 seconds. It is also started by enemyTurnOver, so
    /// a floating rent label is removed even if the turn ends first.
    /// </summary>
    IEnumerator destroyFloatingTxt()
    {
        yield return new WaitForSeconds(1.1f);
        Destroy(GameObject.FindGameObjectWithTag("text"));
    }
    /// <summary>
    /// Each of these panel coroutines hides its panel 0.6 seconds after check opens it. The wait2
    /// delay of 1 second is longer, so the panel is already gone when the turn ends.
    /// </summary>
    IEnumerator false_cityPanel()
    {
        yield return new WaitForSeconds(0.6f);
        cityPanelForComputer.SetActive(false);
    }
    IEnumerator false_rentPanel()
    {
        yield return new WaitForSeconds(0.6f);
        RentPanel.SetActive(false);
    }
    IEnumerator false_TaxPanel()
    {
        yield return new WaitForSeconds(0.6f);
        Incometax_CommuPanel.SetActive(false);
    }

    IEnumerator false_ChanceRollAgainPanel()
    {
        yield return new WaitForSeconds(0.6f);
        Chance_RollAgainPanel.SetActive(false);
    }

    IEnumerator false_ChanceRepeateMovesPanel()
    {
        yield return new WaitForSeconds(0.6f);
        Chance_RepeatMovesPanel.SetActive(false);
    }

    IEnumerator false_ClubHousePanel()
    {
        yield return new WaitForSeconds(0.6f);
        Club_HousePanel.SetActive(false);
    }
    IEnumerator false_JailPanel()
    {
        yield return new WaitForSeconds(0.6f);
        JailPanel.SetActive(false);
    }
    IEnumerator false_RestHousePanel()
    {
        yield return new WaitForSeconds(0.6f);
        RestHousePanel.SetActive(false);
    }
    /// <summary>
    /// Hides the negative-balance notice after 0.8 seconds. Because Update can restart this every
    /// frame while money stays negative, the notice can stay up until the balance recovers or the
    /// seat is eliminated.
    /// </summary>
    IEnumerator false_player_mony_less_display_panel()
    {
        yield return new WaitForSeconds(0.8f);
        player_money_less_display_panel.SetActive(false);
    }

    /// <summary>
    /// Follow-up for squares 7 and 20: after a second the token walks the extra distance, then
    /// check runs again 2.1 seconds later for the new square, and that check is what ends the turn.
    /// </summary>
    IEnumerator wait_for_diceNo2()
    {
        yield return new WaitForSeconds(1);
        StartCoroutine(MovePlayer2());
        yield return new WaitForSeconds(2.1f);
        check();
    }

    /// <summary>
    /// The same follow-up for Player3, walking with MovePlayer3 and resolving the new square with
    /// check.
    /// </summary>
    IEnumerator wait_for_diceNo3()
    {
        yield return new WaitForSeconds(1);
        StartCoroutine(MovePlayer3());
        yield return new WaitForSeconds(2.1f);
        check();
    }

    /// <summary>
    /// The same follow-up for Player4, walking with MovePlayer4 and resolving the new square with
    /// check.
    /// </summary>
    IEnumerator wait_for_diceNo4()
    {
        yield return new WaitForSeconds(1);
        StartCoroutine(MovePlayer4());
        yield return new WaitForSeconds(2.1f);
        check();
    }
}
