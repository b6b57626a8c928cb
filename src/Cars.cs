using UnityEngine;

/// <summary>
/// The car prefab's script: its name and the five body materials, the fifth being the colour the
/// player mixes with the slider.
/// </summary>
public class Cars : MonoBehaviour
{
    public string carName;
    public Material[] myMaterials;

    // Shows the colour the garage saved for this car, and for the fifth material its mixed colour.
    void Start()
    {
        int saved = PlayerPrefs.GetInt("CurrentColorOf_" + carName);
        if (saved == 4)
        {
            Color mixed = myMaterials[4].color;
            mixed.r = PlayerPrefs.GetFloat("ColorCodeOf5thMat_red_" + carName, mixed.r);
            mixed.g = PlayerPrefs.GetFloat("ColorCodeOf5thMat_green_" + carName, mixed.g);
            mixed.b = PlayerPrefs.GetFloat("ColorCodeOf5thMat_blue_" + carName, mixed.b);
            myMaterials[4].color = mixed;
        }
        SwitchColor(saved);
    }

    public void SwitchColor(int MatNo)
    {
        GetComponentInChildren<Renderer>().material = myMaterials[MatNo];
    }
}
