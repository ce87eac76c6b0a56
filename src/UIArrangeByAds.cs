/*
 * Each frame, sets the Animator's State to 1 while a banner shows and RemoveAds is 0, and to 0
 * otherwise.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class UIArrangeByAds : MonoBehaviour {

    public Animator anim;

    void Update()
    {
        if (AdBanner.IsBannerVissible && StringValues.RemoveAds == 0)
        {
            anim.SetInteger("State", 1);
        }
        else
        {
			anim.SetInteger("State", 0);
        }
    }
}
