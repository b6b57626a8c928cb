/*
 * Manages a picker of four characters, Katie, Owen, Beckie and Lucas, each tied to an index from 0
 * to 3 and to the tick object at that index in Chosen_CharacterTick. On Start, if a choice is
 * already saved under the PlayerPrefs key, the stored name is turned back into its index so only
 * that tick shows. Otherwise the Continue button stays disabled and dimmed. SelectCharacter,
 * called with an index, stores the name, moves the tick, refreshes UIManager when one exists and
 * enables Continue.
 */
using UnityEngine;

using UnityEngine.UI;

public class SelectInstructor : MonoBehaviour
{
    /// <summary>
    /// Must be ordered Katie, Owen, Beckie, Lucas, because both methods match the array index to
    /// that order.
    /// </summary>
    public GameObject[] Chosen_CharacterTick;

    public Button ContinueCharacterSelection;
    public Text ContinueBtnText;


	// Use this for initialization
	void Start ()
    {
        if (PlayerPrefs.HasKey("CurrentlyChosenCharacter"))
        {
            UpdateCharacterInfo();
        }
        else
        {
            ContinueCharacterSelection.interactable = false;
            ContinueBtnText.color = new Color(0.96f, 0.85f, 0.0f, 0.25f);
        }
	}

    void UpdateCharacterInfo()
    {
        // Stays -1 for any name not listed below, so the loop then hides every tick.
        int charNo = -1;

        switch (RALVENIXGameConstants.CurrentlyChosenCharacter)
        {
            case "Katie":
                charNo = 0;
                break;

            case "Owen":
                charNo = 1;
                break;

            case "Beckie":
                charNo = 2;
                break;

            case "Lucas":
                charNo = 3;
                break;
        }

        for (int i = 0; i < Chosen_CharacterTick.Length; i++)
        {
            if (i == charNo)
            {
                Chosen_CharacterTick[i].SetActive(true);
            }
            else
            {
                Chosen_CharacterTick[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// TickNo --> 0. Katie, 1. Owen, 2. Beckie, 3. Lucas.
    /// </summary>
    public void SelectCharacter(int TickNo)
    {
        switch (TickNo)
        {
            case 0:
                RALVENIXGameConstants.CurrentlyChosenCharacter = "Katie";
                break;

            case 1:
                RALVENIXGameConstants.CurrentlyChosenCharacter = "Owen";
                break;

            case 2:
                RALVENIXGameConstants.CurrentlyChosenCharacter = "Beckie";
                break;

            case 3:
                RALVENIXGameConstants.CurrentlyChosenCharacter = "Lucas";
                break;
        }

        for (int i = 0; i < Chosen_CharacterTick.Length; i++)
        {
            if (i == TickNo)
            {
                Chosen_CharacterTick[i].SetActive(true);
            }
            else
            {
                Chosen_CharacterTick[i].SetActive(false);
            }
        }

        if (UIManager.ui != null)
        {
            UIManager.ui.UpdateCharacter();
        }

        ContinueCharacterSelection.interactable = true;
        // Same yellow as the disabled state in Start, but fully opaque instead of alpha 0.25.
        ContinueBtnText.color = new Color(0.96f, 0.85f, 0.0f, 1.0f);

    }

    
}
