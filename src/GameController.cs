/*
 * Runs a Simon-style memory game on one sprite. Update adds a random color index to the sequence,
 * updateSeq in FixedUpdate flashes the sequence step by step, and then clicks in four screen
 * quadrants are flashed and checked against it. Shared flags pass control around: ready starts
 * play, playSeq drives playback, playerTurn accepts clicks, tempTurn marks a round still in
 * progress, and end sends the game to the Lose scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

    public Sprite red;
    public Sprite blue;
    public Sprite green;
    public Sprite yellow;
    public Sprite def;

    public Camera main;

    private SpriteRenderer skin;
    private Vector2 mousePos;

    private bool playerTurn;
    private bool turn;
    private int timer;
    private int delay = 7;

    private Sprite changeColor;

    private bool ready;
    private List<int> sequence;
    private int seqCount;
    /// <summary>
    /// Index of the color being played back; -1 means playback has not begun.
    /// </summary>
    private int tempSeqCount = -1;
    /// <summary>
    /// Index of the last checked press; -1 before the first press of a round.
    /// </summary>
    private int inCount = -1;

    private int randomNumber;

    private bool newColor = true;
    private Sprite[] colorArray;
    private bool playSeq;
    private int timer2 = 14;
    private int delay2;

    private bool tempTurn;

    private bool end;

    public Text text;
    public Text score;

    private bool begin = true;

	void Start () {
        skin = GetComponent<SpriteRenderer>();

        sequence = new List<int>();
        // This order sets the indices stored in sequence: red 0, green 1, yellow 2, blue 3.
        colorArray = new Sprite[] { red, green, yellow, blue };
        delay2 = 14;
    }
	
	void Update () {

        if (end)
        {
            Application.LoadLevel("Lose");
        }

        else if (Input.GetMouseButtonDown(0) && playerTurn)
        {
            Vector3 temp = main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            mousePos = new Vector2(temp.x, temp.y);

            // Quadrants of the ±4 world square: bottom-left yellow, top-left red, bottom-right
            // blue, top-right green. Clicks on an axis or outside the square are ignored.
            if (mousePos.x > -4.0f && mousePos.x < 0.0f && mousePos.y > -4.0f && mousePos.y < 0.0f) {
                changeColor = yellow;
                turnTo(changeColor);
                check(changeColor);
            }

            else if (mousePos.x > -4.0f && mousePos.x < 0.0f && mousePos.y < 4.0f && mousePos.y > 0.0f) {
                changeColor = red;
                turnTo(changeColor);
                check(changeColor);
            }

            else if (mousePos.x > 0.0f && mousePos.x < 4.0f && mousePos.y > -4.0f && mousePos.y < 0.0f) {
                changeColor = blue;
                turnTo(changeColor);
                check(changeColor);
            }

            else if (mousePos.x > 0.0f && mousePos.x < 4.0f && mousePos.y < 4.0f && mousePos.y > 0.0f) {
                changeColor = green;
                turnTo(changeColor);
                check(changeColor);
            }

            
        }

        else if (Input.GetMouseButtonDown(0) && begin)
        {
            text.enabled = false;
            ready = true;
            begin = false;
        }

        else if (!playerTurn && ready)
        {
            // One color is added per round, and playback starts on the next frame.
            if (newColor)
            {
                sequence.Add(Random.Range(0, 4));
                seqCount++;
                newColor = false;
            }

            else
            {
                playSeq = true;
            }
        }

        // During round n, seqCount is n, so this shows the n-1 rounds already completed.
        score.text = "Score: " + (seqCount-1).ToString();
    }

    void FixedUpdate() {

        updateSeq();  
        updateTurn();
    }

    private void turnTo(Sprite color)
    {
        turn = true;
        skin.sprite = color;
    }

    private void updateTurn()
    {
        if(turn)
        {
            timer++;

            if(timer >= delay)
            {
                turn = false;
                changeToDefault();

                // tempTurn is false only after the round's final press, so playerTurn ends and
                // Update adds the next color.
                if (!tempTurn)
                {
                    playerTurn = false;
                }
            }
        }

        else
        {
            timer = 0;
        }
    }

    private void changeToDefault()
    {
        skin.sprite = def;
    }

    private void updateSeq()
    {
        if (playSeq)
        {
            // With delay2 at 14, each color is held for 14 physics steps, then the board rests on
            // default for 2 before the next is shown.
            if (timer2 > delay2)
            {
                timer2 = 0;

                tempSeqCount++;

                if (tempSeqCount > seqCount - 1)
                {
                    playSeq = false;
                    changeToDefault();

                    playerTurn = true;
                    // Lets Update add one more color once the player finishes.
                    newColor = true;
                    tempSeqCount = -1;
                }

                else
                {
                    skin.sprite = colorArray[sequence[tempSeqCount]];
                }
            }

            else
            {
                timer2++;

                // The rest between colors lets a color repeated in a row show as two flashes.
                if (timer2 == delay2)
                    changeToDefault();
            }
        }
    }

    private void check(Sprite color)
    {
        // Starting at -1 and counting up until a match gives the array index; for example, blue
        // reaches 3 after red, green and yellow.
        int i = -1;
        inCount++;
        tempTurn = true;

        foreach(Sprite clrs in colorArray)
        {
            i++;

            if (clrs == color)
                break;
        }

        // A mismatch only sets end, and Update loads the Lose scene on the next frame.
        if (sequence[inCount] != i)
            end = true;

        // After seqCount presses the round is over, and resetting inCount readies the next round's
        // checks.
        if(inCount+1 == seqCount)
        {
            tempTurn = false;
            inCount = -1;
        }
    }
}
