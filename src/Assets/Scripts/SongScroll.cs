/*
 * Keeps the song slots under this panel in scroll_list, with a spare entry at each end, and
 * scrolls them with the keyboard. Holding Up or W builds a new slot above the list that takes the
 * bottom slot's song, marks the bottom slot for destruction and shifts every entry one place down
 * while they all animate 25 frames downward. Down or S does the mirror from below. allow_scroll
 * stays false until a SlotAnimation finishes its move and sets it back, so a held key scrolls one
 * step per animation.
 */
using UnityEngine;

public class SongScroll : MonoBehaviour
{
    public GameObject[] scroll_list;
    public bool allow_scroll;

    // Start is called before the first frame update
    void Start()
    {
        // accessing children
        scroll_list = new GameObject[transform.childCount + 2];

        // Children fill entries 1 to childCount; entries 0 and childCount+1 stay null until a
        // scroll puts a slot there.
        for (int i=1; i<transform.childCount+1; i++)
        {
            scroll_list[i] = transform.GetChild(i - 1).gameObject;
            // With four children the song indices are 1, 2, 0, 1.
            scroll_list[i].GetComponent<SlotAnimation>().songIndex = i % 3;
        }
        allow_scroll = true;
    }

    // Update is called once per frame
    void Update()
    {
        
        // Up is checked first and returns, so holding Up and Down together only scrolls up.
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            if (allow_scroll)
            {
                allow_scroll = false;
                
                // Create new object for right position

                GameObject temp = new GameObject();
                temp.AddComponent<SlotAnimation>();
                temp.AddComponent<RectTransform>();

                temp.GetComponent<SlotAnimation>().setIndex(0);
                // Size and scale come from entry 2, so the new slot matches the existing ones.
                temp.GetComponent<RectTransform>().sizeDelta = scroll_list[2].GetComponent<RectTransform>().sizeDelta;
                temp.transform.SetParent(gameObject.transform);
                temp.GetComponent<RectTransform>().localPosition = new Vector3(-1.4217f, 420, 0);
                temp.transform.localScale = scroll_list[2].transform.localScale;
                
                // Animate others to go down
                scroll_list[scroll_list.Length - 2].GetComponent<SlotAnimation>().animation_frames = 25; // set frames
                // Example with four children: entries null,c1,c2,c3,c4,null hold songs 1,2,0,1;
                // the new slot takes c4's song 1, and c4 slides down and is destroyed.
                temp.GetComponent<SlotAnimation>().songIndex = scroll_list[scroll_list.Length - 2].GetComponent<SlotAnimation>().songIndex;
                scroll_list[scroll_list.Length - 2].GetComponent<SlotAnimation>().destroy_flag = true;

                scroll_list[0] = temp;

                // Afterwards entries 0 and 1 both hold the new slot and the last entry holds the
                // destroyed one; entry 0 is overwritten on the next Up.
                for (int i = scroll_list.Length - 2; i >= 0; i--)
                {
                    // temp empty 0
                    // children = -1, 0, 1, 2, 3, null

                    scroll_list[i].GetComponent<SlotAnimation>().animation_frames = 25; // set frames
                    scroll_list[i + 1] = scroll_list[i];
                }
                return;
            }
        }
        // prev song
        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            if (allow_scroll)
            {
                allow_scroll = false;
                
                // Create new object for right position

                GameObject temp = new GameObject();
                temp.AddComponent<SlotAnimation>();
                temp.AddComponent<RectTransform>();

                temp.GetComponent<SlotAnimation>().setIndex(scroll_list.Length - 2);
                temp.GetComponent<RectTransform>().sizeDelta = scroll_list[2].GetComponent<RectTransform>().sizeDelta;
                temp.transform.SetParent(gameObject.transform);
                temp.GetComponent<RectTransform>().localPosition = new Vector3(-1.4217f, -420, 0);
                temp.transform.localScale = scroll_list[2].transform.localScale;
                
                // Animate others to go up
                scroll_list[1].GetComponent<SlotAnimation>().animation_frames = -25; // set frames
                // The top slot's song wraps around to the new bottom slot, and the top slot is
                // destroyed after moving up.
                temp.GetComponent<SlotAnimation>().songIndex = scroll_list[1].GetComponent<SlotAnimation>().songIndex;
                scroll_list[1].GetComponent<SlotAnimation>().destroy_flag = true;

                scroll_list[scroll_list.Length - 1] = temp;

                // Afterwards the last two entries both hold the new slot, and entry 0 keeps
                // whatever it held before.
                for (int i = 2; i < scroll_list.Length; i++)
                {
                    // temp empty -1
                    // children = 0, 1, 2, 3, -1, null

                    scroll_list[i].GetComponent<SlotAnimation>().animation_frames = -25; // set frames
                    scroll_list[i - 1] = scroll_list[i];
                }
            }
        }
    }

}
