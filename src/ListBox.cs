using UnityEngine;

/// <summary>
/// The lobby's chosen bet and time limit in seconds, read by the challenge table. The lobby scene
/// itself is not in this code.
/// </summary>
public class ListBox : MonoBehaviour
{
    public static int BetAmount, BetTime;
}
