/*
 * Settings panel that mirrors and toggles the sound and music flags on the a.s audio singleton,
 * and hides itself before opening the credit or instruction panel. OnS and OnM are 0 or 1 and
 * index sSound and sMusic directly, so each sprite array needs an off sprite at 0 and an on sprite
 * at 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPanel : MonoBehaviour {

    public bool standardGame;
    public Sprite[] sSound;
    public Sprite[] sMusic;
    public Image iSound;
    public Image iMusic;
    public GameObject oBackButton;
    public GameObject creditPanel;
    public GameObject instructionPanel;

    void OnEnable() {
        iMusic.sprite = sMusic[a.s.OnM];
        iSound.sprite = sSound[a.s.OnS];
    }

    public void OnSound() {
        // Passing OnS == 0 inverts the flag, and the icon is read afterwards so it shows the new
        // state.
        a.s.SwitchSound(a.s.OnS == 0);
        iSound.sprite = sSound[a.s.OnS];
    }

    public void OnMusic() {
        a.s.SwitchMusic(a.s.OnM == 0);
        iMusic.sprite = sMusic[a.s.OnM];
    }

    public void OnOkButtonClick() {
        transform.gameObject.SetActive(false);
    }

    public void OnCreditButton() {
        transform.gameObject.SetActive(false);
        creditPanel.SetActive(true);
    }

    public void OnInstructionButton() {
        transform.gameObject.SetActive(false);
        instructionPanel.SetActive(true);
    }
}
