/*
 * Shows a level reward. It plays effect_kuo, then after 0.6 s slides move_sprite from its start
 * position to the slot in to_position for that level. MoveEnd waits another 0.6 s, hides the
 * sprite and grants three of one power-up, storing a PlayerPrefs flag. getTag maps levels 5, 12,
 * 18 and 25 to indices 0 to 3.
 */
using UnityEngine;
using System.Collections;

public class RewardProperty : MonoBehaviour
{//as 显示关卡奖励的函数
    public GameObject bg;
    public GameObject target_sprite;
    public GameObject move_sprite;
    public Sprite[] sprite_name;
    public GameObject[] to_position;
    public GameObject effect_kuo;
    private int game_level;
    /// <summary>
    /// Read once in Start, so every reward slides from the same place.
    /// </summary>
    private Vector3 begin_pos = Vector3.zero;

    void Start()
    {
        begin_pos = move_sprite.transform.localPosition;
    }

    public void showRewardPanel(int level)
    {
        bg.SetActive(true);
        game_level = level;
        // Started before the sprite is set; the coroutine's 0.6 s wait lets showRewardPanel finish
        // first.
        targetToMove();
        UI2DSprite target_localSprite = target_sprite.GetComponent<UI2DSprite>();
        // The static target shows the same sprite the moving copy will carry.
        target_localSprite.sprite2D = sprite_name[getTag(game_level)];

    }
    //as 物品移动的函数
    private void targetToMove()
    {
        effect_kuo.SetActive(true);
        ParticleSystem particle = effect_kuo.GetComponent<ParticleSystem>();
        particle.Play();
        StartCoroutine(WInWaitTime(0.6f));
    }

    IEnumerator WInWaitTime(float dt)
    {
        yield return new WaitForSeconds(dt);
        effect_kuo.SetActive(false);
        move_sprite.SetActive(true);
        TweenPosition t_pos = move_sprite.GetComponent<TweenPosition>();
        t_pos.from = begin_pos;
        // The slide target's index comes from getTag; to_position and sprite_name need at least
        // four entries.
        t_pos.to = to_position[getTag(game_level)].transform.localPosition;
        t_pos.duration = 0.6f;
        t_pos.Play();
        UI2DSprite move_localSprite = move_sprite.GetComponent<UI2DSprite>();
        move_localSprite.sprite2D = sprite_name[getTag(game_level)];
    }

    public void MoveEnd()
    {
        StartCoroutine(MoveendWaitTime(0.6f));
    }

    IEnumerator MoveendWaitTime(float dt)
    {
        yield return new WaitForSeconds(dt);
        move_sprite.SetActive(false);
        // Only the four reward levels grant anything. Level 12, for example, adds three nine-cell
        // hits and sets "pro_nine" to 1.
        switch (game_level)
        {
            case 5:
                GameDataManager.Instance.addPropertyNumOne(3);
                PlayerPrefs.SetInt("pro_one",1);
                break;
            case 12:
                GameDataManager.Instance.addPropertyNumNine(3);
                PlayerPrefs.SetInt("pro_nine", 1);
                break;
            case 18:
                GameDataManager.Instance.addPropertyNumH(3);
                PlayerPrefs.SetInt("pro_h", 1);
                break;
            case 25:
                GameDataManager.Instance.addPropertyNumV(3);
                PlayerPrefs.SetInt("pro_v", 1);
                break;
        }
    }

    public void hideRewardPanel()
    {
        bg.SetActive(false);
    }

    private int getTag(int level)
    {
        // Any level outside the four defaults to index 0, so it shows the first sprite and slot
        // but grants nothing.
        int num = 0;
        switch (level)
        {
            case 5:
                num = 0;
                break;
            case 12:
                num = 1;
                break;
            case 18:
                num = 2;
                break;
            case 25:
                num = 3;
                break;
        }
        return num;
    }
}
