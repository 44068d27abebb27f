/*
 * Lets player one mortgage and redeem board squares through two panels. Each frame Update casts a
 * point ray under the mouse; on a left click over an object with a known home tag it fills both
 * panels' name, price and amount labels, stores the square number in city_no and marks a selection
 * for whichever panel is open, the mortgage panel first. OkMort and OkRedeem then find that square
 * in points, move its mortgageValue into or out of PlayerMoney in PlayerPrefs, flip
 * GlobalValue.mortCity, adjust GlobalValue.total, tint the square's sprite and show a floating
 * amount. The Cancel methods clear the labels and selection and hide their panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mort_RedeemScript : MonoBehaviour
{
    /// <summary>
    /// The floating amount text is cloned from floatingTxt and parented to this canvas.
    /// </summary>
    public Canvas canvas;
    public GameObject floatingTxt;

    public GameObject MortgagePanel, RedeemPanel;
    RaycastHit2D hit;
    Vector3 mousepos;
    Vector2 mousepos2d;
    /// <summary>
    /// points and mortgageValue are parallel: points[i] is a square number and mortgageValue[i] its
    /// amount, and both Ok methods scan 26 entries. Update picks mortgageValue by a fixed index per
    /// tag, so points must list squares in that same order for the shown amount to match the amount
    /// applied.
    /// </summary>
    public int[] points;
    public int[] mortgageValue;

    public Text cityNameMort, PriceMort, MortgagePrice, total_priceTxt;
    public Text cityNameRedeem, PriceRedeem, RedeemPrice;

    /// <summary>
    /// Square number of the last clicked home; every click on a known home sets it, even when
    /// neither panel is open, and the Cancel methods leave it unchanged.
    /// </summary>
    int city_no;
    public Sprite[] faces, home_img;
    public GameObject Player1ImgMort,Player1HomeImgMort,Player1ImgRedeem,Player1HomeImgRedeem;

    public AudioSource money_sound,button_Clickedsound;
    public AudioClip button_clicked_clip;

    /// <summary>
    /// Set by a click only while the matching panel is active, and cleared only by the Cancel
    /// methods, not after a successful Ok.
    /// </summary>
    private bool property_selected_mort = false;
    private bool property_selected_redeem = false;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame; the stored numbers are one-based, so CharacterNo 3 picks faces[2].
        // HomeNo is read with the same offset and must be at least 1 whenever CharacterNo is
        // positive.
        if (PlayerPrefs.GetInt("CharacterNo") > 0)
        {
            Player1ImgMort.GetComponent<Image>().sprite = faces[PlayerPrefs.GetInt("CharacterNo")-1];
            Player1ImgRedeem.GetComponent<Image>().sprite = faces[PlayerPrefs.GetInt("CharacterNo") - 1];

            Player1HomeImgMort.GetComponent<Image>().sprite = home_img[PlayerPrefs.GetInt("HomeNo")-1];
            Player1HomeImgRedeem.GetComponent<Image>().sprite = home_img[PlayerPrefs.GetInt("HomeNo") - 1];
        }
        // Converts the cursor to world space; only x and y are used for the 2D raycast.
        mousepos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousepos2d = new Vector2(mousepos.x, mousepos.y);
        // A zero direction turns the raycast into a point test that reports the collider under the
        // cursor; hit is false when there is none.
        hit = Physics2D.Raycast(mousepos2d, Vector2.zero);

        // GetMouseButtonDown is true only on the press frame, so holding the button selects once.
        if (hit && Input.GetMouseButtonDown(0))
        {
            // Tags are matched in a fixed chain; squares with no branch, such as home5 or home7,
            // cannot be selected here.
            if (hit.transform.gameObject.tag == "home1")
            {
                cityNameMort.text = "DUBAI";
                PriceMort.text = "$8500";
                // Mortgage and redeem labels use the same mortgageValue entry, and the Ok methods
                // apply that one amount both ways, so redeeming costs exactly what mortgaging
                // paid.
                MortgagePrice.text = "$" + mortgageValue[0];

                cityNameRedeem.text = "DUBAI";
                PriceRedeem.text = "$8500";
                RedeemPrice.text = "$" + mortgageValue[0];
                city_no = 1;
                // With both panels open only the mortgage flag is set; with neither open the
                // labels and city_no still change, which retargets a selection made earlier.
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home2")
            {
                cityNameMort.text = "SECURITY";
                PriceMort.text = "$3200";
                MortgagePrice.text = "$" + mortgageValue[1];

                cityNameRedeem.text = "SECURITY";
                PriceRedeem.text = "$3200";
                RedeemPrice.text = "$" + mortgageValue[1];
                city_no = 2;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home3")
            {
                cityNameMort.text = "METRO";
                PriceMort.text = "$9500";
                MortgagePrice.text = "$" + mortgageValue[2];

                cityNameRedeem.text = "METRO";
                PriceRedeem.text = "$9500";
                RedeemPrice.text = "$" + mortgageValue[2];
                city_no = 3;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home4")
            {
                cityNameMort.text = "ROME";
                PriceMort.text = "$4000";
                MortgagePrice.text = "$" + mortgageValue[3];

                cityNameRedeem.text = "ROME";
                PriceRedeem.text = "$4000";
                RedeemPrice.text = "$" + mortgageValue[3];
                city_no = 4;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home6")
            {
                cityNameMort.text = "FINLAND";
                PriceMort.text = "$1500";
                MortgagePrice.text = "$" + mortgageValue[4];

                cityNameRedeem.text = "FINLAND";
                PriceRedeem.text = "$1500";
                RedeemPrice.text = "$" + mortgageValue[4];
                // home6 uses mortgageValue[4], not [6]: the index counts only squares that have a
                // branch, and home6 is the fifth.
                city_no = 6;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home8")
            {
                cityNameMort.text = "HAWAII";
                PriceMort.text = "$3000";
                MortgagePrice.text = "$" + mortgageValue[5];

                cityNameRedeem.text = "HAWAII";
                PriceRedeem.text = "$3000";
                RedeemPrice.text = "$" + mortgageValue[5];
                city_no = 8;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home10")
            {
                cityNameMort.text = "GREECE";
                PriceMort.text = "$6000";
                MortgagePrice.text = "$" + mortgageValue[6];

                cityNameRedeem.text = "GREECE";
                PriceRedeem.text = "$6000";
                RedeemPrice.text = "$" + mortgageValue[6];
                city_no = 10;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home11")
            {
                cityNameMort.text = "CANADA";
                PriceMort.text = "$2500";
                MortgagePrice.text = "$" + mortgageValue[7];

                cityNameRedeem.text = "CANADA";
                PriceRedeem.text = "$2500";
                RedeemPrice.text = "$" + mortgageValue[7];
                // home11 is the eighth branch, so its amount sits at index 7.
                city_no = 11;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home12")
            {
                cityNameMort.text = "LIGHT HOUSE";
                PriceMort.text = "$2500";
                MortgagePrice.text = "$" + mortgageValue[8];

                cityNameRedeem.text = "LIGHT HOUSE";
                PriceRedeem.text = "$2500";
                RedeemPrice.text = "$" + mortgageValue[8];
                city_no = 12;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home13")
            {
                cityNameMort.text = "TEXI SERVICE";
                PriceMort.text = "$3500";
                MortgagePrice.text = "$" + mortgageValue[9];

                cityNameRedeem.text = "TEXI SERVICE";
                PriceRedeem.text = "$3500";
                RedeemPrice.text = "$" + mortgageValue[9];
                city_no = 13;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home14")
            {
                cityNameMort.text = "PRAGUE";
                PriceMort.text = "$2200";
                MortgagePrice.text = "$" + mortgageValue[10];

                cityNameRedeem.text = "PRAGUE";
                PriceRedeem.text = "$2200";
                RedeemPrice.text = "$" + mortgageValue[10];
                city_no = 14;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home15")
            {
                cityNameMort.text = "SWEDAN";
                PriceMort.text = "$3300";
                MortgagePrice.text = "$" + mortgageValue[11];

                cityNameRedeem.text = "SWEDAN";
                PriceRedeem.text = "$3300";
                RedeemPrice.text = "$" + mortgageValue[11];
                city_no = 15;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home17")
            {
                cityNameMort.text = "FIJI";
                PriceMort.text = "$5000";
                MortgagePrice.text = "$" + mortgageValue[12];

                cityNameRedeem.text = "FIJI";
                PriceRedeem.text = "$5000";
                RedeemPrice.text = "$" + mortgageValue[12];
                city_no = 17;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home19")
            {
                cityNameMort.text = "FRANCE";
                PriceMort.text = "$2500";
                MortgagePrice.text = "$" + mortgageValue[13];

                cityNameRedeem.text = "FRANCE";
                PriceRedeem.text = "$2500";
                RedeemPrice.text = "$" + mortgageValue[13];
                // home19 is the fourteenth branch, so its amount sits at index 13.
                city_no = 19;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home21")
            {
                cityNameMort.text = "TURKEY";
                PriceMort.text = "$4000";
                MortgagePrice.text = "$" + mortgageValue[14];

                cityNameRedeem.text = "TURKEY";
                PriceRedeem.text = "$4000";
                RedeemPrice.text = "$" + mortgageValue[14];
                city_no = 21;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home22")
            {
                cityNameMort.text = "VANICE";
                PriceMort.text = "$2000";
                MortgagePrice.text = "$" + mortgageValue[15];

                cityNameRedeem.text = "VANICE";
                PriceRedeem.text = "$2000";
                RedeemPrice.text = "$" + mortgageValue[15];
                city_no = 22;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home23")
            {
                cityNameMort.text = "RUSSIA";
                PriceMort.text = "$2500";
                MortgagePrice.text = "$" + mortgageValue[16];

                cityNameRedeem.text = "RUSSIA";
                PriceRedeem.text = "$2500";
                RedeemPrice.text = "$" + mortgageValue[16];
                city_no = 23;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home24")
            {
                cityNameMort.text = "LUFTHANSA";
                PriceMort.text = "$10500";
                MortgagePrice.text = "$" + mortgageValue[17];

                cityNameRedeem.text = "LUFTHANSA";
                PriceRedeem.text = "$10500";
                RedeemPrice.text = "$" + mortgageValue[17];
                city_no = 24;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home25")
            {
                cityNameMort.text = "UKRAIN";
                PriceMort.text = "$6500";
                MortgagePrice.text = "$" + mortgageValue[18];

                cityNameRedeem.text = "UKRAIN";
                PriceRedeem.text = "$6500";
                RedeemPrice.text = "$" + mortgageValue[18];
                city_no = 25;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home26")
            {
                cityNameMort.text = "SINGAPORE";
                PriceMort.text = "$3500";
                MortgagePrice.text = "$" + mortgageValue[19];

                cityNameRedeem.text = "SINGAPORE";
                PriceRedeem.text = "$3500";
                RedeemPrice.text = "$" + mortgageValue[19];
                // home26 is the twentieth branch, so its amount sits at index 19.
                city_no = 26;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home28")
            {
                cityNameMort.text = "U.K.";
                PriceMort.text = "$7000";
                MortgagePrice.text = "$" + mortgageValue[20];

                cityNameRedeem.text = "U.K.";
                PriceRedeem.text = "$7000";
                RedeemPrice.text = "$" + mortgageValue[20];
                city_no = 28;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home30")
            {
                cityNameMort.text = "GERMANY";
                PriceMort.text = "$4000";
                MortgagePrice.text = "$" + mortgageValue[21];

                cityNameRedeem.text = "GERMANY";
                PriceRedeem.text = "$4000";
                RedeemPrice.text = "$" + mortgageValue[21];
                city_no = 30;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home32")
            {
                cityNameMort.text = "EGYPT";
                PriceMort.text = "$2500";
                MortgagePrice.text = "$" + mortgageValue[22];

                cityNameRedeem.text = "EGYPT";
                PriceRedeem.text = "$2500";
                RedeemPrice.text = "$" + mortgageValue[22];
                city_no = 32;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home33")
            {
                cityNameMort.text = "MAXICO";
                PriceMort.text = "$3000";
                MortgagePrice.text = "$" + mortgageValue[23];

                cityNameRedeem.text = "MAXICO";
                PriceRedeem.text = "$3000";
                RedeemPrice.text = "$" + mortgageValue[23];
                city_no = 33;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home34")
            {
                cityNameMort.text = "BALLOON RIDE";
                PriceMort.text = "$5500";
                MortgagePrice.text = "$" + mortgageValue[24];

                cityNameRedeem.text = "BALLOON RIDE";
                PriceRedeem.text = "$5500";
                RedeemPrice.text = "$" + mortgageValue[24];
                city_no = 34;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }
            else if (hit.transform.gameObject.tag == "home35")
            {
                cityNameMort.text = "POLAND";
                PriceMort.text = "$4000";
                MortgagePrice.text = "$" + mortgageValue[25];

                cityNameRedeem.text = "POLAND";
                PriceRedeem.text = "$4000";
                RedeemPrice.text = "$" + mortgageValue[25];
                // home35 is the last branch and uses index 25, so mortgageValue needs at least 26
                // entries.
                city_no = 35;
                if (MortgagePanel.activeSelf)
                    property_selected_mort = true;
                else if (RedeemPanel.activeSelf)
                    property_selected_redeem = true;
            }

        }
    }

    public void buttonClickedSound()
    {
        button_Clickedsound.PlayOneShot(button_clicked_clip);
    }

    public void OkMort()
    {
        Debug.Log("Property selected mort value : "+property_selected_mort);
        // Nothing happens until a home was clicked while the mortgage panel was open.
        if (property_selected_mort==true)
        {
            int money;
            // Money lives only in PlayerPrefs; it is read here, changed and written back within
            // the loop.
            money = PlayerPrefs.GetInt("PlayerMoney");
            for (int i = 0; i < 26; i++)
            {
                // Only a square not yet mortgaged is credited; because mortCity is set true inside
                // the loop, a repeated square number in points cannot credit twice.
                if (city_no == points[i] && GlobalValue.mortCity[city_no] == false)
                {
                    money_sound.Play();
                    // Example: money 12000 and mortgageValue[i] 4000 stores 16000 and shows
                    // $16000.
                    money += mortgageValue[i];
                    // The text is set on the template before cloning so the clone carries the
                    // amount.
                    floatingTxt.GetComponent<Text>().text = "+" + mortgageValue[i];
                    GameObject canvasText = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                    // Parented to the canvas so the UI text renders; the local scale is then set
                    // back to 1.
                    canvasText.transform.SetParent(canvas.transform);
                    canvasText.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
                    // Removes the floating amount after 1.1 seconds.
                    StartCoroutine(destroyFloatingTxt());
                    PlayerPrefs.SetInt("PlayerMoney", money);
                    total_priceTxt.text = "$" + money;
                    GlobalValue.mortCity[city_no] = true;
                    // total counts one step down per mortgage and back up per redeem.
                    GlobalValue.total--;
                    // Finds the square's object by tag, e.g. city_no 24 gives "home24", and grays
                    // it to mark it mortgaged; an object with that tag must exist.
                    GameObject home_obj = GameObject.FindGameObjectWithTag("home" + city_no);
                    home_obj.GetComponent<SpriteRenderer>().color = Color.gray;
                }
            }
        }
    }

    /// <summary>
    /// Clears both panels' labels because Update writes both at once.
    /// </summary>
    public void CancelMort()
    {
        property_selected_mort = false;
        cityNameMort.text = "Select the Property";
        PriceMort.text = "$0";
        MortgagePrice.text = "$0";

        cityNameRedeem.text = "Select the Property";
        PriceRedeem.text = "$0";
        RedeemPrice.text = "$0";
        // Only the mortgage panel is hidden; city_no keeps its value.
        MortgagePanel.SetActive(false);
    }

    public void OkRedeem()
    {
        Debug.Log("property selected redeem value : " + property_selected_redeem);
        // Nothing happens until a home was clicked while the redeem panel was open.
        if (property_selected_redeem == true)
        {
            int money;
            money = PlayerPrefs.GetInt("PlayerMoney");
            for (int i = 0; i < 26; i++)
            {
                // Redeeming needs the square mortgaged and money strictly above the amount: with
                // 4000 money and mortgageValue 4000 nothing happens, with 4001 it leaves 1.
                if (city_no == points[i] && GlobalValue.mortCity[city_no] == true && money > mortgageValue[i])
                {
                    money_sound.Play();
                    // The same mortgageValue entry that OkMort credits is taken back here.
                    money -= mortgageValue[i];
                    floatingTxt.GetComponent<Text>().text = "-" + mortgageValue[i];
                    GameObject canvasText = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                    canvasText.transform.SetParent(canvas.transform);
                    canvasText.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
                    StartCoroutine(destroyFloatingTxt());
                    PlayerPrefs.SetInt("PlayerMoney", money);
                    total_priceTxt.text = "$" + money;
                    // Clearing the flag lets the square be mortgaged again.
                    GlobalValue.mortCity[city_no] = false;
                    // Undoes the decrement that OkMort made for this square.
                    GlobalValue.total++;
                    GameObject home_obj = GameObject.FindGameObjectWithTag("home" + city_no);
                    // White restores the normal tint that OkMort replaced with gray.
                    home_obj.GetComponent<SpriteRenderer>().color = Color.white;
                }
             }
        }
    }

    /// <summary>
    /// Mirrors CancelMort for the redeem side, clearing both panels' labels and hiding only the
    /// redeem panel.
    /// </summary>
    public void CancelRedeem()
    {
        property_selected_redeem = false;
        cityNameRedeem.text = "Select the Property";
        PriceRedeem.text = "$0";
        RedeemPrice.text = "$0";
        cityNameMort.text = "Select the Property";
        PriceMort.text = "$0";
        MortgagePrice.text = "$0";
        RedeemPanel.SetActive(false);
    }

    /// <summary>
    /// Waits 1.1 seconds, then destroys one object tagged "text"; each credit or debit starts one
    /// of these, so one floating amount is removed per operation.
    /// </summary>
    IEnumerator destroyFloatingTxt()
    {
        yield return new WaitForSeconds(1.1f);
        Destroy(GameObject.FindGameObjectWithTag("text"));
        Debug.Log("destroy of mort_redeem");
    }

    /// <summary>
    /// Hides the mortgage panel after half a second.
    /// </summary>
    IEnumerator waitMort()
    {
        yield return new WaitForSeconds(0.5f);
        MortgagePanel.SetActive(false);
    }

    /// <summary>
    /// Hides the redeem panel after half a second.
    /// </summary>
    IEnumerator waitRedeem()
    {
        yield return new WaitForSeconds(0.5f);
        RedeemPanel.SetActive(false);
    }
}
