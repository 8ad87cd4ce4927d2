using UnityEngine;

public class StartPage : MonoBehaviour {//as 开启游戏
	private  AudioPlayer Audioplayer;
	// Use this for initialization
	void Start () {
        Audioplayer = GetComponent<AudioPlayer>();
	}
	
	// Update is called once per frame
	void Update () {
        // GetKey stays true every frame while Escape is held. Quit has no effect in the editor.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }

	}
	
	public void startButtonClick(){
		Audioplayer.button_click_ok.play_withoutGM (Audioplayer);
		// "LevelScene" must be included in the build's scene list.
		Application.LoadLevel ("LevelScene");
	}

}
