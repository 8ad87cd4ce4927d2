/*
 * Activates the three assigned objects, title, guanzi and guanzigai, together when showAnimation
 * is called.
 */
using UnityEngine;

public class ResetBoardAnimation : MonoBehaviour
{
    public GameObject title;
    public GameObject guanzi;
    public GameObject guanzigai;


    public void showAnimation()
    {
        title.SetActive(true);
        guanzi.SetActive(true);
        guanzigai.SetActive(true);
    }
}
