/*
 * Drives two cooldown bars shown through Image fill amounts. Setting state or state2 to 1 from
 * outside refills that bar to 100 and sets it to state 2. Each frame the bar drains at its speed
 * and shows the remainder out of 100. Once it empties, its state goes back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonControl : MonoBehaviour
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
        // The trigger flag lets this reset run once per drain, so a state of 1 set while the bar
        // is empty is not cleared here and reaches the refill below.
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
            // A saved currentload of 10 empties the bar in ten seconds, and 0 leaves it full; a
            // check other than 0 or 1 keeps the previous speed.
            if (check == 0) speed = PlayerPrefs.GetInt("currentload");

        }
        if (state2 == 1)
        {
            currentAmount2 = 100;
            currentAmountTrigger2 = false; // start
            state2 = 2; // almost done
            if (check == 1) speed2 = 100;
            if (check == 0) speed2 = PlayerPrefs.GetInt("currentload2");


        }
    }
}
