/*
 * Runs the trade panel, where the player buys a city from another player. Each frame Update shows
 * the chosen character and home sprites. On a mouse press it raycasts at the pointer to find a
 * city marker tagged tagName[i] + cityNo[j], and remembers that marker's price, tag, city number
 * and owner. The slider's maximum follows the player's saved money, and its value becomes the
 * offer. OkBtn accepts any offer more than 100 above the price: it moves money between PlayerPrefs
 * keys, retags the marker as the player's home and updates GlobalValue ownership.
 */
using System.Collections;
using System.Collections.Generic;
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;

public class TradeManager : MonoBehaviour {
	public Canvas canvas;	
	public GameObject floatingTxt, TradePanel;
	public GameObject Player1Img,Player1HomeImg;
	RaycastHit2D hit;
	Vector3 mousepos;
	Vector2 mousepos2d;
	public string[] tagName;
    public string[] cityName;
    public int[] cityNo;
    public int[] PriceValue;
    public Slider slider;
    public GameObject OtherPlayerImg;
    public Text playerOffer, OtherPlayerOffer, city_Name, priceTxt, money1_txt, money2_txt, money3_txt, money4_txt;

    /// <summary>
    /// Filled by Update from the last clicked marker and the slider; OkBtn uses them only while
    /// propert_selected is true.
    /// </summary>
    private int offer_price, city_price, original_city_no, total_money_p1, total_money_p2, total_money_p3, total_money_p4;
    private string tagname_get, playerName;
    public Sprite[] homeImg, playerImgs;
    public AudioSource money_sound;
    public AudioSource button_Clickedsound;
    public AudioClip button_clicked_clip;
    private bool propert_selected = false;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Sprites are indexed one below the saved numbers, so character 1 uses playerImgs[0], and
		// 0 skips this step. HomeNo is not checked, so it must also be at least 1 once a character
		// is saved.
		if(PlayerPrefs.GetInt("CharacterNo") > 0){
			Player1Img.GetComponent<Image> ().sprite = playerImgs[PlayerPrefs.GetInt("CharacterNo")-1];
			Player1HomeImg.GetComponent<Image> ().sprite = homeImg[PlayerPrefs.GetInt("HomeNo")-1];
		}

		mousepos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
        mousepos2d = new Vector2(mousepos.x, mousepos.y);
        hit = Physics2D.Raycast(mousepos2d, Vector2.zero);
        if (hit && Input.GetMouseButtonDown(0)){
            // Only the first three tag prefixes are searched. OkBtn pays tagName[0] into
            // Player2Money, tagName[1] into Player3Money and tagName[2] into Player4Money.
            for (int i = 0; i < 3; i++){
                for (int j = 0; j < 26; j++){                     
                    if (hit.transform.gameObject.tag == tagName[i] + cityNo[j])         
                    {
                        Debug.Log("tag :"+ tagName[i] + cityNo[j]);
                        propert_selected = true;
                        city_Name.text = cityName[j].ToString();
                        priceTxt.text =  "$"+ PriceValue[j].ToString();
                        city_price = PriceValue[j];
                        tagname_get = tagName[i] + cityNo[j];
                        original_city_no = cityNo[j];
                        playerName = tagName[i];
                    }
                }                     
            }                      
        }

		playerOffer.text = "$"+slider.value.ToString("f0");
        slider.maxValue = PlayerPrefs.GetInt("PlayerMoney");
        // Casting truncates while the label above rounds with f0, so a fractional value such as
        // 250.6 displays $251 but offers 250.
        offer_price = (int)slider.value;

        if(playerName == tagName[0]){
            OtherPlayerImg.GetComponent<Image>().sprite = playerImgs[GlobalValue.imgno2];
        }
        else if(playerName == tagName[1]){
            OtherPlayerImg.GetComponent<Image>().sprite = playerImgs[GlobalValue.imgno3];
        }
        else if(playerName == tagName[2]){
            OtherPlayerImg.GetComponent<Image>().sprite = playerImgs[GlobalValue.imgno4];
        }
    }
    public void buttonClickedSound(){
        button_Clickedsound.PlayOneShot(button_clicked_clip);
    }
    public void OkBtn(){
        if(propert_selected){
            total_money_p1  = PlayerPrefs.GetInt("PlayerMoney");
            total_money_p2  = PlayerPrefs.GetInt("Player2Money");
            total_money_p3  = PlayerPrefs.GetInt("Player3Money");
            total_money_p4  = PlayerPrefs.GetInt("Player4Money");


            // The seller accepts only when the offer beats the listed price by more than 100. For
            // a 1500 city, 1601 is accepted and 1600 is denied.
            if(offer_price > city_price + 100){

                 Debug.Log("Accept offer:");
                 OtherPlayerOffer.text = "Accept Your Offer";
                 money_sound.Play();
                 total_money_p1 = total_money_p1 - offer_price;
                 PlayerPrefs.SetInt("PlayerMoney", total_money_p1);
                 // A copy of the floating text is placed under the canvas at unit scale, and the
                 // coroutine removes it about 1.1 seconds later.
                 floatingTxt.GetComponent<Text>().text ="+"+ offer_price.ToString();
                 GameObject canvasClone = Instantiate(floatingTxt, floatingTxt.transform.position, Quaternion.identity);
                 canvasClone.transform.SetParent(canvas.transform);
                 canvasClone.GetComponent<Transform>().localScale = new Vector3(1f ,1f, 1f);
                 StartCoroutine(destroyFloatingTxt());    

                 money1_txt.text = "$"+total_money_p1.ToString();
                 OtherPlayerOffer.color = Color.green; 

                 if(PlayerPrefs.GetInt("HomeNo") > 0)
                     GameObject.FindGameObjectWithTag(tagname_get).GetComponent<SpriteRenderer>().sprite = homeImg[PlayerPrefs.GetInt("HomeNo")-1];
                 // Both this line and the sprite line above find the marker by its old tag, so the
                 // sprite must be set before the tag changes.
                 GameObject.FindGameObjectWithTag(tagname_get).tag = "home"+original_city_no.ToString();

                  // Ownership flags are indexed by the city number itself, so cityNo values must
                  // lie within these arrays, whose first 36 entries reset clears.
                  GlobalValue.city[original_city_no] = true;
                  GlobalValue.Player1City[original_city_no] = true;
                  propert_selected = false;

                 if(playerName == tagName[0]){
                    total_money_p2 = total_money_p2 + offer_price;
                    money2_txt.text = "$"+total_money_p2.ToString();
                    PlayerPrefs.SetInt("Player2Money", total_money_p2);

                    GlobalValue.Player2City[original_city_no] = false;
                    // A mortgage the seller held carries over to the player's side through
                    // mortCity; the seller's own mortgage flag stays set.
                    if(GlobalValue.player2Mort_city[original_city_no]){
                        GlobalValue.mortCity[original_city_no] = true;
                    }
                   
                 }else if(playerName == tagName[1]){
                     total_money_p3 = total_money_p3 + offer_price;
                    money3_txt.text = "$"+total_money_p3.ToString();
                    PlayerPrefs.SetInt("Player3Money", total_money_p3);

                     GlobalValue.Player3City[original_city_no] = false;
                    if(GlobalValue.player3Mort_city[original_city_no]){
                        GlobalValue.mortCity[original_city_no] = true;
                    }

                 }else if(playerName == tagName[2]){
                     total_money_p4 = total_money_p4 + offer_price;
                    money4_txt.text = "$"+total_money_p4.ToString();
                    PlayerPrefs.SetInt("Player4Money", total_money_p4);

                     GlobalValue.Player4City[original_city_no] = false;
                    if(GlobalValue.player4Mort_city[original_city_no]){
                        GlobalValue.mortCity[original_city_no] = true;
                    }
                 }

            }else{
                OtherPlayerOffer.text = "Denied Your Offer";
                OtherPlayerOffer.color = Color.red;
            }

        }
        else{
            Debug.Log("Please select property:");
        }

    }

    /// <summary>
    /// Clears the selection and labels so the panel opens blank next time. The stored price and tag
    /// remain but are ignored while propert_selected is false.
    /// </summary>
    public void CancelBtn(){
        propert_selected = false;
        slider.value = 0;
        city_Name.text = "Select the Property"; 
        priceTxt.text = "$0";
        playerOffer.text = "$0";
        OtherPlayerOffer.text = "Denied Your Offer";
        OtherPlayerOffer.color = Color.white;
     
        TradePanel.SetActive(false);

    }
     /// <summary>
     /// Destroys a single object tagged text, so the spawned copy is removed only if it carries
     /// that tag.
     /// </summary>
     IEnumerator destroyFloatingTxt(){
         
        yield return new WaitForSeconds(1.1f);
        Destroy(GameObject.FindGameObjectWithTag("text"));
        Debug.Log("destroy txt in trade");
    }


}
