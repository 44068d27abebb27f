/*
 * Holds the game's shared state as static fields that scripts read and write directly: dice and
 * turn flags, per-player counters and start positions, and per-square ownership and mortgage
 * flags. MenuManager.reset sets every field back for a new game.
 */
using UnityEngine;

public class GlobalValue : MonoBehaviour
{
    //globalValue for all
    public static bool game_pause = false;
    public static int diceNo;
    public static bool diceClicked=false;

    //gloablValue for player1
    public static int PlayerMoveNo = 0;
    public static int CompPlayer2No = 0, CompPlayer3No = 0, CompPlayer4No = 0;

    public static bool Player2Turn=false, Player3Turn = false, Player4turn = false;
    public static bool PlayerDice=true, dicePlayer2=false, dicePlayer3=false, dicePlayer4=false;

    public static Vector3 p1_startPos = new Vector3(2.1f, -3.62f, 0f);
    public static Vector3 p2_startPos = new Vector3(2.36f, -3.62f, 0f);
    public static Vector3 p3_startPos = new Vector3(2.62f, -3.62f, 0f);
    public static Vector3 p4_startPos = new Vector3(2.84f, -3.62f, 0f);

    public static bool stop = true,enemyTurn=true;
    /// <summary>
    /// Each square array has 36 slots indexed by square number, covering squares 0 to 35;
    /// Mort_RedeemScript indexes mortCity directly with square numbers.
    /// </summary>
    public static bool[] city = new bool[36];
    public static bool[] Player1City = new bool[36];
    public static bool[] mortCity = new bool[36];

    public static bool[] Player2City = new bool[36];
    public static bool[] player2Mort_city = new bool[36];

    public static bool[] Player3City = new bool[36];
    public static bool[] player3Mort_city = new bool[36];

    public static bool[] Player4City = new bool[36];
    public static bool[] player4Mort_city = new bool[36];

    //global value for auction_city
    public static int auction_no = 0;

    public static bool afterAuctionPanel = false;
    public static bool afterTMRPanel = false;
    /// <summary>
    /// Mort_RedeemScript lowers total by one per mortgage and raises it by one per redeem.
    /// </summary>
    public static int total = 0;
    public static int imgno2=0, imgno3=0, imgno4=0, homeno2=0,homeno3=0,homeno4=0;

}
