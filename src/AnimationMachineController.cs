/*
 * Drives a pet Animator through its integer anim_tag parameter: state 0 idles until a timer
 * passes, states 1 and 2 play once and fall back to 0, and public methods force a state or play
 * pet sounds through the AudioPlayer.
 */
using UnityEngine;

/// <summary>
/// 将动画机制放置于专门脚本，方便编辑方向蛙的动画
/// </summary>
public class AnimationMachineController : MonoBehaviour
{

    private Animator PetAnim;
    private int Pet_State0 = 0;
    private int Pet_State1 = 1;
    private int Pet_State2 = 2;

    public int PetSoundId;//宠物蛙序号，谁该谁来叫，0号说多语言，1号说平假名，2号解释方向，3号恭喜，4号劝导

    public AudioPlayer ap;

    private bool PetSoundIsPlayed;

    private float pet_state0_time;


    private WinningConditions wc{
        get{
            return JMFUtils.wc;
        }
    }

    void Start()
    {
        pet_state0_time = 0;
        // The Animator is cached here, so ChangePetAnim and ChangePetAnimIdel2 must not run before
        // Start.
        PetAnim = gameObject.GetComponent<Animator>();
    }

  
    void Update()
    {
        // Checks run on every sixth frame, and the timer gains only that one frame's deltaTime, so
        // at 60 fps it grows about 0.17 per second and reaches 2 after roughly 12 seconds.
        if (Time.frameCount % 6 == 0)
        {
            if (PetAnim.GetInteger("anim_tag") == Pet_State0)
            {
                pet_state0_time+=Time.deltaTime;
                if(pet_state0_time>=2f){
                    PetAnim.SetInteger("anim_tag", Pet_State1);
                }
                
                
            }else if (PetAnim.GetInteger("anim_tag") == Pet_State1)
            {
                if (PetAnim.GetCurrentAnimatorStateInfo(0).normalizedTime >=1.0f)
                {
                    PetAnim.SetInteger("anim_tag", Pet_State0);
                    pet_state0_time = 0;
                }

            }else if(PetAnim.GetInteger("anim_tag") == Pet_State2){
                if (PetAnim.GetCurrentAnimatorStateInfo(0).normalizedTime >=1.0f)
                {
                    // Unlike leaving state 1, leaving state 2 keeps the idle timer at its old
                    // value.
                    PetAnim.SetInteger("anim_tag", Pet_State0);
                }
            }else{
                PetAnim.SetInteger("anim_tag", Pet_State0);
            }
            
        }

    }

    /// <summary>
    /// 切换宠物动画
    /// </summary>
    public void ChangePetAnim()
    {
        PetAnim.SetInteger("anim_tag", Pet_State2);
    }

    public void ChangePetAnimIdel2()
    {
        PetAnim.SetInteger("anim_tag", Pet_State1);
    }


    //播放宠物飞行音效
    public void PlayPetFlySound()
    {
        ap.pet_fly.play_withoutGM(ap);
    }
    //宠物进场播放音效
    public void PlayPetComeInSound()
    {
        ap.pet_comeIn.play_withoutGM(ap);
    }
    public void PlayPetSound()
    {
        if (ap != null)
        {
            // Pet sounds are skipped once the player has won; with no WinningConditions they play
            // whenever ap is set, and PetSoundId must index PetSounds.
            if (wc == null || !wc.isPlayerWon())
            {
                ap.PetSounds[PetSoundId].play_withoutGM(ap);
            }
        }

    }
}
