using UnityEngine;
using GameDataEditor;

public class PetSkill_4 : PetsFather {


	// Use this for initialization
	void Start () {
		
	}

}
