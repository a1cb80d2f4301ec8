/*
 * Turns five cards around five fixed slots. A horizontal swipe or an arrow key moves every card's
 * slot index one step around the ring and re-stacks the siblings so that slot 1 draws on top.
 * Update then eases each card toward its slot's position and rotation every frame. pos, cards and
 * cardpos each need at least five entries, and cardpos values must lie in 0 to 4.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ChallengeOther : MonoBehaviour , IDragHandler , IBeginDragHandler
{
    public float moveSpeed=20;
    public float rotateSpeed=20;
    public Transform[] pos;
    public Transform[] cards;
    public int[] cardpos;
    public int card0pos;
    /// <summary>
    /// Direction flag read by getNextPos; left() and right() set it before shifting, so it always
    /// holds the direction of the last move.
    /// </summary>
    public bool isPosAdd;
    /// <summary>
    /// Set by OnBeginDrag and cleared when a swipe fires, so a single drag moves the cards at most
    /// one step.
    /// </summary>
    bool hasDrag=false;

    void Start()
    {
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        hasDrag = true;
    }


    public void OnDrag(PointerEventData eventData)
    {
        if (hasDrag)
        {
            // Positive when the pointer is left of where it was pressed, and only past 30 pixels
            // does it count. For example, pressed at x=500 and now at 460 gives 40, which calls
            // right().
            float dis = eventData.pressPosition.x - eventData.position.x;
            if (dis > 30)
            {
                hasDrag = false;
                right();
                return;
            }
            else if (dis < -30)
            {
                hasDrag = false;
                left();
                return;
            }
        }
    }

    /// <summary>
    /// With isPosAdd the slot goes up by one (4 wraps to 0), otherwise down by one (0 wraps to 4);
    /// any value outside 0 to 4 gives 0.
    /// </summary>
    int getNextPos(int p)
    {
        if (p == 0)
        {
            if (isPosAdd)
                return 1;
            else
                return 4;
        }
        else if (p == 1)
        {
            if (isPosAdd)
                return 2;
            else
                return 0;
        }
        else if (p == 2)
        {
            if (isPosAdd)
                return 3;
            else
                return 1;
        }
        else if (p == 3)
        {
            if (isPosAdd)
                return 4;
            else
                return 2;
        }
        else if (p == 4)
        {
            if (isPosAdd)
                return 0;
            else
                return 3;
        }
        return 0;
    }


    /// <summary>
    /// Covers 15% of the remaining gap on each call, so the card eases in over several frames at a
    /// pace that depends on frame rate.
    /// </summary>
    void movecard(int index)
    {

        cards[index].position = Vector3.Lerp(cards[index].position , pos[cardpos[index]].position , 0.15f);
        cards[index].rotation = Quaternion.Lerp(cards[index].rotation , pos[cardpos[index]].rotation , 0.15f);


    }

    /// <summary>
    /// Slot 1 gets the top sibling index and slot 0 the next one. Each SetSiblingIndex call can
    /// shift cards that were placed before it.
    /// </summary>
    void setCarSlibRight(int index)
    {
        if (cardpos[index] == 0)
        {
            cards[index].SetSiblingIndex(3);
        }
        if (cardpos[index] == 1)
        {
            cards[index].SetSiblingIndex(4);
        }
        if (cardpos[index] == 2)
        {
            cards[index].SetSiblingIndex(2);
        }
        if (cardpos[index] == 3)
        {
            cards[index].SetSiblingIndex(0);
        }
        if (cardpos[index] == 4)
        {
            cards[index].SetSiblingIndex(1);
        }


    }
    /// <summary>
    /// Same as setCarSlibRight except that slots 0 and 2 swap indices, so after a left step slot 2
    /// sits just under slot 1.
    /// </summary>
    void setCarSlibLeft(int index)
    {
        if (cardpos[index] == 0)
        {
            cards[index].SetSiblingIndex(2);
        }
        if (cardpos[index] == 1)
        {
            cards[index].SetSiblingIndex(4);
        }
        if (cardpos[index] == 2)
        {
            cards[index].SetSiblingIndex(3);
        }
        if (cardpos[index] == 3)
        {
            cards[index].SetSiblingIndex(0);
        }
        if (cardpos[index] == 4)
        {
            cards[index].SetSiblingIndex(1);
        }


    }


        void Update()
    {


        movecard(0);
        movecard(1);
        movecard(2);
        movecard(3);
        movecard(4);


        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            left();
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            right();
        }



    }

    private void left()
    {

        isPosAdd = true;
        cardpos[0] = getNextPos(cardpos[0]);
        cardpos[1] = getNextPos(cardpos[1]);
        cardpos[2] = getNextPos(cardpos[2]);
        cardpos[3] = getNextPos(cardpos[3]);
        cardpos[4] = getNextPos(cardpos[4]);


        setCarSlibLeft(0);
        setCarSlibLeft(1);
        setCarSlibLeft(2);
        setCarSlibLeft(3);
        setCarSlibLeft(4);


        

    }


    private void right()
    {
        isPosAdd = false;
        cardpos[0] = getNextPos(cardpos[0]);
        cardpos[1] = getNextPos(cardpos[1]);
        cardpos[2] = getNextPos(cardpos[2]);
        cardpos[3] = getNextPos(cardpos[3]);
        cardpos[4] = getNextPos(cardpos[4]);
        cards[0].SetSiblingIndex(4);

        setCarSlibRight(0);
        setCarSlibRight(1);
        setCarSlibRight(2);
        setCarSlibRight(3);
        setCarSlibRight(4);

        



    }


    /// <summary>
    /// Lifts every card 90 units; Update keeps lerping each one toward its slot, so the cards glide
    /// back down. The casts need every card to be a RectTransform.
    /// </summary>
    public void setUpAnim()
    {
        ((RectTransform)cards[0]).anchoredPosition += new Vector2(0, 90);
        ((RectTransform)cards[1]).anchoredPosition += new Vector2(0, 90);
        ((RectTransform)cards[2]).anchoredPosition += new Vector2(0, 90);
        ((RectTransform)cards[3]).anchoredPosition += new Vector2(0, 90);
        ((RectTransform)cards[4]).anchoredPosition += new Vector2(0, 90);

    }
}
