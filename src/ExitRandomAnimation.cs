/*
 * Picks one of three exit banners at random, shows only that banner, plays its matching opening
 * animation and puts its link text in the label. The choice is stored in
 * GameData.current_exit_animation, so randomAnimation_close can later play the matching closing
 * clip.
 */
using UnityEngine;

public class ExitRandomAnimation : MonoBehaviour
{
    public string[] app_urls;//广告栏跳转的网页地址
    public GameObject[] banners;
    public UILabel banner_url;
    public void randomAnimation()//广告界面播放动画，含随机画面和随机网址
    {
        Animation anim = this.gameObject.GetComponent<Animation>();
        // The upper bound is exclusive, so num is 0, 1 or 2 and must be a valid index into
        // app_urls.
        int num = Random.Range(0, 3);//0,1,2
        ChangeBannerBg(num);
        GameData.current_exit_animation = num;
        if (num == 0)
            anim.Play("exitPanel");
        else if (num == 1)
            anim.Play("exitPanel1");
        else
            anim.Play("exitPanel2");
        banner_url.text = app_urls[num];
    }
	
    void ChangeBannerBg(int num)
    {
        for (int i = 0; i < banners.Length; i++)
        {
            if (num == i)
                banners[i].SetActive(true);
            else
                banners[i].SetActive(false);
        }
    }

    public void randomAnimation_close()//广告界面关闭动画
    {
        Animation anim = this.gameObject.GetComponent<Animation>();
        if (GameData.current_exit_animation == 0)
            anim.Play("exitPanel_back");
        else if (GameData.current_exit_animation == 1)
            anim.Play("exitPanel1_back");
        else if (GameData.current_exit_animation == 2)
            anim.Play("exitPanel2_back");
    }
}
