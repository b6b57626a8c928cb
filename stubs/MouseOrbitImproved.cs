// Stand-in for the MouseOrbitImproved camera script: only the turntable the garage parents its car to.
using UnityEngine;

public class MouseOrbitImproved : MonoBehaviour
{
    public Transform garageBaseObject;
}
