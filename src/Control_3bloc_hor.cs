/*
 * Drives one falling row of three tiles over the 7-column, 10-row grid in pole.pole. Start picks
 * the tile ids and sprites and places the row. Each unpaused Update then reads touch and keyboard
 * input to slide or rotate the row, lowers it by frame time and tests the grid beneath it. When
 * the row passes the floor or meets an occupied cell, its ids are copied into the grid and the
 * object destroys itself, unless the contact is near the top, in which case the whole grid is
 * cleared. swype, rot, oldm and overspeed carry input between frames.
 */
using UnityEngine;

/// <summary>
/// Control_3bloc_hor class controls a falling row of three tiles.
/// </summary>
public class Control_3bloc_hor : MonoBehaviour
{
    /// <summary>
    /// Structure for 3-block block.
    /// </summary>
    public struct block
    {
        /// <summary>
        /// The parametr "id"
        /// </summary>
        public int id;
        /// <summary>
        /// The game-object.
        /// </summary>
        public GameObject gbox;
    }

    /// <summary>
    /// The game-object.
    /// </summary>
    public GameObject gbox;
    /// <summary>
    /// The sprite array.
    /// </summary>
    public Sprite[] sp_box;
    /// <summary>
    /// The structure block array.
    /// </summary>
    public block[] pole3;
    /// <summary>
    /// The main class.
    /// </summary>
    public main pole;
    /// <summary>
    /// The animation controller.
    /// </summary>
    public RuntimeAnimatorController animc;
    /// <summary>
    /// The old position of mouse.
    /// </summary>
    private Vector3 oldmouse;
    /// <summary>
    /// The cell position.
    /// </summary>
    private int yy;
    /// <summary>
    /// The overspeed.
    /// </summary>
    public float overspeed;
    /// <summary>
    /// When "swipe" is used.
    /// </summary>
    private int swype;
    /// <summary>
    /// The sound from "falling down"
    /// </summary>
    public AudioClip[] move;
    /// <summary>
    /// The control of "move".
    /// </summary>
    bool control = true;
    /// <summary>
    /// The control for swipe.
    /// </summary>
    float oldm = -1;
    /// <summary>
    /// Start this instance after application was start.
    /// </summary>
    void Start()
    {
        // Needs a scene object named "pole" with a main component; its grid is read for collisions
        // and written when the row lands.
        pole = GameObject.Find("pole").GetComponent<main>();
        pole3 = new block[3];
        // The third character of each child's name must be the digit 0, 1 or 2; it picks the slot,
        // so the hierarchy order of the children does not matter.
        foreach (Transform child in transform)
        {
            // Random.Range on ints excludes the upper bound, so ids are 1–4 below 5000 points, 1–5
            // from 5000 to 9999 and 1–6 from 10000 up. The three ranges cover every score, so this
            // first draw is always replaced.
            int id = Random.Range(1, 5);
            if (mt.score < 5000)
            {
                id = Random.Range(1, 5);
            }
            if (mt.score < 10000 && mt.score > 4999)
            {
                id = Random.Range(1, 6);
            }
            if (mt.score > 9999)
            {
                id = Random.Range(1, 7);
            }
            pole3[int.Parse(child.name[2].ToString())].id = id;
            pole3[int.Parse(child.name[2].ToString())].gbox = child.transform.gameObject;
            child.transform.GetComponent<SpriteRenderer>().sprite = sp_box[id];
        }
        // Counts occupied cells, and cells holding id 8 or 9, across the whole grid to decide
        // whether bonus tiles may appear.
        int filled = 0;
        int jewels = 0;
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 10; j++)
            {
                if (pole.pole[i, j].id > 0)
                {
                    filled++;
                }
                if (pole.pole[i, j].id > 7 && pole.pole[i, j].id < 10)
                {
                    jewels++;
                }
            }
        }
        // Bonuses need more than 14 filled cells and fewer than two id-8/9 cells. A 1-in-5 roll
        // makes slot 0 or 1 id 7. An independent 1-in-10 roll then makes slot 0 or 1 id 8, 9 or
        // 10, overwriting the first bonus if both pick the same slot.
        if (filled > 14 && jewels < 2)
        {
            int roll = Random.Range(0, 5);
            if (roll == 0)
            {
                int slot = Random.Range(0, 2);
                pole3[slot].id = 7;
                pole3[slot].gbox.transform.GetComponent<SpriteRenderer>().sprite = sp_box[7];
            }
            roll = Random.Range(0, 10);
            if (roll == 0)
            {
                int slot = Random.Range(0, 2);
                int special = Random.Range(8, 11);
                pole3[slot].id = special;
                pole3[slot].gbox.transform.GetComponent<SpriteRenderer>().sprite = sp_box[special];
            }
        }

        // Through the formulas in Update, this start gives leftmost column xx = ceil(-1 + 3) = 2
        // and row yy = ceil(6 + 3.5) = 10, just above the top row, so the row enters over columns
        // 2–4.
        transform.position = new Vector2(-1, 6);
    }
    /// <summary>
    /// Update this instance. This is "Unit" logic
    /// </summary>
    void Update()
    {
        if (mt.pause) { return; }
        int i;
        int j;
        int xx = 0;
        // yy is taken before this frame's fall and drives every collision test. Example: y = -4.6
        // gives ceil(-1.1) = -1, the value that means the floor has been passed.
        yy = Mathf.CeilToInt(gameObject.transform.position.y + 3.5f);
        pole3[0].gbox.GetComponent<SpriteRenderer>().sortingOrder = -20 + yy + 1;
        pole3[1].gbox.GetComponent<SpriteRenderer>().sortingOrder = -20 + yy + 2;
        pole3[2].gbox.GetComponent<SpriteRenderer>().sortingOrder = -20 + yy + 3;
        if (control && yy > -1)
        {


            int rot = 0;
              // A press on a "rotate" collider rotates once, and a press on "drop" sets the fast
              // fall while held. A press on no collider steps one column toward that half of the
              // screen: left for x < 0 (swype 1), right for x > 0 (swype -1).
              if (Input.GetMouseButtonDown(0))
            {
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector3.forward);
               if(hit.collider!=null)
                {
                    if (hit.collider.tag == "rotate") { rot = 1; }
                    if (hit.collider.tag == "drop") { overspeed = 18; }
                }
                if(hit.collider==null )
                {
                    if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 0) { swype = 1; }
                    if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x > 0) { swype = -1; }
                }
                    
            }
            // Holding off any collider repeats the step. oldm starts at -1 and gains 0.1 per
            // frame, so the first repeat comes after about 20 frames; each repeat resets it to 0,
            // so later repeats come about every 10 frames.
            if (Input.GetMouseButton(0))
            {
                oldm += 0.1f;
                if (oldm > 1)
                {
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector3.forward);

                    if (hit.collider == null)
                    {
                        if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 0) { swype = 1; oldm = 0; }
                        if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x > 0) { swype = -1; oldm = 0; }
                    }
                }
            }

            // Release clears all touch state, including a drop. The "s" check comes later in the
            // frame, so a held key still restores overspeed.
            if (!Input.GetMouseButton(0))  
            {
                overspeed = 0f;
                swype = 0;
                rot = 0;
                oldm = -1;
            }


            // Each step moves first, then undoes itself if the new leftmost column is off the grid
            // or its cell in row yy is filled. Example: at xx = 0 a left step gives xx = -1, and
            // the bound check below moves it back.
            if (Input.GetKeyDown("a") || swype == 1)
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x - 1, gameObject.transform.position.y);
                xx = Mathf.CeilToInt(gameObject.transform.position.x + 3);
                GetComponent<Animator>().SetTrigger("left");
                AudioSource.PlayClipAtPoint(move[1], Vector3.zero);
                swype = 0;
                if (xx > -1)
                {
                    // yy < 10 skips the lookup while the row is still above the grid.
                    if (yy < 10 && pole.pole[xx, yy].id != 0)
                    {
                        // go back
                        gameObject.transform.position = new Vector2(gameObject.transform.position.x + 1, gameObject.transform.position.y);
                    }
                }
                else
                    if (xx - 1 > -1)
                {
                    if (pole.pole[xx - 1, yy].id != 0)
                    {
                        // go back
                        gameObject.transform.position = new Vector2(gameObject.transform.position.x + 1, gameObject.transform.position.y);
                    }
                }
                else
                        if (xx - 2 > -1)
                {
                    if (pole.pole[xx - 2, yy].id != 0)
                    {
                        // go back
                        gameObject.transform.position = new Vector2(gameObject.transform.position.x + 1, gameObject.transform.position.y);
                    }
                }
                if (xx < 0)
                {
                    gameObject.transform.position = new Vector2(gameObject.transform.position.x + 1, gameObject.transform.position.y);
                }
            }

            // Mirrors the left step but tests the rightmost tile at column xx + 2. Example: at xx
            // = 4 the tiles cover columns 4–6; a right step gives xx + 2 = 7, which is undone
            // below.
            if (Input.GetKeyDown("d") || swype == -1)
            {
                gameObject.transform.position = new Vector2(gameObject.transform.position.x + 1, gameObject.transform.position.y);
                xx = Mathf.CeilToInt(gameObject.transform.position.x + 3);
                GetComponent<Animator>().SetTrigger("right");
                AudioSource.PlayClipAtPoint(move[1], Vector3.zero);
                swype = 0;
                if (xx + 2 < 7)
                {
                    if (yy < 10 && pole.pole[xx + 2, yy].id != 0)
                    {
                        // go back
                        gameObject.transform.position = new Vector2(gameObject.transform.position.x - 1, gameObject.transform.position.y);
                    }
                }
                else
                    if (xx + 2 < 7)
                {
                    if (pole.pole[xx + 2, yy].id != 0)
                    {
                        // go back
                        gameObject.transform.position = new Vector2(gameObject.transform.position.x - 1, gameObject.transform.position.y);
                    }
                }
                else
                        if (xx + 2 < 7)
                {
                    if (pole.pole[xx + 2, yy].id != 0)
                    {
                        // go back
                        gameObject.transform.position = new Vector2(gameObject.transform.position.x - 1, gameObject.transform.position.y);
                    }
                }
                if (xx + 2 > 6)
                {
                    gameObject.transform.position = new Vector2(gameObject.transform.position.x - 1, gameObject.transform.position.y);
                }
            }

            if (Input.GetKey("s"))
            {
                overspeed = 18f;
            }

            // Rotation shifts ids one slot left, so (A, B, C) becomes (B, C, A), while each slot
            // keeps its own tile object. box holds a by-value copy of the structs because slot 0
            // is overwritten before its old id reaches slot 2. The position is unchanged, so no
            // collision test is needed.
            if (Input.GetKeyDown("w") || rot == 1)
            {
                AudioSource.PlayClipAtPoint(move[0], Vector3.zero);
                block[] box = new block[3];
                for (i = 0; i < 3; i++)
                {
                    box[i] = pole3[i];
                }

                pole3[0].id = box[1].id;
                pole3[1].id = box[2].id;
                pole3[2].id = box[0].id;
                for (i = 0; i < 3; i++)
                {
                    pole3[i].gbox.GetComponent<SpriteRenderer>().sprite = sp_box[pole3[i].id];
                }
            }
        }

        // Falls 0.5 units per second, or 18.5 with the fast fall; multiplying by deltaTime keeps
        // the speed independent of frame rate.
        gameObject.transform.position = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y - (.5f + overspeed) * Time.deltaTime);
        xx = Mathf.CeilToInt(gameObject.transform.position.x + 3);

        if (xx > -1 && xx < 7 && yy > -2 && yy < 10)
        {
            // At yy = -1 the row is written into grid row 0 at columns xx to xx + 2, each of those
            // cells' Animator gets state 1, and the floor sound move[2] plays.
            if (yy == -1)
            {
                pole.pole[xx, yy + 1].id = pole3[0].id;
                pole.pole[xx, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                pole.pole[xx + 1, yy + 1].id = pole3[1].id;
                pole.pole[xx + 1, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                pole.pole[xx + 2, yy + 1].id = pole3[2].id;
                pole.pole[xx + 2, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                AudioSource.PlayClipAtPoint(move[2], Vector3.zero);
                Destroy(gameObject);
                control = false;
            }
            // A filled cell under any one of the three tiles stops the whole row, which is then
            // written into row yy + 1 with sound move[3]. The yy + 3 < 10 condition limits this to
            // yy 0–6.
            if (yy > -1)
            {
                if (pole.pole[xx, yy].id != 0 && yy + 3 < 10)
                {

                    pole.pole[xx, yy + 1].id = pole3[0].id;
                    pole.pole[xx, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                    pole.pole[xx + 1, yy + 1].id = pole3[1].id;
                    pole.pole[xx + 1, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                    pole.pole[xx + 2, yy + 1].id = pole3[2].id;
                    pole.pole[xx + 2, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                    AudioSource.PlayClipAtPoint(move[3], Vector3.zero);
                    Destroy(gameObject);
                    control = false;
                }
                if (pole.pole[xx + 1, yy].id != 0 && yy + 3 < 10)
                {

                    pole.pole[xx, yy + 1].id = pole3[0].id;
                    pole.pole[xx, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                    pole.pole[xx + 1, yy + 1].id = pole3[1].id;
                    pole.pole[xx + 1, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                    pole.pole[xx + 2, yy + 1].id = pole3[2].id;
                    pole.pole[xx + 2, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                    AudioSource.PlayClipAtPoint(move[3], Vector3.zero);
                    Destroy(gameObject);
                    control = false;
                }
                if (pole.pole[xx + 2, yy].id != 0 && yy + 3 < 10)
                {
                    pole.pole[xx, yy + 1].id = pole3[0].id;
                    pole.pole[xx, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                    pole.pole[xx + 1, yy + 1].id = pole3[1].id;
                    pole.pole[xx + 1, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                    pole.pole[xx + 2, yy + 1].id = pole3[2].id;
                    pole.pole[xx + 2, yy + 1].gbox.GetComponent<Animator>().SetInteger("state", 1);
                    AudioSource.PlayClipAtPoint(move[3], Vector3.zero);
                    Destroy(gameObject);
                    control = false;
                }
                
                // Contact at yy 7 or above places nothing; instead every cell of the grid is reset
                // to id 0. Example: yy = 7 gives yy + 3 = 10, which is greater than 9.
                if ((pole.pole[xx, yy].id != 0 || pole.pole[xx + 1, yy].id != 0 || pole.pole[xx + 2, yy].id != 0) && yy + 3 > 9)
                {
                    Destroy(gameObject);
                    for (i = 0; i < 7; i++)
                    {
                        for (j = 0; j < 10; j++)
                        {
                            pole.pole[i, j].id = 0;
                        }
                    }
                    control = false;
                }

            }

        }


    }
}
