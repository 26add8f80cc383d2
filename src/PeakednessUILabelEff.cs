/*
 * Animates a waiting label by showing a localized text followed by one, two, then three dots,
 * moving on about once a second.
 */
using UnityEngine;

public class PeakednessUILabelEff : MonoBehaviour {
    private UILabel tips;
    private int time;
    private float gameTime;

	void Start () {
	
	}

	void Update () {
        gameTime += Time.deltaTime;
        // The counter picks the dot count modulo 3, so counts 0, 3 and 6 each show one dot.
        if (gameTime > 1f) {
            ShowText(time);
            time++;
            gameTime = 0f;
        }
	}

    /// <summary>
    /// Shows one dot at once and moves the counter on so the next tick shows two.
    /// </summary>
    public void Init() {
        ShowText(0);
        time++;
    }

    void ShowText(int time) {
        if (time % 3 == 0) {
            GetComponent<UILabel>().text = string.Format("{0}.", Game.GetLanguageByKey("TopCup00091"));
        }
        if (time % 3 == 1) {
            GetComponent<UILabel>().text = string.Format("{0}..", Game.GetLanguageByKey("TopCup00091"));
        }
        if (time % 3 == 2) {
            GetComponent<UILabel>().text = string.Format("{0}...", Game.GetLanguageByKey("TopCup00091"));
        }
    }
}
