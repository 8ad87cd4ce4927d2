// Stand-in for 2D Toolkit's tk2dBaseSprite / tk2dSprite (drawing order only) and tk2dSpriteCollectionData (a type only).
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour {
	public int SortingOrder { get; set; }
}

public class tk2dSprite : tk2dBaseSprite {
}

public class tk2dSpriteCollectionData : MonoBehaviour {
}
