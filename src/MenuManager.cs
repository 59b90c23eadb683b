using UnityEngine;

/// <summary>
/// Sits on the "Canvas" object; SoundManager.ToggleSound swaps the icon on the first child of
/// soundButton.
/// </summary>
public class MenuManager : MonoBehaviour
{
    public GameObject soundButton;
}
