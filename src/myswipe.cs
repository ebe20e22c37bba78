/*
 * Drives a swipe-out side menu. Each frame, the content's x position sets the shadow's opacity and
 * chooses the slider's parent. When a drag ends, the menu is sent into a left or right slide, and
 * Update moves it until a limit resets status to "normal". closeMenu starts the same left slide
 * from code.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class myswipe : MonoBehaviour, IEndDragHandler
{
    public GameObject slider;
    public GameObject contentchik;
    public GameObject topchik;
    public GameObject bottomchik;
    public string status;
    public GameObject hover1;
    public GameObject hover2;
    public GameObject hover3;
    public GameObject hover4;
    public GameObject hover5;
    public GameObject shadow;
    public float shadowalpha;

    

    void Start()
    {
        hover1.SetActive(false);
        hover2.SetActive(false);
        hover3.SetActive(false);
        hover4.SetActive(false);
        hover5.SetActive(false);
    }

    public void Update()
    {

        // The threshold is minus half the screen width plus 1.6% of it. At width 1000 the offset
        // is 16 and the threshold -484. Content at -300 gives alpha -300 + 484 - 1 = 183, and
        // content at -100 gives 383, which is capped to 200.
        float offsetSize = Screen.width * 0.016f;

        //вычисляем тень




        if (contentchik.transform.position.x > -(Screen.width/2 - offsetSize))
        {
            shadowalpha = contentchik.transform.position.x + (Screen.width/2 - offsetSize) -1;
        }else{
            shadowalpha = 0;
            shadow.GetComponent<UnityEngine.UI.Image>().color = new Color32(0, 0, 0, 0);
        }

        if (shadowalpha > 0)
        {
            if (shadowalpha > 200)
                shadowalpha = 200;
            shadow.GetComponent<UnityEngine.UI.Image>().color = new Color32(0, 0, 0, (byte)shadowalpha); //меняем цвет тени
        }




        // Uses the same threshold as the shadow. Past it to the left, the slider goes under
        // topchik; otherwise it goes under bottomchik.
        if (contentchik.transform.position.x < -(Screen.width / 2 - offsetSize))
        {
            slider.transform.SetParent(topchik.transform);
        }
        else
        {
            slider.transform.SetParent(bottomchik.transform);
        }
  
       

        //анимируем в режиме right
        if (status == "right" )
        {
            // Moves 40 units every frame whatever the frame time, so the slide speed follows the
            // frame rate.
            transform.GetChild(0).transform.position = new Vector3(transform.GetChild(0).transform.position.x + 40f, transform.GetChild(0).transform.position.y, transform.GetChild(0).transform.position.z);
        }

        //анимируем в режиме left
        if (status == "left" )
        {
            transform.GetChild(0).transform.position = new Vector3(transform.GetChild(0).transform.position.x - 40f, transform.GetChild(0).transform.position.y, transform.GetChild(0).transform.position.z);
        }

        // Reaching minus half the screen width stops any slide, since status is not checked. A
        // right slide stops once the content reaches x 0.
        if (contentchik.transform.position.x <= -(Screen.width / 2))
        {
            status = "normal";
        }

        if (status == "right" && contentchik.transform.position.x >= 0)
        {
            status = "normal";
        }
    }

    // Called by the IEndDragHandler interface: Perform actions when dragging ends.
    public void OnEndDrag(PointerEventData data)
    {
        print(transform.GetChild(0).transform.position.x);

        // A drop at or left of minus a quarter of the screen width closes the menu, and anything
        // further right opens it. At width 1000 the split is at -250.
        if (transform.GetChild(0).transform.position.x <= -(Screen.width / 4))
        {
            status = "left";
        }
        if (transform.GetChild(0).transform.position.x > -(Screen.width / 4))
        {
            status = "right";
        }
    }

    public void closeMenu()
    {
        status = "left";
    }

}
