using UnityEngine;

/// <summary>
/// Shows the instructor the player chose; the character objects are named after the instructors.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager ui;

    public GameObject[] Characters;

    void Awake()
    {
        if (ui == null)
        {
            ui = this;
        }
    }

    public void UpdateCharacter()
    {
        for (int i = 0; i < Characters.Length; i++)
        {
            Characters[i].SetActive(Characters[i].name == RALVENIXGameConstants.CurrentlyChosenCharacter);
        }
    }
}
