/*
 * Drives one slot of the scrolling song list. Start names the object, makes sure it has an Image
 * and shows the Resources sprite named after songIndex, so songIndex must be set before the slot's
 * first frame. Each frame the slot steps down while animation_frames is positive or up while
 * negative, counting toward zero. Once idle, it destroys itself if destroy_flag is set and reopens
 * scrolling on the Panel's SongScroll.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotAnimation : MonoBehaviour
{
    public int animation_frames; // animation length in frames
    private Sprite sprite;
    private float y_delta;
    public int songIndex;
    public bool destroy_flag;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.name = "songSlot";

        if (gameObject.GetComponent<Image>() == null) { 
            gameObject.AddComponent<Image>();
        }

        sprite = Resources.Load<Sprite>(songIndex.ToString());
        gameObject.GetComponent<Image>().sprite = sprite;
        destroy_flag = false;
        // Per-frame step scaled by the canvas: at scale 1 it is 8.4, so a 25-frame move covers 210
        // units.
        y_delta = GameObject.Find("Canvas").transform.localScale.y * 420 / 50;
    }

    // Update is called once per frame
    void Update()
    {
        //animation
        if (animation_frames > 0)
        {
            gameObject.transform.position = gameObject.transform.position - new Vector3(0, y_delta, 0);
            animation_frames -= 1;
            return;
        }
        else if (animation_frames < 0)
        {
            gameObject.transform.position = gameObject.transform.position + new Vector3(0, y_delta, 0);
            animation_frames += 1;
            return;
        }

        if (destroy_flag)
        {
            Destroy(gameObject);
        }

        // Runs on every idle frame of every slot, so scrolling reopens as soon as a move ends.
        GameObject.Find("Panel").GetComponent<SongScroll>().allow_scroll = true;
    }
    public void setIndex(int idx)
    {
        gameObject.transform.SetSiblingIndex(idx);
    }
}
