/*
 * Each frame, reads the saved player name, character number and home number from PlayerPrefs and
 * fills four face slots and four home slots with sprites. The chosen sprite goes to slot 1 and the
 * other three slots take the remaining indices in rotating order. Those indices are stored in
 * GlobalValue, where the move script reads imgno2 to imgno4 to show the rent taker's face.
 */
using UnityEngine;
using UnityEngine.UI;
public class playerManager : MonoBehaviour
{
    public GameObject player1Img, player2Img, player3Img, player4Img,player1Home, player2Home, player3Home, player4Home;
    public Sprite[] playerFaces, home_img;
    public Text player_name;
    /// <summary>
    /// Saved character and home numbers. Only values 1 to 4 do anything; any other value leaves
    /// every sprite and the GlobalValue indices as they were.
    /// </summary>
    int img_no,home_no;

    void Start()
    {
       
    }

    void Update()
    {
        // Read every frame, so a name saved elsewhere shows at once; an unset or empty name falls
        // back to the default label.
        if (PlayerPrefs.GetString("PlayerName") == string.Empty)
            player_name.text = "Businessman";
        else
            player_name.text = PlayerPrefs.GetString("PlayerName");

        img_no = PlayerPrefs.GetInt("CharacterNo");
        home_no = PlayerPrefs.GetInt("HomeNo");
      
        // Only the pass where i equals the chosen number does work. Example: CharacterNo 3 puts
        // face 2 in slot 1, and slots 2 to 4 get 3, then 4 wrapped to 0, then 5 wrapped to 1, so
        // the four faces stay distinct.
        for (int i = 1; i < 5; i++)
        {
            if (img_no == i)
            {
                GlobalValue.imgno2 = i;
                GlobalValue.imgno3 = i + 1;
                GlobalValue.imgno4 = i + 2;
               
                if(GlobalValue.imgno2>3)
                    GlobalValue.imgno2 = GlobalValue.imgno2 - 4;
                if (GlobalValue.imgno3 > 3)
                    GlobalValue.imgno3 = GlobalValue.imgno3 - 4;
                if (GlobalValue.imgno4 > 3)
                    GlobalValue.imgno4 = GlobalValue.imgno4 - 4;
                player1Img.GetComponent<Image>().sprite = playerFaces[i-1];
                player2Img.GetComponent<Image>().sprite = playerFaces[GlobalValue.imgno2];
                player3Img.GetComponent<Image>().sprite = playerFaces[GlobalValue.imgno3];
                player4Img.GetComponent<Image>().sprite = playerFaces[GlobalValue.imgno4];
            }
        }

        // Same rotation as the faces, applied to the home sprites and kept in homeno2 to homeno4.
        for(int i=1;i<5;i++)
        {
            if(home_no==i)
            {
                GlobalValue.homeno2 = i;
                GlobalValue.homeno3 = i + 1;
                GlobalValue.homeno4 = i + 2;
                
                if (GlobalValue.homeno2 > 3)
                    GlobalValue.homeno2 = GlobalValue.homeno2 - 4;
                if (GlobalValue.homeno3 > 3)
                    GlobalValue.homeno3 = GlobalValue.homeno3 - 4;
                if (GlobalValue.homeno4 > 3)
                    GlobalValue.homeno4 = GlobalValue.homeno4 - 4;

                player1Home.GetComponent<Image>().sprite = home_img[i-1];
                player2Home.GetComponent<Image>().sprite = home_img[GlobalValue.homeno2];
                player3Home.GetComponent<Image>().sprite = home_img[GlobalValue.homeno3];
                player4Home.GetComponent<Image>().sprite = home_img[GlobalValue.homeno4];
            }
        }
       
    }
   
}
