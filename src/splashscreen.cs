/*
 * Shows a top AdMob banner, then after three seconds of scaled time loads the scene at build index
 * 1 in place of this one.
 */
using System.Collections;
using System.Collections.Generic;
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;

public class splashscreen : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
        AdManager.ShowBannerAd(BannerAdNetwork.AdMob, BannerAdPosition.Top, BannerAdSize.Banner);

        StartCoroutine(screenin());
    }

    IEnumerator screenin()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(1, LoadSceneMode.Single);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

   
}
