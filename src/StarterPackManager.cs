using UnityEngine;

/// <summary>
/// The starter pack offer.
/// </summary>
public class StarterPackManager : MonoBehaviour
{
    public GameObject starterDialogue;
}
