using UnityEngine;

public class sectionmanager : MonoBehaviour {


    /// <summary>
    /// Each entry is a "ticket-question" string, and the exam splits it on the dash.
    /// </summary>
    [System.Serializable] public struct rowData
    {        
        public string[] bPar;
    }


    public rowData[] sections = new rowData[22];


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
