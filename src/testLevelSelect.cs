/*
 * Shows this object's name on a label and, when clicked, loads the scene with that name.
 */
using UnityEngine;

public class testLevelSelect : MonoBehaviour
{
    public UILabel levelLabel;
    // Use this for initialization
    void Start ()
    {
        levelLabel.text = gameObject.name;
    }

    public void levelButtonclick ()
    {
        Application.LoadLevel(gameObject.name);
    }
}
