using UnityEngine;
using UnityEngine.UI; // Required when Using UI elements.
using System.Xml;       //Библиотека  XML

/// <summary>
/// Pressing J sets the RectTransform size to 100 by 100; the object needs a RectTransform or
/// GetComponent returns null.
/// </summary>
public class tmp_prov2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.J))
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
        }
    }

    /// <summary>
    /// GetKeyDown is true only during the frame the key went down, so this check may miss presses
    /// when no fixed step runs in that frame.
    /// </summary>
    void FixedUpdate()
    {
        if (Input.GetKeyDown(KeyCode.J))
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
        }
    }
}
