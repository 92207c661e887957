using UnityEngine;

/// <summary>
/// The menu scene's mode flags, read by the table. The menu scene itself is not in this code.
/// </summary>
public class Menu : MonoBehaviour
{
    public static bool IsChallengeMode, IsChallengeLobby;
}
