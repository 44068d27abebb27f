/*
 * Runs a four-seat auction for the city number held in GlobalValue.auction_no. Seat 1 bids with
 * the slider and seats 2 to 4 bid at random. The OK and cancel buttons set auctionStop and choose
 * the first seat still in; the next Update then plays one whole round in a single frame, passing
 * the turn through the player flags and writing each bid into bids. After the round, Update raises
 * max to the highest bid and picks topBidder. The wait coroutine, started by the buttons, settles
 * the sale half a second later, then calls reset so every shared field starts clean for the next
 * auction.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AuctionManager : MonoBehaviour
{
    /// <summary>
    /// Canvas is the parent for the floating money text, TMRPanel is shown once a sale settles, and
    /// giveUpBtn appears only when a purchase leaves player 1 with negative money.
    /// </summary>
    public Canvas canvas;
    public GameObject floatingTxt;
    public GameObject auctionPanel;
    public GameObject TMRPanel;
    public GameObject giveUpBtn;

    /// <summary>
    /// Parallel with PriceValue: the entry equal to GlobalValue.auction_no gives the city number,
    /// and PriceValue at the same index gives its price. Update scans indices 0 to 25 of both, so
    /// each needs at least 26 entries.
    /// </summary>
    public int[] cityPoints;
    public int[] PriceValue;

    /// <summary>
    /// Player 1's bid. Update keeps its floor at max + 1 and its ceiling at PlayerMoney. Its value,
    /// rounded to a whole number, is shown in player1price, and that text is parsed back as the
    /// bid.
    /// </summary>
    public Slider slider;
    public Text player1price, player2price,player3price, player4price, totalPriceOfCity;
    /// <summary>
    /// Turn flags within a round: a true flag means that seat bids next. Each seat clears its own
    /// flag and sets the flag of the next seat that is not out.
    /// </summary>
    bool player1 = false, player2 = false, player3 = false, player4 = false;

    /// <summary>
    /// Last bid of each seat, starting at 1. A price keeps its last bid until that seat bids again,
    /// and the topBidder check compares these against max.
    /// </summary>
    int price1 = 1, price2 = 1, price3 = 1, price4 = 1;
    /// <summary>
    /// Price of the current city, refreshed every frame from PriceValue. A computer seat only bids
    /// while max + 1 is below it.
    /// </summary>
    int cityPriceVal = 0;
    public Image p1, p2, p3, p4;
    /// <summary>
    /// One-shot guard, so player 1 is counted out for lack of money only once per auction; reset
    /// re-arms it.
    /// </summary>
    bool stop = true;

    /// <summary>
    /// max is the highest value in bids; it only rises during an auction and reset sets it to 0.
    /// turnNo counts OK presses and cutNo counts seats out. topBidder is 1 to 4 for the leading
    /// seat or 0 for none. cityNo keeps the matched city number that is used to place the home.
    /// </summary>
    int max = 0, turnNo = 0, cutNo = 0, topBidder = 0, cityNo;
    /// <summary>
    /// One slot per seat: index 0 for player 1 up to index 3 for player 4.
    /// </summary>
    int[] bids;
    /// <summary>
    /// Out flags. Once set, a seat is skipped when the turn passes, can't become topBidder and is
    /// drawn black until reset.
    /// </summary>
    bool player1cut = false,player2cut = false,player3cut = false,player4cut = false;

    public GameObject HomeImg;
    /// <summary>
    /// faces is indexed by CharacterNo - 1 for seat 1 and by GlobalValue.imgno2 to imgno4 for the
    /// others. playersHome is indexed by HomeNo - 1 for seat 1, but by GlobalValue.homeno2 to
    /// homeno4 with no offset.
    /// </summary>
    public Sprite[] faces, playersHome;
    /// <summary>
    /// Indexed by cityNo, using only one axis of the position. It is read for cityNo 2 to 7, 11 to
    /// 16, 20 to 25 and 29 to 34, so it needs at least 35 entries.
    /// </summary>
    public GameObject[] points;

    /// <summary>
    /// Money labels, rewritten for the winning seat when a sale settles.
    /// </summary>
    public Text onPanelTxtPlayer1, onPanelTxtPlayer2, onPanelTxtPlayer3, onPanelTxtPlayer4;
    /// <summary>
    /// Last home copy placed for each seat; it is tagged right after it is created.
    /// </summary>
    GameObject homeClone,homeClone2,homeClone3,homeClone4;
    public AudioSource money_sound;
    /// <summary>
    /// Set by okBtn or cancelBtn to ask for one bidding round. Update plays the round on the next
    /// frame and then clears the flag.
    /// </summary>
    bool auctionStop = false;
    // Start is called before the first frame update
    void Start()
    {
        // Update reads bids every frame. Start runs before the first Update, so the array exists
        // in time.
        bids = new int[4];
    }
    void Update()
    {
        // CharacterNo 0 means nothing was picked, so p1 keeps its sprite; a choice of n uses
        // faces[n - 1].
        if(PlayerPrefs.GetInt("CharacterNo") > 0)
            p1.sprite = faces[(PlayerPrefs.GetInt("CharacterNo")-1)];
        p2.sprite = faces[GlobalValue.imgno2];
        p3.sprite = faces[GlobalValue.imgno3];
        p4.sprite = faces[GlobalValue.imgno4];
        // Looks up the auctioned city in cityPoints. If no entry matches, cityNo, the price label
        // and cityPriceVal keep their old values.
        for(int i=0;i<26;i++)
        {
            if(GlobalValue.auction_no == cityPoints[i])
            {
                cityNo = cityPoints[i];
                totalPriceOfCity.text = "$"+PriceValue[i].ToString();
                cityPriceVal = PriceValue[i];
            }
        }
        
        // Keeps player 1's floor one above the leading bid: with max 350 the slider can't go below
        // 351. The step is skipped while price1 equals max, as it does right after okBtn copies
        // the bid into both.
        if(price1 != max)
        {
            slider.minValue = max + 1;
            price1 = max + 1;
        }
        
        // The ceiling is player 1's stored money, so the slider can't offer more than they hold.
        slider.maxValue = PlayerPrefs.GetInt("PlayerMoney");
        player1price.text = slider.value.ToString("f0");
        // Player 1 goes out when the leading bid is beyond their money or their money is negative.
        // The stop guard keeps this from adding to cutNo on every frame.
        if(max > PlayerPrefs.GetInt("PlayerMoney") || PlayerPrefs.GetInt("PlayerMoney") < 0)
        {
            if(stop)
            {
                p1.color = Color.black;
                player1cut = true;
                cutNo += 1;
                stop = false;
            }
        }
        // Rounds keep running while there have been fewer than three OK presses or fewer than
        // three seats are out.
        if(turnNo < 3 || cutNo < 3)
        {
            // One round runs inside this single frame. The flags are checked in the order 2, 3, 4,
            // 1, and each seat sets the next seat's flag, so all bids land before auctionStop is
            // cleared. max is only raised after the round, so every bid in it is drawn above the
            // same max.
            if(auctionStop)
            {
                if(price1 != max)
                {
                    slider.minValue = max + 1;
                    price1 = max + 1;
                }
                
                player1price.text = slider.value.ToString("f0");
                // Seat 2 stays in only while it holds more than max and max + 1 is below the city
                // price. Otherwise it drops out and passes the turn on.
                if(player2 && !player2cut)
                {
                    if(max < PlayerPrefs.GetInt("Player2Money") && max + 1 < cityPriceVal)
                    {
                        // The int form of Random.Range excludes its upper bound. With under 1000
                        // money the draw is max + 1 to 999; otherwise it is max + 1 to
                        // cityPriceVal - 1. Example: max 200, cityPriceVal 500 and money 1500 give
                        // 201 to 499.
                        if(PlayerPrefs.GetInt("Player2Money") < 1000)
                        {
                            price2 = Random.Range(max+1,1000);
                            player2price.text = price2.ToString();
                        }
                        else
                        {
                            price2 = Random.Range(max+1, cityPriceVal);
                            player2price.text = price2.ToString();
                        }
                        // A draw above the seat's money is redrawn below that money. Example:
                        // money 300 and max 200 give 201 to 299.
                        if(price2 > PlayerPrefs.GetInt("Player2Money"))
                        {
                            price2 = Random.Range(max+1, PlayerPrefs.GetInt("Player2Money"));
                            player2price.text = price2.ToString();
                            // Only the value in bids feeds max; price2 is kept for the topBidder
                            // match after the round.
                            bids[1] = price2;
                            
                            // Pass the turn to the first seat in the order 3, 4, 1 that is not
                            // out.
                            if(!player3cut)
                            {
                                player3 = true;
                            }
                            else
                            {
                                if(!player4cut)
                                {
                                    player4 = true;
                                }
                                else
                                {
                                    if(!player1cut)
                                    {
                                        player1 = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            player2price.text = price2.ToString();
                            bids[1] = price2;
                            if(!player3cut)
                            {
                                player3 = true;
                            }
                            else
                            {
                                if(!player4cut)
                                {
                                    player4 = true;
                                }
                                else
                                {
                                    if(!player1cut)
                                    {
                                        player1 = true;
                                    }
                                }
                            }
                        }
                        // Clearing the flag ends seat 2's part in this round.
                        player2 = false;
                    }
                    else
                    {
                        // Seat 2 is out for the rest of this auction and is counted in cutNo.
                        player2cut = true;
                        cutNo += 1;
                        player2 = false;
                        if(!player3cut)
                        {
                            player3 = true;
                        }
                        else
                        {
                            if(!player4cut)
                            {
                                player4 = true;
                            }
                            else
                            {
                                if(!player1cut)
                                {
                                    player1 = true;
                                }
                            }
                        }
                    }
                }
                
                    // Seat 3 follows the same rules as seat 2, using Player3Money, and passes the
                    // turn to the first of 4, 1, 2 still in.
                    if(player3 && !player3cut)
                    {
                        if(max < PlayerPrefs.GetInt("Player3Money") && max + 1 < cityPriceVal)
                        {
                            if(PlayerPrefs.GetInt("Player3Money") < 1000)
                            {
                                price3 = Random.Range(max+1,1000);
                                player3price.text = price3.ToString();
                            }
                            else
                            {
                                price3 = Random.Range(max+1, cityPriceVal);
                                player3price.text = price3.ToString();
                            }
                            // Same redraw below the seat's money as for seat 2.
                            if(price3 > PlayerPrefs.GetInt("Player3Money"))
                            {
                                price3 = Random.Range(max+1, PlayerPrefs.GetInt("Player3Money"));
                                player3price.text = price3.ToString();
                                bids[2] = price3;
                                player3 = false;
                                if(!player4cut)
                                {
                                    player4 = true;
                                }
                                else
                                {
                                    if(!player1cut)
                                    {
                                        player1 = true;
                                    }
                                    else
                                    {
                                        if(!player2cut)
                                        {
                                            player2 = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                player3price.text = price3.ToString();
                                bids[2] = price3;
                                player3 = false;
                                if(!player4cut)
                                {
                                    player4 = true;
                                }
                                else
                                {
                                    if(!player1cut)
                                    {
                                        player1 = true;
                                    }
                                    else
                                    {
                                        if(!player2cut)
                                        {
                                            player2 = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Seat 3 is out for the rest of this auction.
                            player3cut = true;
                            cutNo += 1;
                            player3 = false;
                            if(!player4cut)
                            {
                                player4 = true;
                            }
                            else
                            {
                                if(!player1cut)
                                {
                                    player1 = true;
                                }
                                else
                                {
                                    if(!player2cut)
                                    {
                                        player2 = true;
                                    }
                                }
                            }
                        }
                    }

                // Seat 4 mirrors seat 2, using Player4Money, and passes the turn to the first of
                // 1, 2, 3 still in.
                if(player4 && !player4cut)
                    {
                        if(max < PlayerPrefs.GetInt("Player4Money") && max + 1 < cityPriceVal)
                        {
                            if(PlayerPrefs.GetInt("Player4Money") < 1000)
                            {
                                price4 = Random.Range(max+1,1000);
                                player4price.text = price4.ToString();
                            }
                            else
                            {
                                price4 = Random.Range(max+1, cityPriceVal);
                                player4price.text = price4.ToString();
                            }
                            if(price4 > PlayerPrefs.GetInt("Player4Money"))
                            {
                                price4 = Random.Range(max+1, PlayerPrefs.GetInt("Player4Money"));
                                player4price.text = price4.ToString();
                                bids[3] = price4;
                                player4 = false;
                                if(!player1cut)
                                {
                                    player1 = true;
                                }
                                else
                                {
                                    if(!player2cut)
                                    {
                                        player2 = true;
                                    }
                                    else
                                    {
                                        if(!player3cut)
                                        {
                                            player3 = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                player4price.text = price4.ToString();
                                bids[3] = price4;
                                player4 = false;
                                if(!player1cut)
                                {
                                    player1 = true;
                                }
                                else
                                {
                                    if(!player2cut)
                                    {
                                        player2 = true;
                                    }
                                    else
                                    {
                                        if(!player3cut)
                                        {
                                            player3 = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Seat 4 is out for the rest of this auction.
                            player4cut = true;
                            cutNo += 1;
                            player4 = false;
                            if(!player1cut)
                            {
                                player1 = true;
                            }
                            else
                            {
                                if(!player2cut)
                                {
                                    player2 = true;
                                }
                                else
                                {
                                    if(!player3cut)
                                    {
                                        player3 = true;
                                    }
                                }
                            }
                        }
                    }
                // Player 1's turn in the round. The slider value, as shown in player1price,
                // becomes the bid if their money still exceeds max; otherwise they go out.
                if(player1 && !player1cut)
                {
                    if(max < PlayerPrefs.GetInt("PlayerMoney"))
                    {
                        price1 = int.Parse(player1price.text);
                        bids[0] = price1;
                    }
                    else
                    {
                        player1cut = true;
                        cutNo += 1;
                    }
                    player1 = false;
                }
                // Ends the round; no seat bids again until a button sets auctionStop.
                auctionStop = false;
            }
        }
        // Raises max to the largest bid. This runs every frame, whether or not a round just ran.
        for(int i = 0; i < 4; i++)
        {
            if(bids[i] > max)
            {
                max = bids[i];
            }
        }
        // The leader is the first seat, in the order 1 to 4, that is still in and whose last price
        // equals max, so a tie goes to the lower seat. If no seat matches, topBidder keeps its
        // previous value.
        if(max == price1 && !player1cut)
                {
                    topBidder = 1;
                }
                else if(max == price2 && !player2cut)
                {
                    topBidder = 2;
                }
                else if(max == price3 && !player3cut)
                {
                    topBidder = 3;
                }
                else if(max == price4 && !player4cut)
                {
                    topBidder = 4;
                }
        // Redrawn every frame, so an out seat stays black until reset sets it white.
        if(player1cut)
        {
            p1.color = Color.black;
        }
        if(player2cut)
        {
            p2.color = Color.black;
        }
        if(player3cut)
        {
            p3.color = Color.black;
        }
        if(player4cut)
        {
            p4.color = Color.black;
        }
    }
    /// <summary>
    /// Commits player 1's slider bid. The bid becomes both price1 and max, turnNo counts the press,
    /// and auctionStop asks Update for a round on the next frame. The third press, player 1 being
    /// out, or three seats out starts wait. Its 0.5 s delay leaves time for that round to run
    /// before the sale settles.
    /// </summary>
    public void okBtn()
    {
        max = price1 = int.Parse(player1price.text);
        turnNo += 1;
        auctionStop = true;
        if(turnNo >= 3 || player1cut)
        {
            StartCoroutine(wait());
        }
        else
        {
            if(cutNo >= 3)
            {
                StartCoroutine(wait());
            }
        } 
        // Seat 2 bids first. If it is out, the first of 3, 4, 1 still in bids first.
        if(!player2cut)
        {
            player2 = true;
        }
        else
        {
            if(!player3cut)
            {
                player3 = true;
            }
            else
            {
                if(!player4cut)
                {
                    player4 = true;
                }
                else
                {
                    if(!player1cut)
                    {
                        player1 = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Player 1 gives up. The remaining seats still get one round on the next frame, player 1 is
    /// marked out and loses any lead, and wait settles the sale to whoever leads after that round.
    /// </summary>
    public void cancelBtn()
    {
        
        auctionStop = true;
        
        // The turn goes to the first of seats 2, 3, 4 still in; seat 1 is left out because it is
        // quitting.
        if(!player2cut)
        {
            player2 = true;
        }
        else
        {
            if(!player3cut)
            {
                player3 = true;
            }
            else
            {
                if(!player4cut)
                {
                    player4 = true;
                }
            }
        }
        player1cut = true;
        // Clearing a player 1 lead lets the next Update pick another seat, since an out seat can't
        // match in the topBidder check.
        if(topBidder == 1)
        {
            topBidder = 0;
        }
        cutNo += 1;
        StartCoroutine(wait());
    }

    /// <summary>
    /// Settles the auction after a 0.5 s delay. The if-else chain charges only the winning seat: it
    /// subtracts max from that seat's money in PlayerPrefs, updates its panel text, marks the city
    /// in that seat's GlobalValue city array and places a home copy.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);
        // With no winner, the city stays unsold in GlobalValue.city.
        GlobalValue.city[GlobalValue.auction_no] = topBidder != 0;
        if(topBidder == 1)
        {
            int playerMoney = PlayerPrefs.GetInt("PlayerMoney");
            // Money is not checked before the charge, so it can fall below zero; the giveUpBtn
            // check below handles that case.
            playerMoney -= max;
            money_sound.Play();
            // The template's text is set first so the clone carries it; with max 450 the clone
            // shows -450. The clone is parented to canvas and its scale reset to 1 so it appears
            // at normal size in the UI.
            floatingTxt.GetComponent<Text>().text = "-" + max;
            GameObject pTxt = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
            pTxt.transform.SetParent(canvas.transform);
            pTxt.GetComponent<Transform>().localScale = new Vector3(1f,1f,1f);
            StartCoroutine(destroyFloatingTxt());
            PlayerPrefs.SetInt("PlayerMoney",playerMoney);
            onPanelTxtPlayer1.text = "$" + playerMoney.ToString();
            // HomeNo 0 leaves HomeImg's current sprite; a choice of n uses playersHome[n - 1].
            if(PlayerPrefs.GetInt("HomeNo") > 0)
                HomeImg.GetComponent<SpriteRenderer>().sprite = playersHome[PlayerPrefs.GetInt("HomeNo")-1];
            GlobalValue.Player1City[GlobalValue.auction_no] = true;
            // Board placement by city number: 1 to 8 along y = -2.3, 10 to 17 along x = -1.9, 19
            // to 26 along y = 2.1, and 28 to 35 along x = 1.9. The first and last number of each
            // run use fixed positions; the rest take the other axis from points[cityNo]. Example:
            // cityNo 5 places the copy at points[5].x, -2.3.
            if(cityNo > 0 && cityNo < 9)
            {
                if(cityNo == 1)
                {
                    homeClone = Instantiate(HomeImg,new Vector3(1.9f,-2.3f,0f), Quaternion.identity);
                }
                else if(cityNo == 8)
                {
                    homeClone = Instantiate(HomeImg,new Vector3(-1.9f,-2.3f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone = Instantiate(HomeImg,new Vector3(points[cityNo].transform.position.x,-2.3f,0f), Quaternion.identity);
                }
                
            }
            else if(cityNo > 9 && cityNo < 18)
            {
                if(cityNo == 10)
                {
                    homeClone = Instantiate(HomeImg,new Vector3(-1.9f,-2f,0f), Quaternion.identity);
                }
                else if(cityNo == 17)
                {
                    homeClone = Instantiate(HomeImg,new Vector3(-1.9f,1.8f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone = Instantiate(HomeImg,new Vector3(-1.9f,points[cityNo].transform.position.y,0f), Quaternion.identity);
                }
                
            }
            else if(cityNo > 18 && cityNo < 27)
            {
                if(cityNo == 19)
                {
                    homeClone = Instantiate(HomeImg,new Vector3(-1.85f,2.1f,0f), Quaternion.identity);
                }
                else if(cityNo == 26)
                {
                    homeClone = Instantiate(HomeImg,new Vector3(1.85f,2.1f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone = Instantiate(HomeImg,new Vector3(points[cityNo].transform.position.x,2.1f,0f), Quaternion.identity);
                }
            }
            else if(cityNo > 27 && cityNo < 36)
            {
                if(cityNo == 28)
                {
                    homeClone = Instantiate(HomeImg,new Vector3(1.9f,1.8f,0f), Quaternion.identity);
                }
                else if(cityNo == 35)
                {
                    homeClone = Instantiate(HomeImg,new Vector3(1.9f,-2f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone = Instantiate(HomeImg,new Vector3(1.9f,points[cityNo].transform.position.y,0f), Quaternion.identity);
                }
                
            }
                // The tag is home plus the city number, for example home5. Unity throws on a tag
                // that is not defined in the project's tag list.
                homeClone.gameObject.tag = "home"+GlobalValue.auction_no.ToString();
                // giveUpBtn appears when the charge left player 1 in debt.
                if(playerMoney<0)
                    {
                        giveUpBtn.SetActive(true);
                    }
        }
        else if(topBidder == 2)
                {
                    // Seats 2 to 4 are charged the same way, but with no floating text and no debt
                    // check.
                    money_sound.Play();
                    int playerMoney = PlayerPrefs.GetInt("Player2Money");
                    playerMoney -= max;
                    PlayerPrefs.SetInt("Player2Money",playerMoney);
                    onPanelTxtPlayer2.text = "$" + playerMoney.ToString();
                    // Seat 2's home sprite is playersHome[GlobalValue.homeno2], with no minus-one
                    // offset.
                    HomeImg.GetComponent<SpriteRenderer>().sprite = playersHome[GlobalValue.homeno2];
                    GlobalValue.Player2City[GlobalValue.auction_no] = true;
            // Same placement table as for seat 1.
            if(cityNo > 0 && cityNo < 9)
            {
                if(cityNo == 1)
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(1.9f,-2.3f,0f), Quaternion.identity);
                }
                else if(cityNo == 8)
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(-1.9f,-2.3f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(points[cityNo].transform.position.x,-2.3f,0f), Quaternion.identity);
                }
                
            }
            else if(cityNo > 9 && cityNo < 18)
            {
                if(cityNo == 10)
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(-1.9f,-2f,0f), Quaternion.identity);
                }
                else if(cityNo == 17)
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(-1.9f,1.8f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(-1.9f,points[cityNo].transform.position.y,0f), Quaternion.identity);
                }
                
            }
            else if(cityNo > 18 && cityNo < 27)
            {
                if(cityNo == 19)
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(-1.85f,2.1f,0f), Quaternion.identity);
                }
                else if(cityNo == 26)
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(1.85f,2.1f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(points[cityNo].transform.position.x,2.1f,0f), Quaternion.identity);
                }
            }
            else if(cityNo > 27 && cityNo < 36)
            {
                if(cityNo == 28)
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(1.9f,1.8f,0f), Quaternion.identity);
                }
                else if(cityNo == 35)
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(1.9f,-2f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone2 = Instantiate(HomeImg,new Vector3(1.9f,points[cityNo].transform.position.y,0f), Quaternion.identity);
                }
                
            }
            // The tag is player2home plus the city number, for example player2home12, which
            // differs from seat 1's home prefix.
            homeClone2.gameObject.tag = "player2home"+GlobalValue.auction_no.ToString();
                }
        else if(topBidder == 3)
                {
                    // Seat 3 is charged and placed as seat 2 is, with its own money key, label,
                    // sprite index and ownership array.
                    money_sound.Play();
                    int playerMoney = PlayerPrefs.GetInt("Player3Money");
                    playerMoney -= max;
                    PlayerPrefs.SetInt("Player3Money",playerMoney);
                    onPanelTxtPlayer3.text = "$" + playerMoney.ToString();
                    HomeImg.GetComponent<SpriteRenderer>().sprite =  playersHome[GlobalValue.homeno3];
                    GlobalValue.Player3City[GlobalValue.auction_no] = true;
            if(cityNo > 0 && cityNo < 9)
            {
                if(cityNo == 1)
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(1.9f,-2.3f,0f), Quaternion.identity);
                }
                else if(cityNo == 8)
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(-1.9f,-2.3f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(points[cityNo].transform.position.x,-2.3f,0f), Quaternion.identity);
                }
                
            }
            else if(cityNo > 9 && cityNo < 18)
            {
                if(cityNo == 10)
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(-1.9f,-2f,0f), Quaternion.identity);
                }
                else if(cityNo == 17)
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(-1.9f,1.8f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(-1.9f,points[cityNo].transform.position.y,0f), Quaternion.identity);
                }
                
            }
            else if(cityNo > 18 && cityNo < 27)
            {
                if(cityNo == 19)
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(-1.85f,2.1f,0f), Quaternion.identity);
                }
                else if(cityNo == 26)
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(1.85f,2.1f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(points[cityNo].transform.position.x,2.1f,0f), Quaternion.identity);
                }
            }
            else if(cityNo > 27 && cityNo < 36)
            {
                if(cityNo == 28)
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(1.9f,1.8f,0f), Quaternion.identity);
                }
                else if(cityNo == 35)
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(1.9f,-2f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone3 = Instantiate(HomeImg,new Vector3(1.9f,points[cityNo].transform.position.y,0f), Quaternion.identity);
                }
                
            }
            // The tag is player3home plus the city number.
            homeClone3.gameObject.tag = "player3home"+GlobalValue.auction_no.ToString();
                }
        else if(topBidder == 4)
                {
                    // Seat 4 is charged and placed as seat 2 is, with its own money key, label,
                    // sprite index and ownership array.
                    money_sound.Play();
                    int playerMoney = PlayerPrefs.GetInt("Player4Money");
                    playerMoney -= max;
                    PlayerPrefs.SetInt("Player4Money",playerMoney);
                    onPanelTxtPlayer4.text = "$" + playerMoney.ToString();
                    HomeImg.GetComponent<SpriteRenderer>().sprite =  playersHome[GlobalValue.homeno4];
                    GlobalValue.Player4City[GlobalValue.auction_no] = true;
            if(cityNo > 0 && cityNo < 9)
            {
                if(cityNo == 1)
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(1.9f,-2.3f,0f), Quaternion.identity);
                }
                else if(cityNo == 8)
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(-1.9f,-2.3f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(points[cityNo].transform.position.x,-2.3f,0f), Quaternion.identity);
                }
                
            }
            else if(cityNo > 9 && cityNo < 18)
            {
                if(cityNo == 10)
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(-1.9f,-2f,0f), Quaternion.identity);
                }
                else if(cityNo == 17)
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(-1.9f,1.8f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(-1.9f,points[cityNo].transform.position.y,0f), Quaternion.identity);
                }
                
            }
            else if(cityNo > 18 && cityNo < 27)
            {
                if(cityNo == 19)
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(-1.85f,2.1f,0f), Quaternion.identity);
                }
                else if(cityNo == 26)
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(1.85f,2.1f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(points[cityNo].transform.position.x,2.1f,0f), Quaternion.identity);
                }
            }
            else if(cityNo > 27 && cityNo < 36)
            {
                if(cityNo == 28)
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(1.9f,1.8f,0f), Quaternion.identity);
                }
                else if(cityNo == 35)
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(1.9f,-2f,0f), Quaternion.identity);
                }
                else
                {
                    homeClone4 = Instantiate(HomeImg,new Vector3(1.9f,points[cityNo].transform.position.y,0f), Quaternion.identity);
                }
                
            }
            // The tag is player4home plus the city number.
            homeClone4.gameObject.tag = "player4home"+GlobalValue.auction_no.ToString();
                }
        // Runs for every outcome, including no winner: it closes the auction panel, shows
        // TMRPanel, flags GlobalValue.afterAuctionPanel and clears the state. slider.value is
        // zeroed after reset has set the range to 0 to 1.
        auctionPanel.SetActive(false);
        TMRPanel.SetActive(true);
        GlobalValue.afterAuctionPanel = true;
        reset();
        slider.value = 0;
    }
    /// <summary>
    /// Removes the one object tagged text 1.1 s after the floating text is spawned;
    /// FindGameObjectWithTag returns a single match.
    /// </summary>
    IEnumerator destroyFloatingTxt()
    {
        yield return new WaitForSeconds(1.1f);
        Destroy(GameObject.FindGameObjectWithTag("text"));
    }
    /// <summary>
    /// Returns every per-auction field to its starting state: no bids, no seats out, max 0, and all
    /// prices and labels at 1. On the next Update, price1 of 1 differs from max 0, so the slider
    /// floor becomes 1 and the ceiling becomes PlayerMoney.
    /// </summary>
    void reset()
    {
        for(int i = 0; i < 4; i++)
        {
            bids[i] = 0;
        }
        slider.minValue = 0;
        slider.maxValue = 1f;
        p1.color = Color.white;
        p2.color = Color.white;
        p3.color = Color.white;
        p4.color = Color.white;
        max = 0;
        turnNo = 0;
        topBidder = 0;
        cutNo = 0;
        stop = true;
        player1 = false;
        player1cut = false;
        price1 = 1;
        player1price.text = "1";
        player2 = false;
        player2cut = false;
        price2 = 1;
        player2price.text = "1";
        player3 = false;
        player3cut = false;
        price3 = 1;
        player3price.text = "1";
        player4 = false;
        player4cut = false;
        price4 = 1;
        player4price.text = "1";
    }
}
