using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds exam state only; nothing here reads or updates these fields.
/// </summary>
public class examenmanager : MonoBehaviour {

	public float examenTimer;
	public int minuteCount;
	public int correctAnswers;
	public int incorrectAnswers;
	public int currentQuestion;
	public int currentCategory;
	public int currentBilet;
	public int currentVopros;
	// Use this for initialization
	void Start() {

	}
	
	// Update is called once per frame
	void Update () {
	}
}
