/*
 * Cycles a pet's sprite animation between two idle loops and a skill clip, choosing frames by the
 * prefix chongwu plus Pet_id plus the state. Update runs the state machine every sixth frame. Each
 * handler first switches the prefix, then on later ticks waits for the clip to stop before moving
 * on. Idle2 plays once with the pet sound, then Idle1 replays until its count passes 10 (eleven
 * plays) and returns to Idle2. Skill, started by ChangePetAnim, returns to Idle1.
 */
using UnityEngine;

public class PetAnimationControl : MonoBehaviour
{
    public WinningConditions wc;
    private UISpriteAnimation PetAnim;
    public string Pet_id;
    public PetAnimaitonState PetAnimState;
    private string Pet_idle1_name;
    private string Pet_idle2_name;
    private string Pet_shifa_name;
    private int idel_play_num = 0;
    public AudioPlayer ap;
    private bool PetSoundIsPlayed;
    
    private int PetSoundId;

	// Use this for initialization
	void Start () {
        // Pet_id is 1-based text, so "3" gives sound index 2 in ap.PetSounds; a non-numeric value
        // throws in Start.
        PetSoundId = int.Parse(Pet_id) - 1;
		PetAnim = gameObject.GetComponent<UISpriteAnimation> ();
		Pet_idle1_name = "chongwu" + Pet_id + "_idle1_";
        Pet_idle2_name = "chongwu" + Pet_id + "_idle2_";
        Pet_shifa_name="chongwu" + Pet_id + "_shifa_";
        PetAnimState = PetAnimaitonState.Idle2;
	}

    void Update()
    {
        // Checks state only every sixth rendered frame, so transitions lag by up to that many
        // frames.
        if (Time.frameCount % 6 == 0)
        {
            AnimationStateMachine(PetAnimState);
        }
    }
	
    public void AnimationStateMachine(PetAnimaitonState state){
        switch (state) { 
            case PetAnimaitonState.Idle1:
                playIdle1Anim();
                break;
            case PetAnimaitonState.Idle2:
                playIdle2Anim();
                break;
            case PetAnimaitonState.Skill:
                playSkillAnim();
                break;
            default:
                playIdle1Anim();
                break;
        }
    }

    public void playIdle1Anim()
    {
        // The first tick only switches the prefix. Later ticks replay the clip each time it stops
        // and count each play.
        if (PetAnim.namePrefix == Pet_idle1_name)
        {
            if (!PetAnim.isPlaying)
            {
                if (idel_play_num > 10)
                {
                    PetAnimState = PetAnimaitonState.Idle2;
                }
                else
                {
                    idel_play_num++;
                    PetAnim.Play();
                }
            }
        }
        else
            PetAnim.namePrefix = Pet_idle1_name;
    }

    public void playIdle2Anim()
    {
        if (PetAnim.namePrefix == Pet_idle2_name)
        {
            //播放宠物声音
            if (ap != null && !PetSoundIsPlayed)
            {
                PetSoundIsPlayed = true;
                if (wc == null || !wc.isPlayerWon())
                    ap.PetSounds[PetSoundId].play_withoutGM(ap);
            }
            if (!PetAnim.isPlaying)
            {
                idel_play_num = 0;
                PetAnimState = PetAnimaitonState.Idle1;
                PetSoundIsPlayed = false;
            }
            
        }
        else
        {
            PetAnim.namePrefix = Pet_idle2_name;
            PetAnim.Play();
        }
    }

    public void playSkillAnim()
    {
        if (PetAnim.namePrefix == Pet_shifa_name)
        {

            // Without a WinningConditions reference, the skill clip is not waited for, and the
            // state returns to Idle1 on the next tick.
            if (wc==null || !PetAnim.isPlaying)
            {
                PetAnimState = PetAnimaitonState.Idle1;
            }
        }
        else
        {
            PetAnim.namePrefix = Pet_shifa_name;
            PetAnim.Play();
        }
    }
	//play the pet secling sound
	public void ChangePetAnim(){
		// Unlike the idle path, this reads wc with no null check, so wc must be assigned before
		// calling.
		if (!wc.isPlayerWon ()) {
						ap.PetSounds [PetSoundId].play_withoutGM (ap);
		}
        PetAnimState = PetAnimaitonState.Skill;	
	}

    public void ChangePetAnimIdel2(){
        PetAnimState = PetAnimaitonState.Idle2;
    }

	public void PlayPetFlySound(){
				ap.pet_fly.play_withoutGM (ap);
	}
}
