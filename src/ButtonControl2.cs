/*
 * Runs two cooldown bars in the same way as ButtonControl. Setting state or state2 to 1 refills a
 * bar to 100, and it then drains at its speed each frame. Its Image fill shows the remainder out
 * of 100, and its state returns to 0 once it empties. The only difference is that check 0 gives a
 * fixed speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonControl2 : MonoBehaviour
{
    public Transform button1loading;
    public Transform button1loading2;
    [SerializeField] private float currentAmount;
    [SerializeField] private float currentAmount2;
    [SerializeField] private float speed;
    [SerializeField] private float speed2;
    public float state;
    public float state2;

    private bool currentAmountTrigger; // for consistent control
    private bool currentAmountTrigger2;
    public float check;

    void Start()
    {

    }

    void Update()
    {
        if (currentAmount > 0) currentAmount -= (speed * Time.deltaTime);
        if (currentAmount2 > 0) currentAmount2 -= (speed2 * Time.deltaTime);
        // The flag makes this reset happen once per drain, so a state of 1 set while the bar is
        // empty survives until the refill check below.
        if (currentAmount <= 0 && currentAmountTrigger == false)
        {
            state = 0;
            currentAmountTrigger = true; // busy
        }
        if (currentAmount2 <= 0 && currentAmountTrigger2 == false)
        {
            state2 = 0;
            currentAmountTrigger2 = true; // busy
        }

        button1loading.GetComponent<Image>().fillAmount = (currentAmount / 100);
        button1loading2.GetComponent<Image>().fillAmount = (currentAmount2 / 100);
        if (state == 0)
        {
            // not open
        }
        if (state == 1) //state to full
        {
            currentAmount = 100;
            currentAmountTrigger = false; // start
            state = 2; // almost done
            if (check == 1) speed = 100;
            // At speed 10 a full bar takes ten seconds to drain; at 100 it takes one second.
            if (check == 0) speed = 10;

        }
        if (state2 == 1)
        {
            currentAmount2 = 100;
            currentAmountTrigger2 = false; // start
            state2 = 2; // almost done
            if (check == 1) speed2 = 100;
            if (check == 0) speed2 = 10;


        }
    }
}
