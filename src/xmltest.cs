using UnityEngine;
using UnityEngine.UI; // Required when Using UI elements.
using System.Xml;       //Библиотека  XML


public class xmltest : MonoBehaviour
{
    // Start is called before the first frame update

    //====tmp xml
    void Start()
    {

        XmlDocument xmlDoc = new XmlDocument();
        // A null resolver keeps the parser from fetching external DTDs or entities referenced by
        // the ticket.
        xmlDoc.XmlResolver = null;
        // Resources.Load returns null when no TextAsset named bilet-2 is bundled, and the next
        // line then throws.
        TextAsset textXml = (TextAsset)Resources.Load("bilet-2", typeof(TextAsset));
        xmlDoc.LoadXml(textXml.text);

        // выбираем корневой элемент <questions>
        foreach (XmlNode questionnode in xmlDoc["questions"].ChildNodes)
        {
            // печатаем все значения ответов     
            foreach (XmlNode answer in questionnode["answers"].ChildNodes)
            {
                print(answer.Attributes["text"].Value);
            }

            // Marks the end of one question's answers in the log.
            print("----");

        }
    }


    void Update()
    {
    }
}
