using UnityEngine;

/// <summary>
/// Holds the table's sound sources and clips. Game sounds play on gamesounds_source, so muting
/// that source silences them; the two background sources carry the music.
/// </summary>
public class audio_manager : MonoBehaviour
{
    public AudioSource gamesounds_source, bg_source, bg_source1;
    public AudioClip clk_sound, button_sound, move_sound, foundation_sound, error_sound, undo_sound, shuffle_sound, win_sound, win_sound1;

    public void AudioClipPlay(AudioClip clip)
    {
        gamesounds_source.PlayOneShot(clip);
    }
}
