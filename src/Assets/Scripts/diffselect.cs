/*
 * Shows which of three difficulties is picked by swapping each one's plain object for its Selected
 * object. diffstate tracks the pick. On Down or S, the old pick's pair is swapped back, the index
 * moves forward with wrap-around, and the new pick's pair is swapped in; Up or W moves backward
 * the same way. One Selected object is active at a time, starting from the state Start sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class diffselect : MonoBehaviour
{
    [SerializeField]
    private GameObject Easy;
    [SerializeField]
    private GameObject Medium;
    [SerializeField]
    private GameObject Hard;
    [SerializeField]
    private GameObject EasySelected;
    [SerializeField]
    private GameObject MediumSelected;
    [SerializeField]
    private GameObject HardSelected;
    /// <summary>
    /// 0 is Easy, 1 Medium, 2 Hard; the modulo steps keep it within 0..2.
    /// </summary>
    private int diffstate;

    void Start()
    {
        // Starts on Easy: its Selected object is shown and the other two plain objects are
        // visible.
        diffstate = 0;
        Easy.SetActive(false);
        Medium.SetActive(true);
        Hard.SetActive(true);
        EasySelected.SetActive(true);
        MediumSelected.SetActive(false);
        HardSelected.SetActive(false);
    }

    void Update()
    {
        //For move down
        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
        {
            // Restore the current pick to its plain look before moving.
            if (diffstate == 0)
            {
                //Change easy to unselected
                Easy.SetActive(true);
                EasySelected.SetActive(false);
            }

            else if (diffstate == 1)
            {
                //Change medium to unselected
                Medium.SetActive(true);
                MediumSelected.SetActive(false);
            }

            else if (diffstate == 2)
            {
                //Change Hard to unselected
                Hard.SetActive(true);
                HardSelected.SetActive(false);
            }

            // From Hard, (2 + 1) % 3 gives 0, so Down wraps back to Easy.
            diffstate = (diffstate + 1) % 3;

            if (diffstate == 0)
            {
                //Change easy to selected
                EasySelected.SetActive(true);
                Easy.SetActive(false);
            }

            else if (diffstate == 1)
            {
                //Change medium to selected
                MediumSelected.SetActive(true);
                Medium.SetActive(false);
            }

            else if (diffstate == 2)
            {
                //Change hard to selected
                HardSelected.SetActive(true);
                Hard.SetActive(false);
            }
        }

        //For move up
        if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
        {
            // Checked after Down, so pressing both in one frame moves down then back up, leaving
            // the pick unchanged.
            if (diffstate == 0)
            {
                //Change easy to unselected
                Easy.SetActive(true);
                EasySelected.SetActive(false);
            }

            else if (diffstate == 1)
            {
                //Change medium to unselected
                Medium.SetActive(true);
                MediumSelected.SetActive(false);
            }

            else if (diffstate == 2)
            {
                //Change Hard to unselected
                Hard.SetActive(true);
                HardSelected.SetActive(false);
            }

            //Avoid negative modding
            diffstate = ((diffstate - 1) % 3 + 3) % 3;

            // From Easy, -1 % 3 is -1 in C#, plus 3 gives 2, so Up wraps to Hard.
            if (diffstate == 0)
            {
                //Change easy to selected
                EasySelected.SetActive(true);
                Easy.SetActive(false);
            }

            else if (diffstate == 1)
            {
                //Change medium to selected
                MediumSelected.SetActive(true);
                Medium.SetActive(false);
            }

            else if (diffstate == 2)
            {
                //Change hard to selected
                HardSelected.SetActive(true);
                Hard.SetActive(false);
            }
        }
    }
}
