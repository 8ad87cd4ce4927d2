using UnityEngine;
using System.Collections;

/// <summary>
/// Named board effects shown by the panels, pieces and the end of a level.
/// </summary>
public enum animType {
	WEIHUAPOSUI,
	ROCKHIT,
	COUNTDOWNBOOM,
	COUNTDOWNMATCH,
	CONVERTSPEC,
	MAGICTIME
}

/// <summary>
/// Shows an effect at a board cell: a placeholder object named after it that removes itself after effectTime.
/// </summary>
public class CustomAnimations : MonoBehaviour {
	public float effectTime = 0.5f;

	public void doAnim(animType type, int x, int y) {
		show(type.ToString(), JMFUtils.gm.board[x, y].localPos);
	}

	public GameObject show(string effectName, Vector3 localPos) {
		GameObject g = new GameObject(effectName);
		g.transform.parent = JMFUtils.gm.transform;
		g.transform.localPosition = localPos;
		StartCoroutine(removeLater(g));
		return g;
	}

	IEnumerator removeLater(GameObject g) {
		yield return new WaitForSeconds(effectTime);
		Destroy(g);
	}
}
