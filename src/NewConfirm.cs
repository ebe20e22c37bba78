/*
 * Shows and hides two panels that are set in the inspector: a confirmation block and an animation
 * block. Both are hidden at Start, and UI events call the public methods. Disabling the component
 * also hides the animation block, so it is not left visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewConfirm : MonoBehaviour {

  public GameObject confirmBlock;
  public GameObject animBlock;


	// Use this for initialization
	void Start () 
  {
    HideConfirmBlock();
    HideAnimBlock();
	}

  void OnDisable()
  {
    animBlock.SetActive(false);
  }

	
	// Update is called once per frame
	void Update () 
  {

	}

  public void ShowConfirmBlock()
  {
    confirmBlock.SetActive(true);
  }

  public void HideConfirmBlock()
  {
    confirmBlock.SetActive(false);
  }

  public void ShowAnimBlock()
  {
    animBlock.SetActive(true);
  }

  public void HideAnimBlock()
  {
    animBlock.SetActive(false);
  }

}
