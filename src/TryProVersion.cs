/*
 * Steps a message panel through two texts. Enabling it resets the counter and shows the first
 * text, and each OnProOk advances to the next. After the second text, further calls leave the text
 * unchanged because no case matches a counter above 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class TryProVersion : MonoBehaviour {

    public Text proText;

    private int textCounter;

	// Use this for initialization
	void OnEnable () {
        this.textCounter = 0;
        this.SetText();
	}

    void SetText() {
        this.textCounter++;
        switch(textCounter) {
            case 1:
                this.proText.text = "Those annowing ads may show up from time to time!";
                break;
            case 2:
                this.proText.text = "Why not try our Pro version?\n-Completely Ad-free!\nFull access to Custom mode!\nUnlimited trials For Seven's mode!\nYour in-game achievements won't be lost!";
                break;
        }
    }

    public void OnProOk() {
        this.SetText();
        
    }
}
