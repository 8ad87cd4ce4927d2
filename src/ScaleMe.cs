/*
 * Scales the object up from zero over 1 s, then enables particle if one is set, and moves it
 * linearly to y 1 while fading it.
 */
using UnityEngine;

public class ScaleMe : MonoBehaviour
{//as 定义透明变化的函数
    public ParticleSystem particle;
    void Start()
    {
        iTween.ScaleFrom(gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1, "oncomplete", "onCompete"));
    }
    void onCompete()
    {
        if (particle != null)
        {
            particle.gameObject.SetActive(true);
        }
        // The oncomplete names onCompete again, so the move restarts each time it finishes.
        iTween.MoveTo(gameObject, iTween.Hash("y", 1, "time", 1, "easetype", iTween.EaseType.linear, "oncomplete", "onCompete"));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 1, "easetype", iTween.EaseType.linear, "includechildren", false));
    }
}
