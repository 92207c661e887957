using UnityEngine;

/// <summary>
/// The lobby's flag for a pop-up being open. The lobby scene itself is not in this code.
/// </summary>
public class LobbyButtons : MonoBehaviour
{
    public static bool isPopUp;
}
