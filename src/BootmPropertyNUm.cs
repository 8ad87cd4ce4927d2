/*
 * Every sixth frame, this reads one PropertyData count, chosen by the object's name, and writes it
 * into the TextMesh under text_num. A positive count shows the number; otherwise the coin object
 * is shown instead.
 */
using UnityEngine;

public class BootmPropertyNUm : MonoBehaviour
{
    private TextMesh text;
    public GameObject text_num,coin;
    private int num;
    // Use this for initialization
    void Start()
    {
        // The TextMesh sits on a child named "Text" under text_num, and Update relies on Start
        // having cached it.
        GameObject tempObj = text_num.transform.Find("Text").gameObject;
        text = tempObj.GetComponent<TextMesh>();
        num = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // At 60 frames a second this refreshes ten times a second.
        if (Time.frameCount % 6 == 0)
        {
            // A name matching no branch leaves num at its last value, which starts at 0.
            if (this.gameObject.name == "property_ref")
            {
                num = PropertyData.property_num_ref;
            }
            else if (this.gameObject.name == "property_one")
            {
                num = PropertyData.property_num_one;
            }
            else if (this.gameObject.name == "property_nine")
            {
                num = PropertyData.property_num_nine;
            }
            else if (this.gameObject.name == "property_h")
            {
                num = PropertyData.property_num_h;
            }
            else if (this.gameObject.name == "property_v")
            {
                num = PropertyData.property_num_v;
            }

            // The text is reassigned only when the shown number differs from the count.
            if (int.Parse(text.text) != num)
            {
                text.text = string.Empty + num;
            }
            if (num > 0)
            {
                coin.SetActive(false);
                text_num.SetActive(true);
            }
            else
            {
                coin.SetActive(true);
                text_num.SetActive(false);
            }
        }

    }
}
