/*
 * Saves the chosen character number, which is also stored as the home number, in PlayerPrefs and
 * highlights the matching button pair and image.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterNo : MonoBehaviour
{
    /// <summary>
    /// Never assigned here, so it is 0. AuctionManager treats 0 as nothing picked.
    /// </summary>
    private int defaultval;
    public int no;
    public int homeNo;
    public Button[] player_btn;
    public Button[] home_btn;
    public Image[] planes_img;
    // Start is called before the first frame update
    void Start()
    {
        if(!PlayerPrefs.HasKey("CharacterNo"))
        {
            PlayerPrefs.SetInt("CharacterNo", defaultval);
        }
        if(!PlayerPrefs.HasKey("HomeNo"))
        {
            PlayerPrefs.SetInt("HomeNo", defaultval);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Expects no from 1 to 4: that entry of each array is grayed or shown and the other three are
    /// reset. Any other value clears all four, and each array needs at least four entries.
    /// </summary>
    public void no_Char()
    {
        PlayerPrefs.SetInt("CharacterNo", no);
        PlayerPrefs.SetInt("HomeNo",no);
        for(int i=0;i<4;i++)
        {
            if(no == i+1)
            {
                player_btn[i].GetComponent<Image>().color = Color.gray;
                home_btn[i].GetComponent<Image>().color = Color.gray;
                planes_img[i].enabled = true;
            }
            else
            {
                player_btn[i].GetComponent<Image>().color = Color.white;
                home_btn[i].GetComponent<Image>().color = Color.white;
                planes_img[i].enabled = false;
            }
        }
    }
}
